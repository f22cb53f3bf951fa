using System;
using System.Windows.Forms;
using System.Drawing;

namespace CommandLinkControl
{
	/// <summary>
	/// Button subclass shown as a native command link only on major OS version 6 and above;
	/// elsewhere it stays a plain button, and the note and shield messages go to a window without
	/// that style.
	/// </summary>
	public class CommandLink : Button
	{
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// The style bit must be set here because it is read only when the native window is
				// created.
				cp.Style = InteropDefs.AddCommandLinkStyle(cp.Style);
				return cp;
			}
		}

		public CommandLink()
		{
			// Force FlatStyle to be FlatStyle.System
			FlatStyle = FlatStyle.System;
		}

		protected override Size DefaultSize
		{
			get
			{
				Size defaultSize = base.DefaultSize;
				// The larger size leaves room for the note line under the caption.
				defaultSize.Width = 180;
				defaultSize.Height = 60;
				return defaultSize;
			}
		}

		[System.ComponentModel.Description("Specifies the supporting note text.")]
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("(Note Text)")]
		public string NoteText
		{
			// Reading Button.Handle creates the native window if it does not exist yet; the field
			// keeps the note for a window that is created again.
			get { return InteropDefs.GetNote(this); }
			set { noteText = value; InteropDefs.SetNote(this, value); }
		}

		private string noteText;

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (noteText != null)
				InteropDefs.SetNote(this, noteText);
			if (shieldIconDisplayed)
				InteropDefs.SetShieldIcon(this, true);
		}

		private bool shieldIconDisplayed = false;
		/// <summary>
		/// Indicates whether the button should be decorated with the security
		/// shield icon (Windows Vista only)
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Indicates whether the button should be decorated with the security shield icon (Windows Vista only).")]
		[System.ComponentModel.Browsable(true)]
		public bool ShieldIcon
		{
			get { return shieldIconDisplayed; }
			set
			{
				shieldIconDisplayed = value;
				// The field keeps the value so the getter never has to query the native window.
				InteropDefs.SetShieldIcon(this, shieldIconDisplayed);
			}
		}
	}
}
