/*
 * Runs a fixed-size setup window whose mode comes from command-line switches, then passes the
 * driver work to Engine calls and reacts to WM_COPYDATA notifications. The constructor turns the
 * switches into m_eSetupMode. frmMain_Load shows the text for that mode and arms a one-shot timer,
 * and the timer tick hands this.Handle to Engine and starts an uninstall or an install. WndProc
 * handles the completion messages: in a combined mode, uninstall completion switches m_eSetupMode
 * to the matching install mode and reruns frmMain_Load; otherwise setup ends. User close requests
 * are cancelled, so the process ends through Environment.Exit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SetupDrivers
{
    public partial class frmMain : Form
    {
        #region Worker_Routines
        /// <summary>
        /// The base form handles every message first; only WM_COPYDATA gets extra handling here.
        /// The dwData field selects the notification kind, and the payload is read as 32-bit ints.
        /// Any exception raised while handling the message shows a message box and exits the
        /// process with code 1, so a malformed notification ends setup rather than being ignored.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Because the base handling runs before the switch below, default message processing
            // has already finished by the time a completion branch exits the process.
            base.WndProc(ref m);

            try
            {
                try
                {
                    #region WM_COPYDATA
                    if (m.Msg == (int)WIN32.WM_COPYDATA)
                    {
                        // For WM_COPYDATA, WParam carries the sending window's handle; it is kept
                        // in the static field and replaced by each later notification.
                        m_hwndEngineHidden = m.WParam;
                        WIN32.COPYDATASTRUCT cds = new WIN32.COPYDATASTRUCT();
                        // GetLParam marshals the COPYDATASTRUCT that LParam points to into a
                        // managed struct; its lpData buffer is only valid while this message is
                        // being handled.
                        cds = (WIN32.COPYDATASTRUCT)m.GetLParam(typeof(WIN32.COPYDATASTRUCT));
                        cds.dwData = ((WIN32.COPYDATASTRUCT)m.GetLParam(typeof(WIN32.COPYDATASTRUCT))).dwData;
                        cds.cbData = ((WIN32.COPYDATASTRUCT)m.GetLParam(typeof(WIN32.COPYDATASTRUCT))).cbData;
                        cds.lpData = ((WIN32.COPYDATASTRUCT)m.GetLParam(typeof(WIN32.COPYDATASTRUCT))).lpData;

                        // dwData is cast to WMCopyDataType_Setup. A value that matches none of the
                        // cases falls through the switch without any effect.
                        switch ((WMCopyDataType_Setup)cds.dwData)
                        {
                            #region UninstallDrivers_Begun
                            case WMCopyDataType_Setup.UninstallDrivers_Begun:
                                {
                                    // cbData is a byte count, so dividing by 4 gives the number of
                                    // 32-bit ints. Leftover bytes are dropped: cbData 12 gives
                                    // count 3, and cbData 10 gives count 2.
                                    int count = cds.cbData / 4;
                                    int[] cd = new int[count];
                                    IntPtr cds_Object = new IntPtr(cds.lpData);
                                    // Copies count ints from the sender's buffer into cd while the
                                    // message is still being handled, because the buffer is not
                                    // valid after WndProc returns.
                                    Marshal.Copy(cds_Object, cd, 0, count);
                                }
                                break;
                            #endregion

                            #region UninstallDrivers_Completed
                            case WMCopyDataType_Setup.UninstallDrivers_Completed:
                                {
                                    int count = cds.cbData / 4;
                                    int[] cd = new int[count];
                                    IntPtr cds_Object = new IntPtr(cds.lpData);
                                    Marshal.Copy(cds_Object, cd, 0, count);

                                    #region Continue to install drivers
                                    // OperatingInBothMode is set only when the constructor saw the
                                    // both switch. When it is set, uninstall completion chains
                                    // into installation; otherwise frmMain_FormClosed ends setup.
                                    if (frmMain.OperatingInBothMode)
                                    {
                                        // Each Both_*_DeleteSYS or Both_*_NoDelete value becomes
                                        // the Install_* value of the same driver family. The
                                        // delete choice is dropped because installation has one
                                        // mode per family and the constructor's install branches
                                        // never read it.
                                        switch (m_eSetupMode)
                                        {
                                            case SetupMode.Both_Proxim_DeleteSYS:
                                                m_eSetupMode = SetupMode.Install_Proxim;
                                                // Calls the Load handler directly with null
                                                // arguments. It reads only m_eSetupMode, so the new
                                                // Install_ value relabels the window and arms
                                                // timerInstallDrivers for a second pass through the
                                                // Engine.
                                                frmMain_Load(null, null);
                                                break;
                                            case SetupMode.Both_Proxim_NoDelete:
                                                m_eSetupMode = SetupMode.Install_Proxim;
                                                frmMain_Load(null, null);
                                                break;
                                            case SetupMode.Both_Zydas_DeleteSYS:
                                                m_eSetupMode = SetupMode.Install_Zydas;
                                                frmMain_Load(null, null);
                                                break;
                                            case SetupMode.Both_Zydas_NoDelete:
                                                m_eSetupMode = SetupMode.Install_Zydas;
                                                frmMain_Load(null, null);
                                                break;
                                            case SetupMode.Both_Sparklan_DeleteSYS:
                                                m_eSetupMode = SetupMode.Install_Sparklan;
                                                frmMain_Load(null, null);
                                                break;
                                            case SetupMode.Both_Sparklan_NoDelete:
                                                m_eSetupMode = SetupMode.Install_Sparklan;
                                                frmMain_Load(null, null);
                                                break;
                                        }
                                    }
                                    #endregion
                                    #region No need to install drivers
                                    else
                                        frmMain_FormClosed(null, null);
                                    #endregion
                                }
                                break;
                            #endregion

                            #region InstallDrivers_Begun
                            case WMCopyDataType_Setup.InstallDrivers_Begun:
                                {
                                    int count = cds.cbData / 4;
                                    int[] cd = new int[count];
                                    IntPtr cds_Object = new IntPtr(cds.lpData);
                                    Marshal.Copy(cds_Object, cd, 0, count);
                                }
                                break;
                            #endregion

                            #region InstallDrivers_Completed
                            case WMCopyDataType_Setup.InstallDrivers_Completed:
                                {
                                    int count = cds.cbData / 4;
                                    int[] cd = new int[count];
                                    IntPtr cds_Object = new IntPtr(cds.lpData);
                                    Marshal.Copy(cds_Object, cd, 0, count);
                                    // Blocks the UI thread for 2000 ms so the installing screen
                                    // stays visible before frmMain_FormClosed ends the process.
                                    System.Threading.Thread.Sleep(2000);
                                    frmMain_FormClosed(null, null);
                                }
                                break;
                            #endregion
                        }
                    }
                    #endregion
                }
                catch (System.Exception ex)
                {
                    // Reports the failure and exits with code 1. The outer catch below handles
                    // anything thrown in the same way.
                    Debug.Write(ex.Message.ToString());
                    MessageBox.Show(ex.Message.ToString(), "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(1);
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.Message.ToString());
                MessageBox.Show(ex.Message.ToString(), "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }
        #endregion

        #region Datamembers
        /// <summary>
        /// Sending window handle from the most recent WM_COPYDATA; it is zero until the first such
        /// message arrives.
        /// </summary>
        static IntPtr m_hwndEngineHidden = (IntPtr)0x00;
        /// <summary>
        /// The constructor sets this to the instance it builds, which gives static code access to
        /// the form.
        /// </summary>
        public static frmMain m_MainForm = null;
        /// <summary>
        /// Backing field for OperatingInBothMode; it is true when an uninstall is to be followed by
        /// an install.
        /// </summary>
        private static bool m_bOperatingInBothMode = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The three strings below hold intermediate switch results. The constructor combines them
        /// into m_eSetupMode and does not read them afterwards.
        /// </summary>
        private string m_strWhichDriverFamily = "";
        private string m_strAction = "";
        /// <summary>
        /// Defaults to "yes"; only the nodelete switch changes it to "no".
        /// </summary>
        private string m_strDeleteFiles = "yes";

        /// <summary>
        /// Other means no valid mode was parsed. Both the constructor and frmMain_Load exit the
        /// process when they see it.
        /// </summary>
        private SetupMode m_eSetupMode = SetupMode.Other;
        #endregion

        #region C++_BEGIN_ROUTINES
        /// <summary>
        /// Static access to the combined-mode flag. The constructor sets it, and WndProc reads it
        /// when an uninstall completes.
        /// </summary>
        public static bool OperatingInBothMode
        {
            get
            {
                return m_bOperatingInBothMode;
            }
            set
            {
                m_bOperatingInBothMode = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the UI, then maps the switches to a SetupMode. Within each group the last check
        /// wins: with install and uninstall both present, uninstall overwrites m_strAction, and
        /// both overrides either. For example, install plus nodelete plus one family switch still
        /// yields an Install_ value, because install branches ignore the delete flag. Without both
        /// an action and a family, the mode stays Other and the process exits with code 1.
        /// </summary>
        public frmMain(string[] Args)
        {
            InitializeComponent();

            m_MainForm = this;
            // Resets the static flag for this instance; only a both action sets it again below.
            m_bOperatingInBothMode = false;

            // The indexer results are compared only with null, so what matters is whether a switch
            // is present; any value attached to it is not read.
            CmdLine cmd = new CmdLine(Args);
            if (cmd["proxim"] != null)
                m_strWhichDriverFamily = "proxim";
            if (cmd["zydas"] != null)
                m_strWhichDriverFamily = "zydas";
            if (cmd["sparklan"] != null)
                m_strWhichDriverFamily = "sparklan";
            if (cmd["install"] != null)
                m_strAction = "install";
            if (cmd["uninstall"] != null)
                m_strAction = "uninstall";
            if (cmd["both"] != null)
                m_strAction = "both";
            if (cmd["nodelete"] != null)
                m_strDeleteFiles = "no";

            Debug.WriteLine("Driver Family: " + m_strWhichDriverFamily);
            Debug.WriteLine("Action: " + m_strAction);
            Debug.WriteLine("Delete Files: " + m_strDeleteFiles);

            // The chain stops at its first match. Install branches do not test m_strDeleteFiles,
            // while uninstall and both branches pick a separate mode for "yes" and "no".
            if (m_strAction.Equals("install") && m_strWhichDriverFamily.Equals("proxim"))
                m_eSetupMode = SetupMode.Install_Proxim;
            else if (m_strAction.Equals("install") && m_strWhichDriverFamily.Equals("zydas"))
                m_eSetupMode = SetupMode.Install_Zydas;
            else if (m_strAction.Equals("install") && m_strWhichDriverFamily.Equals("sparklan"))
                m_eSetupMode = SetupMode.Install_Sparklan;
            else if (m_strAction.Equals("uninstall") && m_strWhichDriverFamily.Equals("proxim") && m_strDeleteFiles.Equals("yes"))
                m_eSetupMode = SetupMode.Uninstall_Proxim_DeleteSYS;
            else if (m_strAction.Equals("uninstall") && m_strWhichDriverFamily.Equals("zydas") && m_strDeleteFiles.Equals("yes"))
                m_eSetupMode = SetupMode.Uninstall_Zydas_DeleteSYS;
            else if (m_strAction.Equals("uninstall") && m_strWhichDriverFamily.Equals("sparklan") && m_strDeleteFiles.Equals("yes"))
                m_eSetupMode = SetupMode.Uninstall_Sparklan_DeleteSYS;
            else if (m_strAction.Equals("uninstall") && m_strWhichDriverFamily.Equals("proxim") && m_strDeleteFiles.Equals("no"))
                m_eSetupMode = SetupMode.Uninstall_Proxim_NoDelete;
            else if (m_strAction.Equals("uninstall") && m_strWhichDriverFamily.Equals("zydas") && m_strDeleteFiles.Equals("no"))
                m_eSetupMode = SetupMode.Uninstall_Zydas_NoDelete;
            else if (m_strAction.Equals("uninstall") && m_strWhichDriverFamily.Equals("sparklan") && m_strDeleteFiles.Equals("no"))
                m_eSetupMode = SetupMode.Uninstall_Sparklan_NoDelete;
            else if (m_strAction.Equals("both") && m_strWhichDriverFamily.Equals("proxim") && m_strDeleteFiles.Equals("yes"))
            {
                m_eSetupMode = SetupMode.Both_Proxim_DeleteSYS;
                // Setting the flag here is what later lets WndProc chain the install after the
                // uninstall completion arrives.
                OperatingInBothMode = true;
            }
            else if (m_strAction.Equals("both") && m_strWhichDriverFamily.Equals("proxim") && m_strDeleteFiles.Equals("no"))
            {
                m_eSetupMode = SetupMode.Both_Proxim_NoDelete;
                OperatingInBothMode = true;
            }
            else if (m_strAction.Equals("both") && m_strWhichDriverFamily.Equals("zydas") && m_strDeleteFiles.Equals("yes"))
            {
                m_eSetupMode = SetupMode.Both_Zydas_DeleteSYS;
                OperatingInBothMode = true;
            }
            else if (m_strAction.Equals("both") && m_strWhichDriverFamily.Equals("sparklan") && m_strDeleteFiles.Equals("yes"))
            {
                m_eSetupMode = SetupMode.Both_Sparklan_DeleteSYS;
                OperatingInBothMode = true;
            }
            else if (m_strAction.Equals("both") && m_strWhichDriverFamily.Equals("zydas") && m_strDeleteFiles.Equals("no"))
            {
                m_eSetupMode = SetupMode.Both_Zydas_NoDelete;
                OperatingInBothMode = true;
            }
            else if (m_strAction.Equals("both") && m_strWhichDriverFamily.Equals("sparklan") && m_strDeleteFiles.Equals("no"))
            {
                m_eSetupMode = SetupMode.Both_Sparklan_NoDelete;
                OperatingInBothMode = true;
            }

            // Catches every switch combination that matched none of the branches above, such as a
            // family with no action.
            if (m_eSetupMode == SetupMode.Other)
            {
                MessageBox.Show("ERROR: Invalid command line arguments", "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            // Both controls stay hidden until frmMain_Load applies the layout for the chosen mode.
            this.progressBar1.Visible = false;
            this.txtInstructions.Visible = false;
        }
        #endregion

        #region EventHandlers
        #region frmMain_Load
        /// <summary>
        /// Picks the labels and the timers from m_eSetupMode. Install modes show the instructions,
        /// hide the progress bar and arm timerInstallDrivers. Uninstall and combined modes show the
        /// progress bar and arm timerProgressBar and timerUninstallDrivers, all at 1000 ms.
        /// Combined modes share the uninstall layout, so a combined run always starts by
        /// uninstalling. The Engine work starts in a timer tick after Load has returned. WndProc
        /// also calls this method directly.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            switch (m_eSetupMode)
            {
                case SetupMode.Install_Proxim:
                    lblTitle1.Text = "Installing Drivers";
                    lblTitle2.Text = "";
                    // The setup code shown is the integer value of the SetupMode member, converted
                    // with Convert.ToInt32.
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Install_Proxim).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is installing drivers for the wireless device.\r\n\r\nPlease wait...";
                    this.progressBar1.Visible = false;
                    timerInstallDrivers.Interval = 1000;
                    timerInstallDrivers.Enabled = true;
                    break;
                case SetupMode.Install_Zydas:
                    lblTitle1.Text = "Installing Drivers";
                    lblTitle2.Text = "";
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Install_Zydas).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is installing drivers for the wireless device.\r\n\r\nPlease wait...";
                    this.progressBar1.Visible = false;
                    timerInstallDrivers.Interval = 1000;
                    timerInstallDrivers.Enabled = true;
                    break;
                case SetupMode.Install_Sparklan:
                    lblTitle1.Text = "Installing Drivers";
                    lblTitle2.Text = "";
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Install_Sparklan).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is installing drivers for the wireless device.\r\n\r\nPlease wait...";
                    this.progressBar1.Visible = false;
                    timerInstallDrivers.Interval = 1000;
                    timerInstallDrivers.Enabled = true;
                    break;
                case SetupMode.Uninstall_Proxim_DeleteSYS:
                case SetupMode.Both_Proxim_DeleteSYS:
                    lblTitle1.Text = "Checking for Previously Installed";
                    lblTitle2.Text = "Drivers";
                    // A combined mode shows the code of its matching Uninstall_ member, not its
                    // own value, so both paths display the same setup code.
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Uninstall_Proxim_DeleteSYS).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is checking for previously installed drivers.\r\n\r\nPlease wait -- this may take a minute or two...";
                    this.progressBar1.Visible = true;
                    timerProgressBar.Interval = 1000;
                    timerProgressBar.Enabled = true;
                    timerUninstallDrivers.Interval = 1000;
                    timerUninstallDrivers.Enabled = true;

                    break;
                case SetupMode.Uninstall_Zydas_DeleteSYS:
                case SetupMode.Both_Zydas_DeleteSYS:
                    lblTitle1.Text = "Checking for Previously Installed";
                    lblTitle2.Text = "Drivers";
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Uninstall_Zydas_DeleteSYS).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is checking for previously installed drivers.\r\n\r\nPlease wait -- this may take a minute or two...";
                    this.progressBar1.Visible = true;
                    timerProgressBar.Interval = 1000;
                    timerProgressBar.Enabled = true;
                    timerUninstallDrivers.Interval = 1000;
                    timerUninstallDrivers.Enabled = true;

                    break;
                case SetupMode.Uninstall_Sparklan_DeleteSYS:
                case SetupMode.Both_Sparklan_DeleteSYS:
                    lblTitle1.Text = "Checking for Previously Installed";
                    lblTitle2.Text = "Drivers";
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Uninstall_Sparklan_DeleteSYS).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is checking for previously installed drivers.\r\n\r\nPlease wait -- this may take a minute or two...";
                    this.progressBar1.Visible = true;
                    timerProgressBar.Interval = 1000;
                    timerProgressBar.Enabled = true;
                    timerUninstallDrivers.Interval = 1000;
                    timerUninstallDrivers.Enabled = true;
                    break;
                case SetupMode.Uninstall_Proxim_NoDelete:
                case SetupMode.Both_Proxim_NoDelete:
                    lblTitle1.Text = "Checking for Previously Installed";
                    lblTitle2.Text = "Drivers";
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Uninstall_Proxim_NoDelete).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is checking for previously installed drivers.\r\n\r\nPlease wait -- this may take a minute or two...";
                    this.progressBar1.Visible = true;
                    timerProgressBar.Interval = 1000;
                    timerProgressBar.Enabled = true;
                    timerUninstallDrivers.Interval = 1000;
                    timerUninstallDrivers.Enabled = true;
                    break;
                case SetupMode.Uninstall_Zydas_NoDelete:
                case SetupMode.Both_Zydas_NoDelete:
                    lblTitle1.Text = "Checking for Previously Installed";
                    lblTitle2.Text = "Drivers";
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Uninstall_Zydas_NoDelete).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is checking for previously installed drivers.\r\n\r\nPlease wait -- this may take a minute or two...";
                    this.progressBar1.Visible = true;
                    timerProgressBar.Interval = 1000;
                    timerProgressBar.Enabled = true;
                    timerUninstallDrivers.Interval = 1000;
                    timerUninstallDrivers.Enabled = true;
                    break;
                case SetupMode.Uninstall_Sparklan_NoDelete:
                case SetupMode.Both_Sparklan_NoDelete:
                    lblTitle1.Text = "Checking for Previously Installed";
                    lblTitle2.Text = "Drivers";
                    lblSetupCode.Text = "Setup Code: " + Convert.ToInt32(SetupMode.Uninstall_Sparklan_NoDelete).ToString();
                    this.txtInstructions.Visible = true;
                    this.txtInstructions.Text = "Setup is checking for previously installed drivers.\r\n\r\nPlease wait -- this may take a minute or two...";
                    this.progressBar1.Visible = true;
                    timerProgressBar.Interval = 1000;
                    timerProgressBar.Enabled = true;
                    timerUninstallDrivers.Interval = 1000;
                    timerUninstallDrivers.Enabled = true;
                    break;
                // Reached for Other or any mode not listed above; it ends the process with code 1.
                default:
                    MessageBox.Show("ERROR: Invalid mode", "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(1);
                    break;
            }
        }
        #endregion

        #region frmMain_FormClosing
        /// <summary>
        /// Cancels every close request, including the title-bar button and Alt+F4. Setup therefore
        /// ends only when code calls Environment.Exit.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion   

        #region frmMain_FormClosed
        /// <summary>
        /// WndProc calls this directly with null arguments to finish setup. Close raises
        /// FormClosing, which cancels the close, so Environment.Exit(1) is the call that ends the
        /// process.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Hide();
            this.Close();
            Environment.Exit(1);
        }
        #endregion

        #region timerProgressBar_Tick
        /// <summary>
        /// Advances the bar by Step each second and wraps to 0 once another step would pass
        /// Maximum. With the ProgressBar defaults of Maximum 100 and Step 10, the value runs 0, 10,
        /// …, 90, 100, then 0 again.
        /// </summary>
        private void timerProgressBar_Tick(object sender, EventArgs e)
        {
            if (progressBar1.Value <= (progressBar1.Maximum - progressBar1.Step))
                progressBar1.Value += progressBar1.Step;
            else
                progressBar1.Value = 0;

            // The value is already between 0 and Maximum here, so the modulo leaves it unchanged;
            // for example, 100 % 101 is 100.
            int x = progressBar1.Value % (progressBar1.Maximum + 1);
            progressBar1.Value = x;
        }
        #endregion

        #region timerUninstallDrivers_Tick
        /// <summary>
        /// Disabling the timer first makes this a one-shot handler, so the Engine calls are not
        /// repeated every second. The handler passes this.Handle to the uninstall registration,
        /// then starts the uninstall. A nonzero return from either call is treated as failure and
        /// shows error code 101 or 102 before exiting with code 1.
        /// </summary>
        private void timerUninstallDrivers_Tick(object sender, EventArgs e)
        {
            timerUninstallDrivers.Enabled = false;

            try
            {
                if (0 != Engine.RegisterMainFormHwndWithUninstallEngine(this.Handle))
                {
                    MessageBox.Show("Setup could not register with its support DLL (Error Code: 101).  " +
                        "This indicates an error in the installation process.  For assistance in resolving this problem please contact Example Networks, LLC by " +
                        "email (support@vendor.example) or by phone (555.010.0100).  The Setup application will now exit...",
                        "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(1);
                }

                // Combined modes are translated to their Uninstall_ counterparts before they reach
                // Engine. m_eSetupMode keeps the combined value, so WndProc can still chain the
                // install afterwards. Uninstall modes pass through unchanged.
                SetupMode _SetupMode = m_eSetupMode;
                switch (m_eSetupMode)
                {
                    case SetupMode.Both_Proxim_DeleteSYS:
                        _SetupMode = SetupMode.Uninstall_Proxim_DeleteSYS;
                        break;
                    case SetupMode.Both_Proxim_NoDelete:
                        _SetupMode = SetupMode.Uninstall_Proxim_NoDelete;
                        break;
                    case SetupMode.Both_Zydas_DeleteSYS:
                        _SetupMode = SetupMode.Uninstall_Zydas_DeleteSYS;
                        break;
                    case SetupMode.Both_Zydas_NoDelete:
                        _SetupMode = SetupMode.Uninstall_Zydas_NoDelete;
                        break;
                    case SetupMode.Both_Sparklan_DeleteSYS:
                        _SetupMode = SetupMode.Uninstall_Sparklan_DeleteSYS;
                        break;
                    case SetupMode.Both_Sparklan_NoDelete:
                        _SetupMode = SetupMode.Uninstall_Sparklan_NoDelete;
                        break;
                }

                // The enum's integer value is passed, so renumbering SetupMode members changes
                // what Engine receives.
                if (0 != Engine.InitEngine_UninstallDrivers((int)_SetupMode))
                {
                    MessageBox.Show("Setup could not register with its support DLL (Error Code: 102).  " +
                        "This indicates an error in the installation process.  For assistance in resolving this problem please contact Example Networks, LLC by " +
                        "email (support@vendor.example) or by phone (555.010.0100).  The Setup application will now exit...",
                        "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(1);
                }
            }
            catch (System.Exception ex)
            {
                Debug.Write(ex.Message.ToString());
                MessageBox.Show(ex.Message.ToString(), "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }
        #endregion

        #region timerInstallDrivers_Tick
        /// <summary>
        /// Install counterpart of timerUninstallDrivers_Tick, also one-shot. By the time it runs,
        /// m_eSetupMode is already an Install_ value, set either by the constructor or by WndProc's
        /// remapping after an uninstall. That value is passed to Engine unchanged. Nonzero returns
        /// show error code 201 or 202 and exit with code 1.
        /// </summary>
        private void timerInstallDrivers_Tick(object sender, EventArgs e)
        {
            timerInstallDrivers.Enabled = false;

            try
            {
                if (0 != Engine.RegisterMainFormHwndWithInstallEngine(this.Handle))
                {
                    MessageBox.Show("Setup could not register with its support DLL (Error Code: 201).  " +
                        "This indicates an error in the installation process.  For assistance in resolving this problem please contact Example Networks, LLC by " +
                        "email (support@vendor.example) or by phone (555.010.0100).  The Setup application will now exit...",
                        "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(1);
                }

                if (0 != Engine.InitEngine_InstallDrivers((int)m_eSetupMode))
                {
                    MessageBox.Show("Setup could not register with its support DLL (Error Code: 202).  " +
                        "This indicates an error in the installation process.  For assistance in resolving this problem please contact Example Networks, LLC by " +
                        "email (support@vendor.example) or by phone (555.010.0100).  The Setup application will now exit...",
                        "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(1);
                }
            }
            catch (System.Exception ex)
            {
                Debug.Write(ex.Message.ToString());
                MessageBox.Show(ex.Message.ToString(), "Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }
        #endregion
        #endregion
    }
}
