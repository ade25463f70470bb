/*
 * Entry point: enables visual styles and GDI text rendering by default, then runs MainForm on an
 * STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace DAQFlexFWLoader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
