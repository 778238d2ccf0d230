using System;
using System.Windows.Forms;

namespace SetupDrivers
{
    static class Program
    {
        /// <summary>
        /// Runs the setup window with the command-line arguments, e.g. /install /proxim.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args));
        }
    }
}
