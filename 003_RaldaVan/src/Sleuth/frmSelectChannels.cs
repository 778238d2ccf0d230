/*
 * Shows a small always-on-top tool window of fourteen channel checkboxes that mirror and edit the
 * shared DataGlobals.CheckedChannels flags, with indexes 0 to 13 standing for channels 1 to 14.
 * The constructor loads the boxes from the array, and every box change writes its flag straight
 * back, so the array stays current without a save step. The registered instance is kept in a
 * static field, which is cleared whenever the form closes. A one-second timer watches the main
 * form and closes this window once the spectrum selector is hidden, the main form is minimized, or
 * another mode page is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CodeVendor.Controls;
using ComponentFactory.Krypton.Toolkit;
using CalvaTro;

namespace Sleuth
{
    public class frmSelectChannels : KryptonForm
    {
        #region Constructor

        /// <summary>
        /// Holds the most recently constructed instance. The constructor sets it, and both the
        /// timer's close path and FormClosing reset it to null, so null means no instance is
        /// registered.
        /// </summary>
        private static frmSelectChannels m_ThisForm;

      
        /// <summary>
        /// Exposes the registered instance; the public setter lets outside code replace or clear it
        /// directly.
        /// </summary>
        public static frmSelectChannels FormSelectChannels
        {
            get { return m_ThisForm; }
            set { m_ThisForm = value; }
        }
      
        /// <summary>
        /// DataGlobals.CheckedChannels must hold at least fourteen entries, or the copy below
        /// throws an index error.
        /// </summary>
        public frmSelectChannels()
        {
            InitializeComponent();

            m_ThisForm = this;

            // This runs after InitializeComponent has wired the CheckedChanged handlers, so a box
            // that changes from unchecked raises its handler. That handler writes the same value
            // back into the array, so the array ends unchanged.
            chkChannel1.Checked = DataGlobals.CheckedChannels[0];
            chkChannel2.Checked = DataGlobals.CheckedChannels[1];
            chkChannel3.Checked = DataGlobals.CheckedChannels[2];
            chkChannel4.Checked = DataGlobals.CheckedChannels[3];
            chkChannel5.Checked = DataGlobals.CheckedChannels[4];
            chkChannel6.Checked = DataGlobals.CheckedChannels[5];
            chkChannel7.Checked = DataGlobals.CheckedChannels[6];
            chkChannel8.Checked = DataGlobals.CheckedChannels[7];
            chkChannel9.Checked = DataGlobals.CheckedChannels[8];
            chkChannel10.Checked = DataGlobals.CheckedChannels[9];
            chkChannel11.Checked = DataGlobals.CheckedChannels[10];
            chkChannel12.Checked = DataGlobals.CheckedChannels[11];
            chkChannel13.Checked = DataGlobals.CheckedChannels[12];
            chkChannel14.Checked = DataGlobals.CheckedChannels[13];
        }

        #endregion

        #region Timer

        /// <summary>
        /// Polls once a second, since the interval is 1000 ms. The three checks are independent, so
        /// each one that holds clears the registration and closes the form.
        /// </summary>
        private void timerIsVisible_Tick(object sender, EventArgs e)
        {
            // Reads the spectrum selector through the main form's static reference.
            if (frmMain.m_MainForm.GetSelectSpectrum.Visible == false)
            {
                // The static is cleared before Close, so the property reports no instance while
                // the closing events run.
                m_ThisForm = null;
                Hide();
                Close();
            }

            if (frmMain.m_MainForm.WindowState == FormWindowState.Minimized)
            {
                m_ThisForm = null;
                Hide();
                Close();
            }

            if (frmMain.WhichModeSelectedPage != frmMain.AnalyzerPage)
            {
                m_ThisForm = null;
                Hide();
                Close();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Also covers closes made through the window's own close button, which do not pass through
        /// the timer.
        /// </summary>
        private void frmSelectChannels_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormSelectChannels = null;
        }

        #endregion

        #region Channel Checkboxes

        /// <summary>
        /// Acts as a bulk toggle: checking it clears all fourteen boxes and unchecking it sets them
        /// all. For example, with channels 2 and 5 on, checking it leaves CheckedChannels[0..13]
        /// all false. Unchecking it afterwards makes all fourteen true, not the earlier 2 and 5.
        /// </summary>
        private void chkUncheckAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUncheckAll.Checked)
            {
                chkChannel1.Checked = false;
                chkChannel2.Checked = false;
                chkChannel3.Checked = false;
                chkChannel4.Checked = false;
                chkChannel5.Checked = false;
                chkChannel6.Checked = false;
                chkChannel7.Checked = false;
                chkChannel8.Checked = false;
                chkChannel9.Checked = false;
                chkChannel10.Checked = false;
                chkChannel11.Checked = false;
                chkChannel12.Checked = false;
                chkChannel13.Checked = false;
                chkChannel14.Checked = false;
            }
            else
            {
                chkChannel1.Checked = true;
                chkChannel2.Checked = true;
                chkChannel3.Checked = true;
                chkChannel4.Checked = true;
                chkChannel5.Checked = true;
                chkChannel6.Checked = true;
                chkChannel7.Checked = true;
                chkChannel8.Checked = true;
                chkChannel9.Checked = true;
                chkChannel10.Checked = true;
                chkChannel11.Checked = true;
                chkChannel12.Checked = true;
                chkChannel13.Checked = true;
                chkChannel14.Checked = true;
            }

            // Each assignment above already fired that box's handler when its value changed. This
            // pass copies all fourteen states again, so the array matches the boxes afterwards.
            DataGlobals.CheckedChannels[0] = chkChannel1.Checked;
            DataGlobals.CheckedChannels[1] = chkChannel2.Checked;
            DataGlobals.CheckedChannels[2] = chkChannel3.Checked;
            DataGlobals.CheckedChannels[3] = chkChannel4.Checked;
            DataGlobals.CheckedChannels[4] = chkChannel5.Checked;
            DataGlobals.CheckedChannels[5] = chkChannel6.Checked;
            DataGlobals.CheckedChannels[6] = chkChannel7.Checked;
            DataGlobals.CheckedChannels[7] = chkChannel8.Checked;
            DataGlobals.CheckedChannels[8] = chkChannel9.Checked;
            DataGlobals.CheckedChannels[9] = chkChannel10.Checked;
            DataGlobals.CheckedChannels[10] = chkChannel11.Checked;
            DataGlobals.CheckedChannels[11] = chkChannel12.Checked;
            DataGlobals.CheckedChannels[12] = chkChannel13.Checked;
            DataGlobals.CheckedChannels[13] = chkChannel14.Checked;
        }

        /// <summary>
        /// Each per-channel handler maps box N to array index N-1, so Channel 1 uses index 0 and
        /// Channel 14 uses index 13.
        /// </summary>
        private void chkChannel1_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[0] = chkChannel1.Checked;
        }

        private void chkChannel2_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[1] = chkChannel2.Checked;
        }

        private void chkChannel3_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[2] = chkChannel3.Checked;
        }

        private void chkChannel4_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[3] = chkChannel4.Checked;
        }

        private void chkChannel5_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[4] = chkChannel5.Checked;
        }

        private void chkChannel6_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[5] = chkChannel6.Checked;
        }

        private void chkChannel7_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[6] = chkChannel7.Checked;
        }

        private void chkChannel8_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[7] = chkChannel8.Checked;
        }

        private void chkChannel9_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[8] = chkChannel9.Checked;
        }

        private void chkChannel10_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[9] = chkChannel10.Checked;
        }

        private void chkChannel11_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[10] = chkChannel11.Checked;
        }

        private void chkChannel12_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[11] = chkChannel12.Checked;
        }

        private void chkChannel13_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[12] = chkChannel13.Checked;
        }

        private void chkChannel14_CheckedChanged(object sender, EventArgs e)
        {
            DataGlobals.CheckedChannels[13] = chkChannel14.Checked;
        }

        #endregion

        #region Windows Code Stuff

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it also releases timerIsVisible.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer passes this container to the timer so that the timer is disposed along with
        /// the form.
        /// </summary>
        private IContainer components;
        private Grouper grouper1;
        private CheckBox chkChannel11;
        private CheckBox chkChannel10;
        private CheckBox chkChannel9;
        private CheckBox chkChannel8;
        private CheckBox chkChannel7;
        private CheckBox chkChannel6;
        private CheckBox chkChannel5;
        private CheckBox chkChannel4;
        private CheckBox chkChannel3;
        private CheckBox chkChannel2;
        private CheckBox chkChannel1;
        /// <summary>
        /// Sits on the form itself rather than inside grouper1; its CheckedChanged event drives the
        /// bulk toggle.
        /// </summary>
        private CheckBox chkUncheckAll;
        /// <summary>
        /// Enabled at construction with a 1000 ms interval, and drives timerIsVisible_Tick.
        /// </summary>
        private Timer timerIsVisible;
        private CheckBox chkChannel14;
        private CheckBox chkChannel13;
        private CheckBox chkChannel12;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectChannels));
            this.grouper1 = new CodeVendor.Controls.Grouper();
            this.chkChannel14 = new System.Windows.Forms.CheckBox();
            this.chkChannel13 = new System.Windows.Forms.CheckBox();
            this.chkChannel12 = new System.Windows.Forms.CheckBox();
            this.chkChannel11 = new System.Windows.Forms.CheckBox();
            this.chkChannel10 = new System.Windows.Forms.CheckBox();
            this.chkChannel9 = new System.Windows.Forms.CheckBox();
            this.chkChannel8 = new System.Windows.Forms.CheckBox();
            this.chkChannel7 = new System.Windows.Forms.CheckBox();
            this.chkChannel6 = new System.Windows.Forms.CheckBox();
            this.chkChannel5 = new System.Windows.Forms.CheckBox();
            this.chkChannel4 = new System.Windows.Forms.CheckBox();
            this.chkChannel3 = new System.Windows.Forms.CheckBox();
            this.chkChannel2 = new System.Windows.Forms.CheckBox();
            this.chkChannel1 = new System.Windows.Forms.CheckBox();
            this.chkUncheckAll = new System.Windows.Forms.CheckBox();
            this.timerIsVisible = new System.Windows.Forms.Timer(this.components);
            this.grouper1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouper1
            // 
            this.grouper1.BackgroundColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.DarkGray;
            this.grouper1.BackgroundGradientMode = CodeVendor.Controls.Grouper.GroupBoxGradientMode.ForwardDiagonal;
            this.grouper1.BorderColor = System.Drawing.Color.Transparent;
            this.grouper1.BorderThickness = 1F;
            this.grouper1.Controls.Add(this.chkChannel14);
            this.grouper1.Controls.Add(this.chkChannel13);
            this.grouper1.Controls.Add(this.chkChannel12);
            this.grouper1.Controls.Add(this.chkChannel11);
            this.grouper1.Controls.Add(this.chkChannel10);
            this.grouper1.Controls.Add(this.chkChannel9);
            this.grouper1.Controls.Add(this.chkChannel8);
            this.grouper1.Controls.Add(this.chkChannel7);
            this.grouper1.Controls.Add(this.chkChannel6);
            this.grouper1.Controls.Add(this.chkChannel5);
            this.grouper1.Controls.Add(this.chkChannel4);
            this.grouper1.Controls.Add(this.chkChannel3);
            this.grouper1.Controls.Add(this.chkChannel2);
            this.grouper1.Controls.Add(this.chkChannel1);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "";
            this.grouper1.Location = new System.Drawing.Point(12, 12);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(20);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper1.ShadowControl = false;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new System.Drawing.Size(242, 200);
            this.grouper1.TabIndex = 0;
            // 
            // chkChannel14
            // 
            this.chkChannel14.AutoSize = true;
            this.chkChannel14.Location = new System.Drawing.Point(133, 162);
            this.chkChannel14.Name = "chkChannel14";
            this.chkChannel14.Size = new System.Drawing.Size(80, 17);
            this.chkChannel14.TabIndex = 13;
            this.chkChannel14.Text = "Channel 14";
            this.chkChannel14.UseVisualStyleBackColor = true;
            this.chkChannel14.CheckedChanged += new System.EventHandler(this.chkChannel14_CheckedChanged);
            // 
            // chkChannel13
            // 
            this.chkChannel13.AutoSize = true;
            this.chkChannel13.Location = new System.Drawing.Point(133, 139);
            this.chkChannel13.Name = "chkChannel13";
            this.chkChannel13.Size = new System.Drawing.Size(80, 17);
            this.chkChannel13.TabIndex = 12;
            this.chkChannel13.Text = "Channel 13";
            this.chkChannel13.UseVisualStyleBackColor = true;
            this.chkChannel13.CheckedChanged += new System.EventHandler(this.chkChannel13_CheckedChanged);
            // 
            // chkChannel12
            // 
            this.chkChannel12.AutoSize = true;
            this.chkChannel12.Location = new System.Drawing.Point(133, 116);
            this.chkChannel12.Name = "chkChannel12";
            this.chkChannel12.Size = new System.Drawing.Size(80, 17);
            this.chkChannel12.TabIndex = 11;
            this.chkChannel12.Text = "Channel 12";
            this.chkChannel12.UseVisualStyleBackColor = true;
            this.chkChannel12.CheckedChanged += new System.EventHandler(this.chkChannel12_CheckedChanged);
            // 
            // chkChannel11
            // 
            this.chkChannel11.AutoSize = true;
            this.chkChannel11.Location = new System.Drawing.Point(133, 93);
            this.chkChannel11.Name = "chkChannel11";
            this.chkChannel11.Size = new System.Drawing.Size(80, 17);
            this.chkChannel11.TabIndex = 10;
            this.chkChannel11.Text = "Channel 11";
            this.chkChannel11.UseVisualStyleBackColor = true;
            this.chkChannel11.CheckedChanged += new System.EventHandler(this.chkChannel11_CheckedChanged);
            // 
            // chkChannel10
            // 
            this.chkChannel10.AutoSize = true;
            this.chkChannel10.Location = new System.Drawing.Point(133, 70);
            this.chkChannel10.Name = "chkChannel10";
            this.chkChannel10.Size = new System.Drawing.Size(80, 17);
            this.chkChannel10.TabIndex = 9;
            this.chkChannel10.Text = "Channel 10";
            this.chkChannel10.UseVisualStyleBackColor = true;
            this.chkChannel10.CheckedChanged += new System.EventHandler(this.chkChannel10_CheckedChanged);
            // 
            // chkChannel9
            // 
            this.chkChannel9.AutoSize = true;
            this.chkChannel9.Location = new System.Drawing.Point(133, 47);
            this.chkChannel9.Name = "chkChannel9";
            this.chkChannel9.Size = new System.Drawing.Size(74, 17);
            this.chkChannel9.TabIndex = 8;
            this.chkChannel9.Text = "Channel 9";
            this.chkChannel9.UseVisualStyleBackColor = true;
            this.chkChannel9.CheckedChanged += new System.EventHandler(this.chkChannel9_CheckedChanged);
            // 
            // chkChannel8
            // 
            this.chkChannel8.AutoSize = true;
            this.chkChannel8.Location = new System.Drawing.Point(133, 24);
            this.chkChannel8.Name = "chkChannel8";
            this.chkChannel8.Size = new System.Drawing.Size(74, 17);
            this.chkChannel8.TabIndex = 7;
            this.chkChannel8.Text = "Channel 8";
            this.chkChannel8.UseVisualStyleBackColor = true;
            this.chkChannel8.CheckedChanged += new System.EventHandler(this.chkChannel8_CheckedChanged);
            // 
            // chkChannel7
            // 
            this.chkChannel7.AutoSize = true;
            this.chkChannel7.Location = new System.Drawing.Point(23, 162);
            this.chkChannel7.Name = "chkChannel7";
            this.chkChannel7.Size = new System.Drawing.Size(74, 17);
            this.chkChannel7.TabIndex = 6;
            this.chkChannel7.Text = "Channel 7";
            this.chkChannel7.UseVisualStyleBackColor = true;
            this.chkChannel7.CheckedChanged += new System.EventHandler(this.chkChannel7_CheckedChanged);
            // 
            // chkChannel6
            // 
            this.chkChannel6.AutoSize = true;
            this.chkChannel6.Location = new System.Drawing.Point(24, 139);
            this.chkChannel6.Name = "chkChannel6";
            this.chkChannel6.Size = new System.Drawing.Size(74, 17);
            this.chkChannel6.TabIndex = 5;
            this.chkChannel6.Text = "Channel 6";
            this.chkChannel6.UseVisualStyleBackColor = true;
            this.chkChannel6.CheckedChanged += new System.EventHandler(this.chkChannel6_CheckedChanged);
            // 
            // chkChannel5
            // 
            this.chkChannel5.AutoSize = true;
            this.chkChannel5.Location = new System.Drawing.Point(24, 116);
            this.chkChannel5.Name = "chkChannel5";
            this.chkChannel5.Size = new System.Drawing.Size(74, 17);
            this.chkChannel5.TabIndex = 4;
            this.chkChannel5.Text = "Channel 5";
            this.chkChannel5.UseVisualStyleBackColor = true;
            this.chkChannel5.CheckedChanged += new System.EventHandler(this.chkChannel5_CheckedChanged);
            // 
            // chkChannel4
            // 
            this.chkChannel4.AutoSize = true;
            this.chkChannel4.Location = new System.Drawing.Point(24, 93);
            this.chkChannel4.Name = "chkChannel4";
            this.chkChannel4.Size = new System.Drawing.Size(74, 17);
            this.chkChannel4.TabIndex = 3;
            this.chkChannel4.Text = "Channel 4";
            this.chkChannel4.UseVisualStyleBackColor = true;
            this.chkChannel4.CheckedChanged += new System.EventHandler(this.chkChannel4_CheckedChanged);
            // 
            // chkChannel3
            // 
            this.chkChannel3.AutoSize = true;
            this.chkChannel3.Location = new System.Drawing.Point(24, 70);
            this.chkChannel3.Name = "chkChannel3";
            this.chkChannel3.Size = new System.Drawing.Size(74, 17);
            this.chkChannel3.TabIndex = 2;
            this.chkChannel3.Text = "Channel 3";
            this.chkChannel3.UseVisualStyleBackColor = true;
            this.chkChannel3.CheckedChanged += new System.EventHandler(this.chkChannel3_CheckedChanged);
            // 
            // chkChannel2
            // 
            this.chkChannel2.AutoSize = true;
            this.chkChannel2.Location = new System.Drawing.Point(24, 47);
            this.chkChannel2.Name = "chkChannel2";
            this.chkChannel2.Size = new System.Drawing.Size(74, 17);
            this.chkChannel2.TabIndex = 1;
            this.chkChannel2.Text = "Channel 2";
            this.chkChannel2.UseVisualStyleBackColor = true;
            this.chkChannel2.CheckedChanged += new System.EventHandler(this.chkChannel2_CheckedChanged);
            // 
            // chkChannel1
            // 
            this.chkChannel1.AutoSize = true;
            this.chkChannel1.Location = new System.Drawing.Point(24, 24);
            this.chkChannel1.Name = "chkChannel1";
            this.chkChannel1.Size = new System.Drawing.Size(74, 17);
            this.chkChannel1.TabIndex = 0;
            this.chkChannel1.Text = "Channel 1";
            this.chkChannel1.UseVisualStyleBackColor = true;
            this.chkChannel1.CheckedChanged += new System.EventHandler(this.chkChannel1_CheckedChanged);
            // 
            // chkUncheckAll
            // 
            this.chkUncheckAll.AutoSize = true;
            this.chkUncheckAll.BackColor = System.Drawing.Color.Transparent;
            this.chkUncheckAll.Location = new System.Drawing.Point(92, 222);
            this.chkUncheckAll.Name = "chkUncheckAll";
            this.chkUncheckAll.Size = new System.Drawing.Size(84, 17);
            this.chkUncheckAll.TabIndex = 1;
            this.chkUncheckAll.Text = "Uncheck All";
            this.chkUncheckAll.UseVisualStyleBackColor = false;
            this.chkUncheckAll.CheckedChanged += new System.EventHandler(this.chkUncheckAll_CheckedChanged);
            // 
            // timerIsVisible
            // 
            this.timerIsVisible.Enabled = true;
            this.timerIsVisible.Interval = 1000;
            this.timerIsVisible.Tick += new System.EventHandler(this.timerIsVisible_Tick);
            // 
            // frmSelectChannels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(268, 262);
            this.Controls.Add(this.chkUncheckAll);
            this.Controls.Add(this.grouper1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectChannels";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Selectable Spectrum Trace View";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectChannels_FormClosing);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
