/*
 * Runs an online check for a newer release of the application and shows the result in a small
 * dialog. The constructor stores the app name and installed version. Load shows a wait message and
 * starts a timer, and its single tick does the version query and comparison. The tick then fills
 * the text box and the version labels, and shows the download link if the installer exists.
 * Clicking the link closes the dialog and opens the installer URL in a browser; the button only
 * closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DorriLix;

namespace CalvaTro
{
    public class frmCheckForNewVersion : KryptonForm
    {
        private string m_strAppName;
        /// <summary>
        /// Outcome of the online query, set and read only inside the timer tick.
        /// </summary>
        private bool m_bResult;
        /// <summary>
        /// Stays null until the tick's query fills it through a ref argument; it is read only when
        /// that query succeeded.
        /// </summary>
        private Version m_oLatestVersion;
        /// <summary>
        /// Installed version passed in by the caller; it is compared against the latest version and
        /// shown in its label.
        /// </summary>
        private Version m_oCurrentVersion;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Timer timerCheckProductVersion;
        private System.Windows.Forms.LinkLabel linklblFileUrl;
        private System.Windows.Forms.Button btnFinished;
        private DorriLix.CustomPanel customPanel1;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel lblInstalledVersion;
        private KryptonLabel lblLatestVersion;

        public frmCheckForNewVersion(string strAppName, Version curVersion)
        {
            this.m_strAppName = strAppName;
            this.m_oLatestVersion = null;
            this.m_oCurrentVersion = curVersion;
            InitializeComponent();
            this.Text = strAppName + " Updates";
            // Hidden until the tick has a result, so the button only appears once there is
            // something to finish.
            this.btnFinished.Visible = false;
        }

        private void frmCheckForNewVersion_Load(object sender, EventArgs e)
        {
            this.textBox1.Text = this.m_strAppName + " is checking to see if a more recent version of the application is available for online download...";
            this.textBox1.Text += System.Environment.NewLine + System.Environment.NewLine;
            this.textBox1.Text += "Please wait...";
            // Forces a repaint now so the wait text is visible before the timer starts.
            this.textBox1.Refresh();

            // Interval is in milliseconds, so the wait message stays up for about four seconds
            // before the query runs.
            this.timerCheckProductVersion.Interval = 4000;
            this.timerCheckProductVersion.Enabled = true;
        }

        private void timerCheckProductVersion_Tick(object sender, EventArgs e)
        {
            // Disabled first so the check runs once instead of repeating every four seconds.
            this.timerCheckProductVersion.Enabled = false;

            // The field is passed by ref so the helper can store the version it read; on failure
            // only the result flag is used.
            this.m_bResult = Online.GetLatestProductVersionFromWebsite(Online.DefaultUrlXmlVersionFile, ref m_oLatestVersion);
            if (this.m_bResult == false)
            {
                this.btnFinished.Text = "Cancel";
                this.btnFinished.Visible = true;
                this.textBox1.Text = "ATTENTION:" + System.Environment.NewLine;
                this.textBox1.Text += "We're sorry -- the application could not connect to the online server in order to check for updates.  ";
                this.textBox1.Text += "Please verify your Internet connection and check that your firewall settings will allow this application to access the Internet.";
                this.textBox1.Refresh();
                // Returning here leaves both version labels at their designer default of "0.0.0".
                return;
            }
            else
            {
                this.btnFinished.Text = "Cancel";
                this.btnFinished.Visible = true;
                this.lblInstalledVersion.Text = m_oCurrentVersion.ToString();
                this.lblLatestVersion.Text = m_oLatestVersion.ToString();

                // Version.CompareTo compares component by component, so installed 1.9.0 against
                // latest 1.10.0 gives a negative result and takes the update path. Equal or newer
                // installed versions fall through to the no-updates message.
                if (m_oCurrentVersion.CompareTo(this.m_oLatestVersion) < 0)
                {
                    string fileUrl = Online.DefaultUrlInstallationFile;
                    // The link is offered only when the installer URL is reported to exist;
                    // otherwise the message names the missing URL instead.
                    if (Online.DoesFileUrlExist(fileUrl) == true)
                    {
                        this.linklblFileUrl.Visible = true;
                        this.linklblFileUrl.Text = "Link to latest version of " + m_strAppName + " ...";

                        // Resets the text colour to white before writing this message.
                        this.textBox1.ForeColor = System.Drawing.Color.White;
                        this.textBox1.Text = "A new version of " + m_strAppName + " is available. If you would like to download it then click on the link below." ;
                        this.textBox1.Text += System.Environment.NewLine;
                        this.textBox1.Text += System.Environment.NewLine;
                        this.textBox1.Text += "When the download has completed, exit " ;
                        this.textBox1.Text += m_strAppName + ", run the new installation program that was copied to your machine and relaunch " + m_strAppName + ".";
                        this.textBox1.Refresh();
                    }
                    else
                    {
                        this.textBox1.Text = "ATTENTION:" + Environment.NewLine;
                        this.textBox1.Text += "We're sorry -- the request could not be completed.  The file" + Environment.NewLine;
                        this.textBox1.Text += fileUrl + Environment.NewLine;
                        this.textBox1.Text += "does not exist. Please contact the authors at www.vendor-site.example to fix this problem." + Environment.NewLine;
                        this.textBox1.Refresh();
                    }
                }
                else
                {
                    this.textBox1.ForeColor = System.Drawing.Color.White;
                    this.textBox1.Text = "There are no updates available.  The installed version of " + m_strAppName + " is the most current.";
                    this.textBox1.Refresh();
                }
            }
        }

        private void linklblFileUrl_Click(object sender, EventArgs e)
        {
            // The URL is read before Close so it is still available once the dialog is gone.
            string myUrl = Online.DefaultUrlInstallationFile;
            // The dialog closes before the browser starts, so a failure message is shown after the
            // dialog has already gone.
            this.Close();

            try
            {
                // UseShellExecute lets the shell locate the browser executable by name, and the
                // URL is passed as its command-line argument. Any failure to start it is caught
                // and reported in a message box.
                System.Diagnostics.ProcessStartInfo sinfo = new System.Diagnostics.ProcessStartInfo("IExplore.exe");
                sinfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                sinfo.UseShellExecute = true;
                sinfo.Arguments = myUrl;
                System.Diagnostics.Process.Start(sinfo); 
            }
            catch (System.Exception ex)
            {
                string errMsg = ex.Message.ToString() + "...\n\n";
                errMsg += "No application is associated with the specified file for this operation (" + myUrl + ").";
                KryptonMessageBox.Show(errMsg, "ERROR :: Internet Browser", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void btnFinished_Click(object sender, EventArgs e)
        {
            // Hides the dialog before closing it, so it disappears from view at once.
            this.Hide();
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed container is disposed, and only when disposing is true; a null
            // container is skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckForNewVersion));
            this.customPanel1 = new DorriLix.CustomPanel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.timerCheckProductVersion = new System.Windows.Forms.Timer(this.components);
            this.linklblFileUrl = new System.Windows.Forms.LinkLabel();
            this.btnFinished = new System.Windows.Forms.Button();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblInstalledVersion = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblLatestVersion = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // customPanel1
            // 
            this.customPanel1.BackColor = System.Drawing.Color.DarkGray;
            this.customPanel1.Controls.Add(this.textBox1);
            this.customPanel1.Curvature = 20;
            this.customPanel1.Location = new System.Drawing.Point(11, 17);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.customPanel1.Size = new System.Drawing.Size(471, 123);
            this.customPanel1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.DarkGray;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(10, 10);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(451, 103);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Please wait -- checking whether a newer version is available...";
            // 
            // timerCheckProductVersion
            // 
            this.timerCheckProductVersion.Tick += new System.EventHandler(this.timerCheckProductVersion_Tick);
            // 
            // linklblFileUrl
            // 
            this.linklblFileUrl.AutoSize = true;
            this.linklblFileUrl.BackColor = System.Drawing.Color.Transparent;
            this.linklblFileUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklblFileUrl.ForeColor = System.Drawing.Color.Black;
            this.linklblFileUrl.LinkColor = System.Drawing.Color.White;
            this.linklblFileUrl.Location = new System.Drawing.Point(21, 158);
            this.linklblFileUrl.Name = "linklblFileUrl";
            this.linklblFileUrl.Size = new System.Drawing.Size(198, 15);
            this.linklblFileUrl.TabIndex = 3;
            this.linklblFileUrl.TabStop = true;
            this.linklblFileUrl.Text = "Link to newer version of application";
            this.linklblFileUrl.Visible = false;
            this.linklblFileUrl.Click += new System.EventHandler(this.linklblFileUrl_Click);
            // 
            // btnFinished
            // 
            this.btnFinished.Location = new System.Drawing.Point(384, 191);
            this.btnFinished.Name = "btnFinished";
            this.btnFinished.Size = new System.Drawing.Size(75, 23);
            this.btnFinished.TabIndex = 4;
            this.btnFinished.Text = "Finished";
            this.btnFinished.UseVisualStyleBackColor = true;
            this.btnFinished.Click += new System.EventHandler(this.btnFinished_Click);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(19, 191);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(95, 19);
            this.kryptonLabel1.StateNormal.ShortText.Color1 = System.Drawing.Color.White;
            this.kryptonLabel1.TabIndex = 5;
            this.kryptonLabel1.Values.Text = "Installed Version:";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(19, 216);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(83, 19);
            this.kryptonLabel2.StateNormal.ShortText.Color1 = System.Drawing.Color.White;
            this.kryptonLabel2.TabIndex = 6;
            this.kryptonLabel2.Values.Text = "Latest Version:";
            // 
            // lblInstalledVersion
            // 
            this.lblInstalledVersion.Location = new System.Drawing.Point(130, 191);
            this.lblInstalledVersion.Name = "lblInstalledVersion";
            this.lblInstalledVersion.Size = new System.Drawing.Size(33, 19);
            this.lblInstalledVersion.StateNormal.ShortText.Color1 = System.Drawing.Color.White;
            this.lblInstalledVersion.TabIndex = 7;
            this.lblInstalledVersion.Values.Text = "0.0.0";
            // 
            // lblLatestVersion
            // 
            this.lblLatestVersion.Location = new System.Drawing.Point(130, 216);
            this.lblLatestVersion.Name = "lblLatestVersion";
            this.lblLatestVersion.Size = new System.Drawing.Size(33, 19);
            this.lblLatestVersion.StateNormal.ShortText.Color1 = System.Drawing.Color.White;
            this.lblLatestVersion.TabIndex = 8;
            this.lblLatestVersion.Values.Text = "0.0.0";
            // 
            // frmCheckForNewVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(495, 253);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.lblLatestVersion);
            this.Controls.Add(this.lblInstalledVersion);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.btnFinished);
            this.Controls.Add(this.linklblFileUrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCheckForNewVersion";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Black;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update -- Check For Latest Version";
            this.Load += new System.EventHandler(this.frmCheckForNewVersion_Load);
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
