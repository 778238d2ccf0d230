using System;
using System.Drawing;
using System.Windows.Forms;

namespace EagleBRAVATIX
{
    /// <summary>
    /// A fixed message with an OK button, the base of the scanner's error dialogs.
    /// </summary>
    public class frmEagleMessage : Form
    {
        protected readonly Label m_lblMessage = new Label();

        public frmEagleMessage(string strCaption, string strMessage)
        {
            Text = strCaption;
            ClientSize = new Size(400, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            m_lblMessage.Text = strMessage;
            m_lblMessage.SetBounds(12, 12, 376, 70);
            Controls.Add(m_lblMessage);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(288, 92, 100, 25);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }

    public class frmFailedToInitializeDevice : frmEagleMessage
    {
        public frmFailedToInitializeDevice() : base("Failed to Initialize Device",
            "The wireless device could not be initialized.\n\nMake sure it is plugged in and not in use by another program.") {}
    }

    public class frmFailedToDisableEnableDevice : frmEagleMessage
    {
        public frmFailedToDisableEnableDevice() : base("Failed to Reset Device",
            "The wireless device could not be disabled and re-enabled.\n\nMake sure it is plugged in and try again.") {}
    }

    /// <summary>
    /// Shown while the engine changes the adapter's network type; it has no button, the polling
    /// thread hides it when the engine is done.
    /// </summary>
    public class frmWaitChangeNetworkType : frmEagleMessage
    {
        private static frmWaitChangeNetworkType s_Instance = null;
        private static int s_nWaitingPasses = 0;

        public frmWaitChangeNetworkType() : base("Please Wait", "")
        {
            ControlBox = false;
            Controls.Remove((Button)AcceptButton);
            AcceptButton = null;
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
