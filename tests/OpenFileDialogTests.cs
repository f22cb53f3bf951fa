/*
 * Checks InteropDefs.ShowOpenFileDialog by using libc dup and dup2 to point file descriptor 0 at a
 * temp file, then restoring the original descriptor.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using CommonFileDialogWinFormsApp;
using Xunit;

namespace Tests
{
    public class OpenFileDialogTests
    {
        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int target);

        [Fact]
        public void ShowOpenFileDialogReadsItsAnswerFromStandardInput()
        {
            string answers = Path.GetTempFileName();
            // The three lines are consumed in order: a path that is returned as is, an empty line
            // that should give null, and a 300-character line that should throw.
            File.WriteAllText(answers, "docs/report.txt\n\n" + new string('x', 300) + "\n");
            int savedInput = dup(0);
            try
            {
                using (FileStream input = File.OpenRead(answers))
                {
                    // After dup2, descriptor 0 holds its own reference to the file, so disposing
                    // the stream here leaves the redirected input open.
                    dup2(input.SafeFileHandle.DangerousGetHandle().ToInt32(), 0);
                }
                Assert.Equal("docs/report.txt", InteropDefs.ShowOpenFileDialog());
                Assert.Null(InteropDefs.ShowOpenFileDialog());
                ApplicationException error = Assert.Throws<ApplicationException>(() => InteropDefs.ShowOpenFileDialog());
                Assert.Equal("CommDlg returned error: #12291", error.Message);
            }
            finally
            {
                // Restores the saved descriptor so later code reads the real standard input again.
                dup2(savedInput, 0);
                File.Delete(answers);
            }
        }
    }
}
