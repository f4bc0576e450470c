/*
 * Runs the main window on a single-threaded UI thread and, when an exception reaches the AppDomain
 * unhandled, shows its message and stack trace before exiting.
 */
using System;
using System.Windows.Forms;

namespace JalviVik
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This must run before any window is created, and it routes UI-thread exceptions to
            // Application.ThreadException instead of the domain handler.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.Run(new Form1());

        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                var exc = (Exception)e.ExceptionObject;

                MessageBox.Show("Please contact the developers at info@webcam-portal.example with the following information:\n\n" + exc.Message + exc.StackTrace, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs in finally, so the app still exits if the cast or the message box
                // throws.
                Application.Exit();
            }

        }
    }

}
