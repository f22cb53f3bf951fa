/*
 * Shows the Windows Open File dialog through comdlg32 and returns the chosen path, or null when
 * the user cancels. A failure that reports an extended error code becomes an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace CommonFileDialogWinFormsApp
{
    public static class InteropDefs
    {
        [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetOpenFileName([In, Out] OPENFILENAME ofn);

        [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
        static extern uint CommDlgExtendedError();
        
        public static string ShowOpenFileDialog()
        {
            OPENFILENAME ofn = new OPENFILENAME();
            uint errorCode = 0;
            
            // Because OPENFILENAME is a class, ofn is passed by reference, and [In, Out] brings
            // the dialog's written path back into lpstrFile.
            bool result = GetOpenFileName(ofn);
            // A false result means either a cancel or a failure. CommDlgExtendedError returns zero
            // for a cancel, so only nonzero codes throw.
            if (!result)
            {
                errorCode = CommDlgExtendedError();
                if (errorCode != 0)
                {
                    throw new ApplicationException($"CommDlg returned error: #{errorCode}");
                }
            }
            return result ? ofn.lpstrFile : null;
        }

        /// <summary>
        /// The fields keep the native OPENFILENAME order, because sequential layout maps them by
        /// position.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        class OPENFILENAME
        {
            public uint lStructSize = 0;
            public IntPtr hwndOwner = IntPtr.Zero;
            public IntPtr hInstance = IntPtr.Zero;

            public string lpstrFilter = "";
            public IntPtr lpstrCustomFilter = IntPtr.Zero;

            public uint nMaxCustFilter = 0;
            public uint nFilterIndex = 0;

            /// <summary>
            /// The dialog writes the chosen path into this 255-character buffer, so nMaxFile must
            /// match its length.
            /// </summary>
            public string lpstrFile = new string('\0', 255);
            public uint nMaxFile = 255;

            public IntPtr lpstrFileTitle = IntPtr.Zero;
            public uint nMaxFileTitle = 0;

            public string lpstrInitialDir = "";
            public string lpstrTitle = "";

            public uint Flags = 0;
            public ushort nFileOffset = 0;
            public ushort nFileExtension = 0;

            public string lpstrDefExt = "";
            public IntPtr lCustData = IntPtr.Zero;

            public IntPtr lpfnHook = IntPtr.Zero;
            public string lpTemplateName = "";

            public IntPtr pvReserved = IntPtr.Zero;
            public uint dwReserved = 0;
            public uint FlagsEx = 0;

            public OPENFILENAME()
            {
                // The API checks lStructSize against the marshaled size before it uses the struct.
                lStructSize = (uint)Marshal.SizeOf(this);
            }
        }
    }

    
}
