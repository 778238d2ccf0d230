#region

using CodeVendor.Controls;
using ComponentFactory.Krypton.Toolkit;

#endregion

namespace Sleuth
{
    public class frmSignalStrength : KryptonForm
    {
        private System.ComponentModel.IContainer components;
        private Grouper grouper1;
        private XComponent.SliderBar.MACTrackBar sliderSignalStrength;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMaxYCoord;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAutoScaling;

        public frmSignalStrength(object oSomeHighLevelChartObject)
        {
            double dDBm = 0.0;
            bool bIsAutoScaling = false;

            InitializeComponent();

            sliderSignalStrength.Value = CalvaTro.Helpers.MaximumSignalStrength;

            // We passed the highest parent type chart into the constructor so that we can
            // figure out the correct signal strength level (represented as raw amount) 
            //
            // Manipulate this new control's maxium scaling value, or MaxYCoordinate
            if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetFullSpectrumChart))
            {
                // we have not user a custom amount yet (it is still the default of -1) 
                if (frmMain.m_MainForm.GetFullSpectrumChart.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                // use the supplied value in this chart
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetFullSpectrumChart.MaxYCoordinate);
            }
            else if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetChannelSpectrogram))
            {
                if (frmMain.m_MainForm.GetChannelSpectrogram.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetChannelSpectrogram.MaxYCoordinate);
            }
            else if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetDifferentialSpectrum))
            {
                if (frmMain.m_MainForm.GetDifferentialSpectrum.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetDifferentialSpectrum.MaxYCoordinate);
            }
            else if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetTopographicSpectrum))
            {
                if (frmMain.m_MainForm.GetTopographicSpectrum.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetTopographicSpectrum.MaxYCoordinate);
            }
            else if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetSelectSpectrum))
            {
                if (frmMain.m_MainForm.GetSelectSpectrum.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetSelectSpectrum.MaxYCoordinate);
            }
            else if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetChannelTimecourse))
            {
                if (frmMain.m_MainForm.GetChannelTimecourse.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetChannelTimecourse.MaxYCoordinate);
            }
            else if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetDifferentialChannels))
            {
                if (frmMain.m_MainForm.GetDifferentialChannels.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetDifferentialChannels.MaxYCoordinate);
            }
            else if (oSomeHighLevelChartObject.Equals(frmMain.m_MainForm.GetCollectiveTimecourse))
            {
                if (frmMain.m_MainForm.GetCollectiveTimecourse.MaxYCoordinate == -1)
                    bIsAutoScaling = true;
                else
                    dDBm = CalvaTro.Helpers.SignalStrength_RawToDbm_Sleuth((float)frmMain.m_MainForm.GetCollectiveTimecourse.MaxYCoordinate);
            }
            else
            {
                // we are not supporting any other chart at this time
                return;
            }

            if (!bIsAutoScaling)
            {
                sliderSignalStrength.Value = (int)dDBm; // still needs to be negative
                txtMaxYCoord.Text = sliderSignalStrength.Value.ToString();
                sliderSignalStrength.Enabled = true;
                sliderSignalStrength.BackColor = System.Drawing.Color.Transparent;
                txtMaxYCoord.Enabled = true;
                txtMaxYCoord.BackColor = System.Drawing.SystemColors.Control;
                chkAutoScaling.Checked = false;
                txtMaxYCoord.Enabled = true;
            }
            else
            {
                sliderSignalStrength.Value = sliderSignalStrength.Maximum; // a very high number, e.g -20
                txtMaxYCoord.Text = sliderSignalStrength.Value.ToString();
                sliderSignalStrength.Enabled = false;
                sliderSignalStrength.BackColor = System.Drawing.Color.Transparent;
                txtMaxYCoord.Enabled = true;
                txtMaxYCoord.BackColor = System.Drawing.SystemColors.Control;
                chkAutoScaling.Checked = true;
                txtMaxYCoord.Enabled = false;
            }


        }


        private void sliderSignalStrength_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            frmMain.m_MainForm.GetFullSpectrumChart.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
            frmMain.m_MainForm.GetChannelSpectrogram.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
            frmMain.m_MainForm.GetDifferentialSpectrum.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
            frmMain.m_MainForm.GetTopographicSpectrum.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
            frmMain.m_MainForm.GetSelectSpectrum.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
            frmMain.m_MainForm.GetChannelTimecourse.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
            frmMain.m_MainForm.GetDifferentialChannels.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
            frmMain.m_MainForm.GetCollectiveTimecourse.MaxYCoordinate = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(sliderSignalStrength.Value);
        }

        private void sliderSignalStrength_ValueChanged(object sender, decimal value)
        {
            int iValue = sliderSignalStrength.Value;
            txtMaxYCoord.Text = iValue.ToString();
        }

        private void btnDone_Click(object sender, System.EventArgs e)
        {
            Hide();
            this.Close();
        }

        private void chkAutoScaling_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkAutoScaling.Checked)
            {
                sliderSignalStrength.Enabled = false;
                sliderSignalStrength.ForeColor = System.Drawing.Color.Gray;
                txtMaxYCoord.Enabled = false;
                frmMain.m_MainForm.GetFullSpectrumChart.MaxYCoordinate = -1;
                frmMain.m_MainForm.GetChannelSpectrogram.MaxYCoordinate = -1;
                frmMain.m_MainForm.GetDifferentialSpectrum.MaxYCoordinate = -1;
                frmMain.m_MainForm.GetTopographicSpectrum.MaxYCoordinate = -1;
                frmMain.m_MainForm.GetSelectSpectrum.MaxYCoordinate = -1;
                frmMain.m_MainForm.GetChannelTimecourse.MaxYCoordinate = -1;
                frmMain.m_MainForm.GetDifferentialChannels.MaxYCoordinate = -1;
                frmMain.m_MainForm.GetCollectiveTimecourse.MaxYCoordinate = -1;
            }
            else
            {
                sliderSignalStrength.Enabled = true;
                sliderSignalStrength.ForeColor = System.Drawing.Color.Black;
                txtMaxYCoord.Enabled = true;
                sliderSignalStrength_ValueChanged(null, (decimal)sliderSignalStrength.Value);
                sliderSignalStrength_MouseUp(null, null);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && null != this.components)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.grouper1 = new CodeVendor.Controls.Grouper();
            this.label1 = new System.Windows.Forms.Label();
            this.sliderSignalStrength = new XComponent.SliderBar.MACTrackBar();
            this.btnDone = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMaxYCoord = new System.Windows.Forms.TextBox();
            this.chkAutoScaling = new System.Windows.Forms.CheckBox();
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
            this.grouper1.Controls.Add(this.label1);
            this.grouper1.Controls.Add(this.sliderSignalStrength);
            this.grouper1.Controls.Add(this.btnDone);
            this.grouper1.Controls.Add(this.label7);
            this.grouper1.Controls.Add(this.txtMaxYCoord);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "";
            this.grouper1.Location = new System.Drawing.Point(5, -4);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(20);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouper1.ShadowControl = false;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new System.Drawing.Size(368, 105);
            this.grouper1.TabIndex = 104;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(15, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 103;
            this.label1.Text = "Scale";
            // 
            // sliderSignalStrength
            // 
            this.sliderSignalStrength.BackColor = System.Drawing.Color.Transparent;
            this.sliderSignalStrength.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.sliderSignalStrength.Font = new System.Drawing.Font("Arial", 8.25F);
            this.sliderSignalStrength.ForeColor = System.Drawing.Color.Black;
            this.sliderSignalStrength.IndentHeight = 6;
            this.sliderSignalStrength.Location = new System.Drawing.Point(105, 32);
            this.sliderSignalStrength.Maximum = -20;
            this.sliderSignalStrength.Minimum = -95;
            this.sliderSignalStrength.Name = "sliderSignalStrength";
            this.sliderSignalStrength.Size = new System.Drawing.Size(192, 60);
            this.sliderSignalStrength.TabIndex = 101;
            this.sliderSignalStrength.TextTickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.sliderSignalStrength.TickColor = System.Drawing.Color.Black;
            this.sliderSignalStrength.TickFrequency = 20;
            this.sliderSignalStrength.TickHeight = 4;
            this.sliderSignalStrength.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.sliderSignalStrength.TrackerColor = System.Drawing.Color.DarkGreen;
            this.sliderSignalStrength.TrackerSize = new System.Drawing.Size(10, 30);
            this.sliderSignalStrength.TrackLineColor = System.Drawing.Color.DarkGray;
            this.sliderSignalStrength.TrackLineHeight = 10;
            this.sliderSignalStrength.Value = -20;
            this.sliderSignalStrength.ValueChanged += new XComponent.SliderBar.ValueChangedHandler(this.sliderSignalStrength_ValueChanged);
            this.sliderSignalStrength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sliderSignalStrength_MouseUp);
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(16, 22);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(48, 23);
            this.btnDone.TabIndex = 102;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(15, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Signal Strength";
            // 
            // txtMaxYCoord
            // 
            this.txtMaxYCoord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxYCoord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtMaxYCoord.Location = new System.Drawing.Point(311, 61);
            this.txtMaxYCoord.Name = "txtMaxYCoord";
            this.txtMaxYCoord.ReadOnly = true;
            this.txtMaxYCoord.Size = new System.Drawing.Size(41, 20);
            this.txtMaxYCoord.TabIndex = 28;
            this.txtMaxYCoord.TabStop = false;
            this.txtMaxYCoord.Text = "-20";
            // 
            // chkAutoScaling
            // 
            this.chkAutoScaling.AutoSize = true;
            this.chkAutoScaling.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoScaling.Location = new System.Drawing.Point(136, 109);
            this.chkAutoScaling.Name = "chkAutoScaling";
            this.chkAutoScaling.Size = new System.Drawing.Size(106, 17);
            this.chkAutoScaling.TabIndex = 105;
            this.chkAutoScaling.Text = "Use Auto-scaling";
            this.chkAutoScaling.UseVisualStyleBackColor = false;
            this.chkAutoScaling.CheckedChanged += new System.EventHandler(this.chkAutoScaling_CheckedChanged);
            // 
            // frmSignalStrength
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(379, 138);
            this.ControlBox = false;
            this.Controls.Add(this.chkAutoScaling);
            this.Controls.Add(this.grouper1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSignalStrength";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "    Signal Strength Scale";
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
