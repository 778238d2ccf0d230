using System;
using System.Drawing;
using System.Windows.Forms;
using EagleBRAVATIX;
using EvvaVel;

namespace CalvaTro
{
    /// <summary>
    /// The scanner program's window: it hosts the EagleDBx control, opens it for WifiEagle once
    /// shown, and gives a button for each of the control's jobs. The rates of the engine's last
    /// sweep are listed as they arrive.
    /// </summary>
    public class ScannerForm : Form
    {
        private readonly EagleDBx eagleDBx1;
        private readonly Label lblStatus = new Label();
        private readonly Label lblScans = new Label();
        private readonly Label lblRecording = new Label();
        private readonly ProgressBar progressScan = new ProgressBar();
        private readonly FlowLayoutPanel pnlJobs = new FlowLayoutPanel();
        private readonly ListBox lstChannels = new ListBox();
        private readonly Timer timerDisplay = new Timer();

        /// <summary>
        /// Starts at -1 so the first tick only takes the engine's counter as its baseline; the list
        /// fills on the first change after that.
        /// </summary>
        private int m_iLastSweep = -1;
        private int m_nScansReceived = 0;

        public ScannerForm()
        {
            Text = "WifiEagle Scanner";
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterScreen;

            DataGlobals.GlobalChartingMode = ChartingMode.WifiEagle;

            eagleDBx1 = new EagleDBx();
            eagleDBx1.Location = new Point(12, 12);
            Controls.Add(eagleDBx1);

            // Status, scan count and recording lines sit 22 px apart at y = 12, 34 and 56, with
            // the progress bar below them at 80.
            Label[] albl = { lblStatus, lblScans, lblRecording };
            for (int i = 0; i < albl.Length; i++)
            {
                albl[i].SetBounds(160, 12 + 22 * i, 386, 20);
                Controls.Add(albl[i]);
            }
            lblStatus.Name = "lblStatus";
            lblStatus.Text = "Opening...";
            lblScans.Name = "lblScans";
            progressScan.SetBounds(160, 80, 386, 16);
            Controls.Add(progressScan);

            pnlJobs.SetBounds(12, 106, 536, 66);
            // The jobs stay disabled until the engine reports its init complete; each display tick
            // sets this.
            pnlJobs.Enabled = false;
            Controls.Add(pnlJobs);
            AddButton(pnlJobs, "btnStart", "Start", delegate { eagleDBx1.StartDaq(); });
            AddButton(pnlJobs, "btnStop", "Stop", delegate { eagleDBx1.StopDaq(); });
            AddButton(pnlJobs, "btnStartRecording", "Start Recording", delegate { EagleDBx.btnStartRecording_Click(DataGlobals.MAX_EAGLE24x_CHANNELS); });
            AddButton(pnlJobs, "btnStopRecording", "Stop Recording", delegate { EagleDBx.btnStopRecording_Click(); });
            AddButton(pnlJobs, "btnSaveRecording", "Save Recording...", delegate
            {
                // The label changes only when the save reports success.
                if (EagleDBx.btnSaveRecording_Click()) lblRecording.Text = "Recording of " + EagleDBx.Logger_NumberOfScans() + " scans saved";
            });
            AddButton(pnlJobs, "btnSoftReset", "Soft Reset", delegate { eagleDBx1.SoftReset(); });
            // Close goes on the form, not on the panel, so it works while the jobs are still
            // disabled.
            AddButton(this, "btnClose", "Close", delegate { Close(); }).SetBounds(448, 380, 100, 28);

            lstChannels.Name = "lstChannels";
            lstChannels.SetBounds(12, 180, 536, 192);
            Controls.Add(lstChannels);

            timerDisplay.Interval = 200;
            timerDisplay.Tick += new System.EventHandler(timerDisplay_Tick);
            timerDisplay.Start();

            // Opening waits for Shown, so the form's window exists when the control is handed the
            // form.
            Shown += delegate { eagleDBx1.Open_ThreadSafe(WhichAppIsRunning.WifiEagle, true, this); };
            FormClosing += delegate
            {
                // The display timer stops first so no tick reads the engine while acquisition,
                // logger and control are shut down in turn.
                timerDisplay.Stop();
                eagleDBx1.StopDaq();
                eagleDBx1.Logger_FormClosed();
                eagleDBx1.Close();
            };
        }

        private static Button AddButton(Control parent, string strName, string strText, System.EventHandler onClick)
        {
            Button btn = new Button();
            btn.Name = strName;
            btn.Text = strText;
            btn.Size = new Size(124, 28);
            btn.Click += onClick;
            parent.Controls.Add(btn);
            return btn;
        }

        /// <summary>Shows the engine state, its scanning progress and each newly completed sweep.</summary>
        private void timerDisplay_Tick(object sender, EventArgs e)
        {
            // Until init completes the status keeps whatever the constructor or the init callback
            // last wrote.
            if (Globals.IsAirhornInitCompleted)
            {
                lblStatus.Text = (Globals.PauseAnalyzerScanning ? "Stopped" : "Scanning") +
                    (ScannerControl.UserWishesToUseDemoMode ? " (simulation mode)" : "");
            }
            pnlJobs.Enabled = Globals.IsAirhornInitCompleted;

            if (MyTimer.IsNewIMMIProgressBarAvailable == 1)
            {
                // The flag is cleared on read, so each new progress value is applied once.
                MyTimer.IsNewIMMIProgressBarAvailable = 0;
                // ProgressBar.Value throws above its Maximum of 100, so larger percentages are
                // clamped.
                progressScan.Value = Math.Min(100, IfxEagleEngine.GetProgressPercent());
            }

            int iSweep = IfxEagleEngine.GetTransmitCounter();
            // Any change of the counter counts as one sweep: several sweeps finished between two
            // 200 ms ticks show as one.
            if (m_iLastSweep >= 0 && iSweep != m_iLastSweep)
            {
                m_nScansReceived++;
                lblScans.Text = "Scans received: " + m_nScansReceived;
                lstChannels.BeginUpdate();
                lstChannels.Items.Clear();
                for (int i = 0; i < IfxEagleEngine.GetBlastChannelCount(); i++)
                {
                    lstChannels.Items.Add("Channel " + (i + 1) + ":  " + IfxEagleEngine.GetChannelBlastData(i).ToString("N0") + " bytes/s");
                }
                lstChannels.EndUpdate();
            }
            m_iLastSweep = iSweep;

            if (LogWriter_Eagle.Instance.IsRecording())
            {
                lblRecording.Text = "Recording: " + EagleDBx.Logger_NumberOfScans() + " scans";
            }
        }

        /// <summary>Ends the program (the control asks for this when it cannot go on).</summary>
        public void Callback_ExitApp()
        {
            // Queued on the form's thread rather than closing inside the caller.
            BeginInvoke(new MethodInvoker(Close));
        }

        /// <summary>The outcome of the start-up security check (a SecurityStatus).</summary>
        public void Callback_InitializationStatus(int iStatus)
        {
            // Only ExitApplication ends the program; every other status just shows that init is
            // under way.
            if (iStatus == (int)SecurityStatus.ExitApplication)
            {
                lblStatus.Text = "Exiting";
                Callback_ExitApp();
                return;
            }
            lblStatus.Text = "Initializing...";
        }
    }
}
