using System;
using System.Drawing;
using System.Windows.Forms;
using OtherForms;

namespace EagleBRAVATIX
{
    public class frmFailedToInitializeDevice : frmMessage
    {
        public frmFailedToInitializeDevice() : base("Failed to Initialize Device",
            "The wireless device could not be initialized.\n\nMake sure it is plugged in and not in use by another program.",
            "OK", DialogResult.OK) {}
    }

    public class frmFailedToDisableEnableDevice : frmMessage
    {
        public frmFailedToDisableEnableDevice() : base("Failed to Reset Device",
            "The wireless device could not be disabled and re-enabled.\n\nMake sure it is plugged in and try again.",
            "OK", DialogResult.OK) {}
    }

    /// <summary>
    /// Shown while the engine changes the adapter's network type; it has no button, the polling
    /// thread hides it when the engine is done.
    /// </summary>
    public class frmWaitChangeNetworkType : frmMessage
    {
        private static frmWaitChangeNetworkType s_Instance = null;
        private static int s_nWaitingPasses = 0;

        public frmWaitChangeNetworkType() : base("Please Wait", "")
        {
            ControlBox = false;
        }

        public static frmWaitChangeNetworkType Instance
        {
            get
            {
                if (s_Instance == null || s_Instance.IsDisposed) s_Instance = new frmWaitChangeNetworkType();
                return s_Instance;
            }
        }

        public void ShowForm() { Show(); }
        public void HideForm() { Hide(); }

        /// <summary>
        /// Code 1 is a pass while the engine is still changing (a dot more each pass); code 0 ends
        /// the wait. Returns the number of passes waited.
        /// </summary>
        public static int EventHandler(int iCode)
        {
            s_nWaitingPasses = (iCode == 1) ? s_nWaitingPasses + 1 : 0;
            Instance.m_lblMessage.Text = "Changing the network type of the wireless adapter, please wait" + new string('.', s_nWaitingPasses % 10);
            return s_nWaitingPasses;
        }
    }
}
