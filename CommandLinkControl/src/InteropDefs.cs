using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CommandLinkControl
{
	internal static class InteropDefs
	{
		#region Interop-specific constants, structures, etc.

		// Specified in the DLL
		private const int BS_COMMANDLINK = 0x0000000E;	//Command link button

		//Windows messages sent to command link buttons
		private const uint BCM_SETNOTE = 0x00001609;	//Sets command link note text
		/// <summary>
		/// These message values are only meaningful to buttons carrying BS_COMMANDLINK.
		/// </summary>
		private const uint BCM_GETNOTE = 0x0000160A;	//Gets command link note text
		private const uint BCM_GETNOTELENGTH = 0x0000160B;	//Gets the length of command link note text
		private const uint BCM_SETSHIELD = 0x0000160C;			//Sets (or clears) the security shield icon (Vista and later)

		//Calls to SendMessage that we use for the command link button
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, IntPtr wParam, string lParam);

		/// <summary>
		/// wParam is passed by reference because BCM_GETNOTE takes a pointer to the buffer size in
		/// characters.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, ref int wParam, StringBuilder lParam);

		/// <summary>
		/// Overload for messages whose parameters are plain integers rather than strings.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		#endregion
		#region Imported utility methods

		/// <summary>
		/// Ensures that the Style parameter includes the BS_COMMANDLINK flag
		/// </summary>
		/// <param name="Style"></param>
		/// <returns></returns>
		internal static int AddCommandLinkStyle(int Style)
		{
			//Start with what we passed in
			int style = Style;

			//Skip this if it's not Vista or later
			if (System.Environment.OSVersion.Version.Major >= 6)
			{
				//Add the command link style
				style |= BS_COMMANDLINK;
			}
			// On major versions below 6 the style is returned unchanged.
			return style;
		}

		internal static void SetNote(Button Button, string Text)
		{
			// The note is sent straight to the native window, so every call forces handle
			// creation.
			SendMessage(new HandleRef(Button, Button.Handle),
				BCM_SETNOTE, IntPtr.Zero, Text);
		}

		internal static string GetNote(Button Button)
		{
			HandleRef r = new HandleRef(Button, Button.Handle);

			// BCM_GETNOTELENGTH returns the length without the terminator; for "Save" it returns 4
			// and the buffer becomes 5.
			IntPtr retLength = SendMessage(r,
				BCM_GETNOTELENGTH, IntPtr.Zero, IntPtr.Zero);

			//Need to pad out the length by 1 to contain the \0 character at the end of the string
			Int32 sLength = retLength.ToInt32() + 1;

			//Allocate memory for the native control to fill in with the note text
			StringBuilder returnVal = new StringBuilder(sLength);

			//Send a message to the button to get its note text
			SendMessage(r,
				BCM_GETNOTE, ref sLength, returnVal);

			// The return value of BCM_GETNOTE is not checked, so the text reflects whatever the
			// control wrote into the buffer.
			return returnVal.ToString();
		}

		/// <summary>
		/// Shows or hides the security shield icon on the button.
		/// </summary>
		/// <param name="Button"></param>
		/// <param name="Show"></param>
		internal static void SetShieldIcon(Button Button, bool Show)
		{
			//Pass true or false to show, i.e. 0 or 1
			IntPtr lParam = new IntPtr(Show ? 1 : 0);

			//Set the actual value
			SendMessage(new HandleRef(Button, Button.Handle),
				BCM_SETSHIELD, IntPtr.Zero, lParam);
		}
		#endregion
	}
}
