// Stand-in for the licence library's registration dialogs (frmMain_AirHORN ... frmMain_Sleuth): a
// plain form where the user enters a registration code, checked by Authorizor against each serial
// number; the outcome is left in Authorizor.Value.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MyEncryption
{
    public class frmRegistration : Form
    {
        private ArrayList m_alistSerialNumbers = new ArrayList();
        private TextBox txtCode = new TextBox();

        public ArrayList ListOfSerialNumbers
        {
            get { return m_alistSerialNumbers; }
        }

        public frmRegistration(string strProduct, string strMacAddress)
        {
            Text = strProduct + " Registration";
            ClientSize = new Size(380, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            Label lbl = new Label();
            lbl.Text = "Enter the registration code for adapter " + strMacAddress + ":";
            lbl.SetBounds(12, 12, 356, 20);
            txtCode.SetBounds(12, 40, 356, 20);

            Button btnRegister = new Button();
            btnRegister.Text = "Register";
            btnRegister.SetBounds(212, 90, 75, 25);
            btnRegister.Click += delegate { Register(); };

            Button btnExit = new Button();
            btnExit.Text = "Exit";
            btnExit.SetBounds(293, 90, 75, 25);
            btnExit.Click += delegate { Authorizor.Value = AuthorizationResult.ExitApplication; Close(); };

            AcceptButton = btnRegister;
            CancelButton = btnExit;
            Controls.AddRange(new Control[] { lbl, txtCode, btnRegister, btnExit });
            Authorizor.Value = AuthorizationResult.ExitApplication;
        }

        private void Register()
        {
            // Authorizor sets Value for each try; the first serial number that passes ends the loop.
            Authorizor.Value = AuthorizationResult.Failed;
            foreach (string strSerialNumber in m_alistSerialNumbers)
            {
                string strCipher = "";
                Authorizor.SerialNumber = strSerialNumber;
                if (Authorizor.AuthorizeSerialNumber_AES_CheckMultipleMacAddresses(txtCode.Text, ref strCipher))
                    break;
            }
            Close();
        }
    }

    public class frmMain_AirHORN : frmRegistration { public frmMain_AirHORN(string strMac) : base("AirHORN", strMac) { } }
    public class frmMain_AirHornDbx : frmRegistration { public frmMain_AirHornDbx(string strMac) : base("AirHorn Dbx", strMac) { } }
    public class frmMain_WifiCopper : frmRegistration { public frmMain_WifiCopper(string strMac) : base("WifiCopper", strMac) { } }
    public class frmMain_WifiEagle : frmRegistration { public frmMain_WifiEagle(string strMac) : base("WifiEagle", strMac) { } }
    public class frmMain_IMMITest : frmRegistration { public frmMain_IMMITest(string strMac) : base("IMMI Test", strMac) { } }
    public class frmMain_Sleuth : frmRegistration { public frmMain_Sleuth(string strMac) : base("Sleuth", strMac) { } }
}
