/*
 * Builds a window holding one command link whose click runs InteropDefs' open-file prompt and
 * shows any ApplicationException message in a message box.
 */
using System;
using System.Windows.Forms;
using CommandLinkControl;

namespace CommonFileDialogWinFormsApp
{
    public class MainForm : Form
    {
        public MainForm()
        {
            CommandLink openLink = new CommandLink();
            openLink.Text = "Open a file";
            Controls.Add(openLink);
            openLink.NoteText = "Shows the common Open dialog.";
            openLink.Click += OpenLink_Click;
        }

        /// <summary>
        /// Only ApplicationException is caught here, so any other exception type propagates out of
        /// the click handler.
        /// </summary>
        private void OpenLink_Click(object sender, EventArgs e)
        {
            try
            {
                InteropDefs.ShowOpenFileDialog();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
