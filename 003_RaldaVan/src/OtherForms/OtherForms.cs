using System.Drawing;
using System.Windows.Forms;

namespace OtherForms
{
    /// <summary>
    /// A fixed message with its buttons: the base of the licence check's dialogs (whose buttons
    /// give the DialogResult RegistrationCode reads) and of the scanner's error dialogs.
    /// </summary>
    public class frmMessage : Form
    {
        protected readonly Label m_lblMessage = new Label();

        public frmMessage(string strCaption, string strMessage, params object[] aoButtons)
        {
            Text = strCaption;
            ClientSize = new Size(400, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            m_lblMessage.Text = strMessage;
            m_lblMessage.SetBounds(12, 12, 376, 70);
            Controls.Add(m_lblMessage);

            // aoButtons holds pairs of button text and DialogResult; the buttons sit right-aligned
            // in that order, and the first one is the default.
            for (int i = 0, x = 394 - 53 * aoButtons.Length; i < aoButtons.Length; i += 2, x += 106)
            {
                Button btn = new Button();
                btn.Text = (string)aoButtons[i];
                btn.DialogResult = (DialogResult)aoButtons[i + 1];
                btn.SetBounds(x, 92, 100, 25);
                Controls.Add(btn);
                if (i == 0) AcceptButton = btn;
            }
        }
    }

    public class frmDemoMode : frmMessage
    {
        public frmDemoMode() : base("Demo Mode",
            "No licensed wireless adapter was found.\n\nRun the application in demo mode with simulated data?",
            "Demo Mode", DialogResult.Yes, "Exit", DialogResult.No) { }
    }

    public class frmNoWirelessDevice : frmMessage
    {
        public frmNoWirelessDevice() : base("No Wireless Device",
            "No supported wireless device was found.\n\nContinue in demo mode?",
            "Demo Mode", DialogResult.OK, "Exit", DialogResult.Cancel) { }
    }

    public class frmNoWirelessDevice3 : frmMessage
    {
        public frmNoWirelessDevice3() : base("No Wireless Device",
            "No supported wireless device was found. The application will now exit.",
            "OK", DialogResult.OK) { }
    }

    public class frmVerifyMacAddress : frmMessage
    {
        public frmVerifyMacAddress(string strMacAddress) : base("Verify MAC Address",
            "The adapter with MAC address " + strMacAddress + " could not be verified. The application will now exit.",
            "OK", DialogResult.OK) { }
    }
}
