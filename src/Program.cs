/*
 * Opens one Wbuildtime window built from the command-line arguments and runs its message loop.
 */
using System;
using System.Windows.Forms;

namespace WBuildtime
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until this form closes, and then Main returns.
            Application.Run(new Wbuildtime(args));
        }
    }
}
