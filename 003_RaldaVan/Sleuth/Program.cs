using System;
using System.Windows.Forms;
using CalvaTro;

namespace Sleuth
{
    static class Program
    {
        /// <summary>
        /// Runs the start-up licence check for the analyzer; the main window opens only when the
        /// check tells the app to continue (licensed, or demo mode accepted).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DataGlobals.ThisApp = WhichAppIsRunning.AirSleuthPro;
            DataGlobals oDataGlobals = DataGlobals.Instance;

            SecurityStatus eStatus = SecurityStatus.ExitApplication;
            new EvvaVel.RegistrationCode().PerformSecurityCheck(delegate(int iStatus) { eStatus = (SecurityStatus)iStatus; }, null);
            if (eStatus == SecurityStatus.ContinueTheApplication)
                Application.Run(new frmMain());
        }
    }
}
