/*
 * Runs MainForm on an STA thread, enabling visual styles before the form is created.
 */
using System;
using System.Windows.Forms;

namespace CommonFileDialogWinFormsApp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
