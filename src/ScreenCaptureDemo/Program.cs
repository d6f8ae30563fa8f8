using System;
using System.Windows.Forms;

namespace ScreenCaptureDemo
{
    /// <summary>
    /// Entry point; STAThread is needed for Windows Forms and its COM-based parts.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both settings must come before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
