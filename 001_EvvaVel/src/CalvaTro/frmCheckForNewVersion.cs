/*
 * Dialog that checks online for a newer release of the application. When one is found and its
 * installer URL answers, it offers a link that opens that URL in the browser. Load shows a waiting
 * message and arms a 4-second timer, and the Tick handler then runs the check on the UI thread,
 * fills the version labels and rewrites the text box with the outcome. The Finished button stays
 * hidden until the check ends and then appears labeled "Cancel" whatever the outcome.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using CalvaTro;

namespace CalvaTro
{
    public partial class frmCheckForNewVersion : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Application name used in the title and in every status message.
        /// </summary>
        private string m_strAppName = "";
        /// <summary>
        /// Result of the version lookup; false means no latest version was obtained.
        /// </summary>
        private bool m_bResult = false;
        /// <summary>
        /// Filled through a ref argument by the online lookup; null until the tick handler has run.
        /// </summary>
        private System.Version m_oLatestVersion;
        /// <summary>
        /// Supplied by the caller and compared against the latest version.
        /// </summary>
        private System.Version m_oCurrentVersion;

        public frmCheckForNewVersion(string strAppName, System.Version curVersion)
        {
            m_strAppName = strAppName;
            m_oLatestVersion = null;
            m_oCurrentVersion = curVersion;
            // InitializeComponent must run before the title and button are changed, because it
            // creates the controls and sets their designer text.
            InitializeComponent();
            this.Text = strAppName + " Updates";
            // Hidden until the tick handler has a result to report.
            this.btnFinished.Visible = false;
        }

        //CHECK FOR LATEST PRODUCT VERSION ON THE INTERNET
        //
        private void frmCheckForNewVersion_Load(object sender, EventArgs e)
        {
            this.textBox1.Text = this.m_strAppName + " is checking to see if a more recent version of the application is available for online download...";
            this.textBox1.Text += (System.Environment.NewLine + System.Environment.NewLine);
            this.textBox1.Text += "Please wait...";
            // Refresh repaints at once, because the network check later runs on the UI thread and
            // holds off normal painting.
            this.textBox1.Refresh();

            //Fork process -- start timer after displaying text so it doesn't scroll
            //through too fast
            //
            this.timerCheckProductVersion.Interval = 4000;
            // A Windows Forms timer ticks on the UI thread, so the check starts only after Load
            // has finished and the form is on screen.
            this.timerCheckProductVersion.Enabled = true;
        }

        //JUST FINISHED
        //
        private void timerCheckProductVersion_Tick(object sender, EventArgs e)
        {
            // Disabled first, so the check runs once instead of every 4 seconds.
            this.timerCheckProductVersion.Enabled = false;

            //Try to GET THE PRODUCT VERSION THAT IS AVAILABLE ON THE INTERNET
            //ALSO, TRY TO ACCESS THE INSTALLATION FILE ON THE INTERNET.
            //
            this.m_bResult = CalvaTro.Online.GetLatestProductVersionFromWebsite(CalvaTro.Online.DefaultUrlXmlVersionFile, ref m_oLatestVersion);
            // On failure the version labels keep their designer text "0.0.0", and no comparison is
            // made.
            if (this.m_bResult == false)
            {
                this.btnFinished.Text = "Cancel";
                this.btnFinished.Visible = true;
                this.textBox1.Text = "ATTENTION:" + System.Environment.NewLine;
                this.textBox1.Text += "We're sorry -- the application could not connect to the online server in order to check for updates.  Please verify your Internet connection and check that your firewall settings will allow this application to access the Internet.";
                this.textBox1.Refresh();
                return;
            }
            this.btnFinished.Text = "Cancel";
            this.btnFinished.Visible = true;

            this.lblInstalledVersion.Text = this.m_oCurrentVersion.ToString();
            // System.Version compares major, minor, build and revision numerically in turn, so in
            // the test below 1.2.0 installed counts as older than 1.10.0 online and an update is
            // offered.
            this.lblLatestVersion.Text = this.m_oLatestVersion.ToString();

            //We may need to give the user a link to the Internet resource if latest version 
            //is greater than the installed version
            if (this.m_oCurrentVersion.CompareTo(this.m_oLatestVersion) < 0)
            {
                //We should also check that the link exists and is the newly released product
                string strURL = CalvaTro.Online.DefaultUrlInstallationFile;

                // The link is shown only when the installer URL answers; otherwise the URL is
                // written into the error text instead.
                if (CalvaTro.Online.DoesFileUrlExist(strURL) == true)
                {
                    this.linklblFileUrl.Visible = true;
                    this.linklblFileUrl.Text = "Link to latest version of " + m_strAppName + " ...";
                    this.textBox1.ForeColor = System.Drawing.Color.White;
                    this.textBox1.Text = "A new version of " + m_strAppName + " is available. If you would like to download it then click on the link below." + System.Environment.NewLine;
                    this.textBox1.Text += (System.Environment.NewLine + "When the download has completed, exit " + m_strAppName + ", run the new installation program that was copied to your machine and relaunch " + m_strAppName + ".");
                    this.textBox1.Refresh();
                }
                else
                {
                    this.textBox1.Text = "ATTENTION:" + System.Environment.NewLine;
                    this.textBox1.Text += ("We're sorry -- the request could not be completed.  The file" + System.Environment.NewLine);
                    this.textBox1.Text += (strURL + System.Environment.NewLine);
                    this.textBox1.Text += ("does not exist. Please contact the authors at www.BrineTec.com to fix this problem." + System.Environment.NewLine);
                    this.textBox1.Refresh();
                }
            }
            else
            {
                // Reached when the installed version is equal to or newer than the online one, for
                // example 2.0 installed against 1.9 online.
                this.textBox1.ForeColor = System.Drawing.Color.White;
                this.textBox1.Text = "There are no updates available.  The installed version of " + m_strAppName + " is the most current.";
                this.textBox1.Refresh();
            }
        }

        //DOWNLOAD LATEST INSTALL FILE FROM INTERNET
        //
        private void linklblFileUrl_Click(object sender, EventArgs e)
        {
            // The same URL that passed DoesFileUrlExist in the tick handler.
            string strURL = CalvaTro.Online.DefaultUrlInstallationFile;

            // The dialog closes before the launch, so the browser start and any error box come
            // after the form is gone.
            Close();

            try
            {
                //Call IE in case we're running on Vista
                //
                ProcessStartInfo sInfo = new ProcessStartInfo("IExplore.exe");
                sInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                sInfo.UseShellExecute = true;
                // The URL is passed as the command-line argument of the browser executable.
                sInfo.Arguments = strURL;
                Process.Start(sInfo);
            }
            catch(System.Exception exc)
            {
                // Any failure to start the browser, such as the executable not being found, is
                // reported in a message box and not rethrown.
                System.String strMsg = (exc.Message.ToString() + "...\n\n");
                strMsg += ("No application is associated with the specified file for this operation (" + strURL + ").");
                KryptonMessageBox.Show(strMsg, "ERROR :: Internet Browser",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //Button: CANCEL
        //
        private void btnFinished_Click(object sender, EventArgs e)
        {
            // Hiding first removes the window from the screen before Close runs.
            this.Hide();
            Close();
        }
    }
}
