using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalvaTro;
using CalvaTro.Charts;
using ComponentFactory.Krypton.Toolkit;
using GridBRAVATIX;
using RaldaVan;

namespace Sleuth
{
    /// <summary>
    /// The analyzer's main window. The Analyzer page holds one tab per chart, the Best Channel
    /// page the best-channel grid; the menus open the Sleuth dialogs. Every scan in
    /// DataGlobals.RawSignalStrengths (raw Sleuth RSSI, PointsPerScan bins) is spread over the
    /// charts by timerScan; the charts that only plot test data run their own test timers.
    /// </summary>
    public class frmMain : KryptonForm
    {
        /// <summary>
        /// Set by the constructor; the static members below read it, so a form must exist before
        /// they are used.
        /// </summary>
        public static frmMain m_MainForm;

        /// <summary>
        /// Every chart image goes to DataFiles under the startup folder, one fixed name per chart.
        /// </summary>
        public static string PngFilenameBestChannelHeatmap = PngFilename_I("BestChannelHeatmap");
        public static string PngFilenameFullSpectrum = PngFilename_I("FullSpectrum");
        public static string PngFilenameHeatmap = PngFilename_I("Heatmap");
        public static string PngFilenameChannelSpectrogram = PngFilename_I("ChannelSpectrogram");
        public static string PngFilenameDifferentialSpectrum = PngFilename_I("DifferentialSpectrum");
        public static string PngFilenameTopographicSpectrum = PngFilename_I("TopographicSpectrum");
        public static string PngFilenameTopographicChannels = PngFilename_I("TopographicChannels");
        public static string PngFilenameChannelPieChart = PngFilename_I("ChannelPieChart");
        public static string PngFilenameDifferentialChannels = PngFilename_I("DifferentialChannels");
        public static string PngFilenameRssTimecourse = PngFilename_I("RssTimecourse");
        public static string PngFilenameChannelTimecourse = PngFilename_I("ChannelTimecourse");
        public static string PngFilenameSelectSpectrum = PngFilename_I("SelectSpectrum");

        private Sleuth_Template chartFullSpectrum = new Sleuth_Template();
        private Sleuth_Template chartSelectSpectrum = new Sleuth_Template();
        private Sleuth_Template chartDifferentialSpectrum = new Sleuth_Template();
        private Sleuth_TopographicSpectrum2 chartTopographicSpectrum = new Sleuth_TopographicSpectrum2();
        private Sleuth_TopographicChannels2 chartTopographicChannels = new Sleuth_TopographicChannels2();
        private BandSpectrogram chartChannelSpectrogram = new BandSpectrogram();
        private BasicChannelTimecourse chartChannelTimecourse = new BasicChannelTimecourse();
        private BasicChannelTimecourse chartCollectiveTimecourse = new BasicChannelTimecourse();
        private BandsHeatmap chartBestChannelHeatmap = new BandsHeatmap();
        private BasicHeatmap chartHeatmap = new BasicHeatmap();
        private BasicStackedBars chartDifferentialChannels = new BasicStackedBars();
        private BasicPieChart chartChannelPieChart = new BasicPieChart();

        private TabControl tabModes = new TabControl();
        private TabPage tabAnalyzer = new TabPage("Analyzer");
        private TabPage tabBestChannel = new TabPage("Best Channel");
        private TabControl tabCharts = new TabControl();
        private BestChannelGridCtrl ctrlBestChannels = new BestChannelGridCtrl();
        private MenuStrip menuMain = new MenuStrip();
        private ToolStripMenuItem menuDebugWindow;
        private CheckBox chkShowDebugWindow = new CheckBox();
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private Timer timerScan;
        private Random m_Rand = new Random();
        /// <summary>
        /// Phase of the demo sine; it rises by one per demo tick.
        /// </summary>
        private int m_nSinCounter = 1;
        /// <summary>
        /// Empty until the first scan, so that scan's differential trace is all zeros.
        /// </summary>
        private int[] m_aiPreviousScan = new int[0];

        public frmMain()
        {
            m_MainForm = this;
            Text = DataGlobals.ThisApp + (ScannerControl.UserWishesToUseDemoMode ? "  [Demo Mode]" : "");
            ClientSize = new Size(1000, 720);

            ToolStripMenuItem menuFile = new ToolStripMenuItem("&File");
            menuFile.DropDownItems.Add("Create &Report...", null, menuCreateReport_Click);
            menuFile.DropDownItems.Add("E&xit", null, delegate { Close(); });
            ToolStripMenuItem menuView = new ToolStripMenuItem("&View");
            menuView.DropDownItems.Add("&Select Channels...", null, menuSelectChannels_Click);
            menuView.DropDownItems.Add("Signal &Strength Scale...", null, menuSignalStrength_Click);
            ToolStripMenuItem menuHelp = new ToolStripMenuItem("&Help");
            menuHelp.DropDownItems.Add("Check for &New Version...", null, delegate { new frmCheckForNewVersion(DataGlobals.ThisApp.ToString(), new Version(DataGlobals.AppVersionString)).ShowDialog(this); });
            menuDebugWindow = (ToolStripMenuItem)menuHelp.DropDownItems.Add("&Debug Window", null, menuDebugWindow_Click);
            menuMain.Items.AddRange(new ToolStripItem[] { menuFile, menuView, menuHelp });
            chkShowDebugWindow.CheckedChanged += delegate { menuDebugWindow.Checked = chkShowDebugWindow.Checked; };

            chartFullSpectrum.PeString.MainTitle = "Spectrum Trace View";
            chartSelectSpectrum.PeString.MainTitle = "Selectable Spectrum Trace View";
            chartDifferentialSpectrum.PeString.MainTitle = "Differential Spectrum View";
            chartChannelTimecourse.PeString.MainTitle = "Channel Timecourse";
            chartCollectiveTimecourse.PeString.MainTitle = "Collective RF Timecourse";
            chartHeatmap.PeString.MainTitle = "Heatmap Timecourse";
            chartDifferentialChannels.PeString.MainTitle = "Differential Channels";
            chartDifferentialChannels.PeString.XAxisLabel = "Channel";
            chartDifferentialChannels.PeString.YAxisLabel = "Signal Strength";
            chartChannelPieChart.PeString.MainTitle = "Channel Pie Chart";
            // Chained assignment: all five charts get an empty subtitle.
            chartChannelTimecourse.PeString.SubTitle = chartCollectiveTimecourse.PeString.SubTitle = chartHeatmap.PeString.SubTitle =
                chartDifferentialChannels.PeString.SubTitle = chartChannelPieChart.PeString.SubTitle = "";

            // The spectrogram keeps its title in its saved state: it is rebuilt with the new title
            // and a row per channel, which start at the scan floor.
            InitialProperties props = new InitialProperties();
            props.PropChartTitle = "Channel Spectrogram View";
            props.SubsetLabels = new System.Collections.ArrayList();
            for (int c = 1; c <= DataGlobals.MAX_SCANNED_BANDS; c++)
                props.SubsetLabels.Add("Ch " + c);
            chartChannelSpectrogram.Recreate(props);
            chartChannelSpectrogram.UpdateData_Zero(DataGlobals.ScanBaselineValue_dBm);
            // The collective timecourse has one line: the mean over the whole scan.
            chartCollectiveTimecourse.ReDimension(1, chartCollectiveTimecourse.PeData.Points);
            chartCollectiveTimecourse.PeString.SubsetLabels[0] = "All Channels";

            // The titles pair up by index with AllCharts_I, so both lists must keep the same order
            // and length.
            string[] astrTabs = { "Spectrum", "Selectable Spectrum", "Differential Spectrum", "Topographic Spectrum",
                "Topographic Channels", "Channel Spectrogram", "Channel Timecourse", "Collective Timecourse",
                "Best Channel Heatmap", "Heatmap", "Differential Channels", "Channel Pie" };
            Control[] aCharts = AllCharts_I();
            for (int i = 0; i < aCharts.Length; i++)
            {
                TabPage page = new TabPage(astrTabs[i]);
                aCharts[i].Dock = DockStyle.Fill;
                page.Controls.Add(aCharts[i]);
                tabCharts.TabPages.Add(page);
            }
            tabCharts.Multiline = true;
            tabCharts.Dock = DockStyle.Fill;
            tabAnalyzer.Controls.Add(tabCharts);
            ctrlBestChannels.Name = "ctrlBestChannels";
            ctrlBestChannels.Dock = DockStyle.Fill;
            tabBestChannel.Controls.Add(ctrlBestChannels);
            tabModes.TabPages.AddRange(new TabPage[] { tabAnalyzer, tabBestChannel });
            tabModes.Name = "tabModes";
            tabModes.Dock = DockStyle.Fill;
            Controls.Add(tabModes);
            Controls.Add(menuMain);
            MainMenuStrip = menuMain;

            // These three plot only test data and are not fed by timerScan.
            chartHeatmap.StartTest();
            chartDifferentialChannels.StartTest();
            chartChannelPieChart.StartTest();
            // Owned by components, so Dispose also disposes the timer.
            timerScan = new Timer(components);
            timerScan.Interval = 500;
            timerScan.Tick += timerScan_Tick;
            timerScan.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Pages and charts

        public static TabPage AnalyzerPage
        {
            get { return m_MainForm.tabAnalyzer; }
        }

        public static TabPage WhichModeSelectedPage
        {
            get { return m_MainForm.tabModes.SelectedTab; }
        }

        public Sleuth_Template GetFullSpectrumChart { get { return chartFullSpectrum; } }
        public Sleuth_Template GetSelectSpectrum { get { return chartSelectSpectrum; } }
        public Sleuth_Template GetDifferentialSpectrum { get { return chartDifferentialSpectrum; } }
        public Sleuth_TopographicSpectrum2 GetTopographicSpectrum { get { return chartTopographicSpectrum; } }
        public BandSpectrogram GetChannelSpectrogram { get { return chartChannelSpectrogram; } }
        public BasicChannelTimecourse GetChannelTimecourse { get { return chartChannelTimecourse; } }
        public BasicChannelTimecourse GetCollectiveTimecourse { get { return chartCollectiveTimecourse; } }
        public BasicStackedBars GetDifferentialChannels { get { return chartDifferentialChannels; } }

        private Control[] AllCharts_I()
        {
            return new Control[] { chartFullSpectrum, chartSelectSpectrum, chartDifferentialSpectrum,
                chartTopographicSpectrum, chartTopographicChannels, chartChannelSpectrogram,
                chartChannelTimecourse, chartCollectiveTimecourse, chartBestChannelHeatmap,
                chartHeatmap, chartDifferentialChannels, chartChannelPieChart };
        }

        private static string PngFilename_I(string strChart)
        {
            return Path.Combine(Path.Combine(Application.StartupPath, "DataFiles"), strChart + ".png");
        }

        #endregion

        #region Scans

        /// <summary>
        /// In demo mode each tick first makes the next simulated scan the way the charts' own test
        /// paths do (a sine drifting across the band, plus noise); then the scan goes to the charts.
        /// </summary>
        private void timerScan_Tick(object sender, EventArgs e)
        {
            if (ScannerControl.UserWishesToUseDemoMode)
            {
                // Values stay within 20 to 94: 50 ± 30 from the sine plus up to 15 of noise, cast
                // down. The sine repeats about every 84 bins (2π / 0.075) and its peaks move one
                // bin lower per tick.
                for (int i = 0; i < DataGlobals.PointsPerScan; i++)
                    DataGlobals.RawSignalStrengths[i] = (int)(50 + Math.Sin((m_nSinCounter + i) * 0.075) * 30 + m_Rand.NextDouble() * 15);
                m_nSinCounter++;
            }
            // Elapsed time grows by the interval, 500 ms per tick, whether or not a new scan came
            // in.
            DataGlobals.BestChannelElapsedTimeMSecs += (uint)timerScan.Interval;
            UpdateCharts_I();
            ForceAllChartsToBeUpdated();
        }

        /// <summary>
        /// Adds the current scan to every chart that takes scans, and to the best-channel results.
        /// </summary>
        private void UpdateCharts_I()
        {
            int nPoints = DataGlobals.PointsPerScan;
            int[] aiScan = new int[nPoints];
            // Works on a copy: it is kept as the previous scan and must not change when
            // RawSignalStrengths is swapped or refilled. RawSignalStrengths needs at least
            // PointsPerScan entries.
            Array.Copy(DataGlobals.RawSignalStrengths, aiScan, nPoints);

            // Mean raw strength of each 2.4 GHz channel over the bins that fall in it.
            float[] afChannelRaw = new float[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
            int[] aiBins = new int[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
            // Bins outside the checked channels stay 0 in the selectable trace.
            int[] aiSelectScan = new int[nPoints];
            for (int i = 0; i < nPoints; i++)
            {
                // A fresh array per bin; a nonzero entry means the bin lies in that channel, and
                // one bin can count toward several channels.
                int[] aiChannels = new int[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
                Helpers.BinToWifiChannels(i, ref aiChannels);
                for (int c = 0; c < aiChannels.Length; c++)
                {
                    if (aiChannels[c] == 0)
                        continue;
                    afChannelRaw[c] += aiScan[i];
                    aiBins[c]++;
                    // The selectable trace keeps only the bins of the checked channels.
                    if (DataGlobals.CheckedChannels[c])
                        aiSelectScan[i] = aiScan[i];
                }
            }
            float[] afChannelDbm = new float[afChannelRaw.Length];
            for (int c = 0; c < afChannelRaw.Length; c++)
            {
                // Max(1, …) keeps a channel with no bins at a mean of 0 instead of dividing by
                // zero. Three bins of 60, 70 and 80 give 70.
                afChannelRaw[c] /= Math.Max(1, aiBins[c]);
                afChannelDbm[c] = (float)Helpers.SignalStrength_RawToDbm_Sleuth(afChannelRaw[c]);
                BestChannelResults oResult = DataGlobals.BestChannelResults[c];
                // Running mean: Scans is raised first and the new value weighs 1/Scans. From -70
                // after one scan, a scan at -60 gives -70 + 10 / 2 = -65.
                oResult.MeanDbm += (afChannelDbm[c] - oResult.MeanDbm) / ++oResult.Scans;
            }

            // The differential trace is the change from the previous scan.
            int[] aiDelta = new int[nPoints];
            // If the bin count differs from the stored scan (the first scan, or PointsPerScan
            // changed), the trace is all zeros.
            if (m_aiPreviousScan.Length == nPoints)
                for (int i = 0; i < nPoints; i++)
                    aiDelta[i] = Math.Abs(aiScan[i] - m_aiPreviousScan[i]);
            m_aiPreviousScan = aiScan;

            chartFullSpectrum.UpdateData_Real();
            PlotScan_I(chartSelectSpectrum, aiSelectScan);
            PlotScan_I(chartDifferentialSpectrum, aiDelta);
            chartTopographicSpectrum.UpdateData_Real();
            chartTopographicChannels.UpdateData_Real();
            // The row goes into the spectrogram's queue before the update draws it.
            chartChannelSpectrogram.GetCircQData().Add(afChannelDbm);
            chartChannelSpectrogram.UpdateData_Real();
            chartChannelTimecourse.UpdateData_Real(afChannelRaw);
            // The mean of the raw bins, not of dBm; it needs at least one bin.
            chartCollectiveTimecourse.UpdateData_Real(new float[] { (float)aiScan.Average() });
            chartBestChannelHeatmap.UpdateData_Real(afChannelDbm, DataGlobals.MAX_SCANNED_BANDS);
            ctrlBestChannels.UpdateGrid();
        }

        /// <summary>
        /// The spectrum traces plot DataGlobals.RawSignalStrengths, so another scan is lent to
        /// them there for the one update.
        /// </summary>
        private static void PlotScan_I(Sleuth_Template chart, int[] aiScan)
        {
            // The live buffer must be put back, since the charts updated after this one read it.
            int[] aiLiveScan = DataGlobals.RawSignalStrengths;
            DataGlobals.RawSignalStrengths = aiScan;
            chart.UpdateData_Real();
            DataGlobals.RawSignalStrengths = aiLiveScan;
        }

        /// <summary>
        /// Redraws every chart with the data it holds now.
        /// </summary>
        public void ForceAllChartsToBeUpdated()
        {
            // These two chart families redraw with FastRedraw; the pie has its own, and the
            // spectrogram is repainted through Refresh.
            foreach (MyPesgo chart in new MyPesgo[] { chartFullSpectrum, chartSelectSpectrum, chartDifferentialSpectrum,
                chartTopographicSpectrum, chartTopographicChannels, chartBestChannelHeatmap, chartHeatmap })
                chart.FastRedraw();
            foreach (MyPego chart in new MyPego[] { chartChannelTimecourse, chartCollectiveTimecourse, chartDifferentialChannels })
                chart.FastRedraw();
            chartChannelPieChart.FastRedraw();
            chartChannelSpectrogram.Refresh();
        }

        /// <summary>
        /// Writes each chart as drawn now to its PNG file (PngFilename...), at the size the PDF
        /// report shows it, twice over for sharpness.
        /// </summary>
        public static void SaveAllChartsToFile()
        {
            // Same order as AllCharts_I; the collective timecourse is written to
            // PngFilenameRssTimecourse.
            string[] astrFiles = { PngFilenameFullSpectrum, PngFilenameSelectSpectrum, PngFilenameDifferentialSpectrum,
                PngFilenameTopographicSpectrum, PngFilenameTopographicChannels, PngFilenameChannelSpectrogram,
                PngFilenameChannelTimecourse, PngFilenameRssTimecourse, PngFilenameBestChannelHeatmap,
                PngFilenameHeatmap, PngFilenameDifferentialChannels, PngFilenameChannelPieChart };
            Control[] aCharts = m_MainForm.AllCharts_I();

            lock (DataGlobals.SyncThreads)
            {
                // All PNG names share the DataFiles folder, so creating the first one's folder
                // serves them all.
                Directory.CreateDirectory(Path.GetDirectoryName(PngFilenameFullSpectrum));
                for (int i = 0; i < aCharts.Length; i++)
                {
                    Control chart = aCharts[i];
                    Rectangle rcBounds = chart.Bounds;
                    // Layout is suspended so the parent's docking does not resize the chart while
                    // it has its temporary bounds.
                    chart.Parent.SuspendLayout();
                    // Twice the PDF size: a PdfChartWidth of 400 draws 800 pixels wide.
                    chart.Bounds = new Rectangle(0, 0, 2 * DataGlobals.PdfChartWidth, 2 * DataGlobals.PdfChartHeight);
                    using (Bitmap bmp = new Bitmap(chart.Width, chart.Height))
                    {
                        chart.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                        bmp.Save(astrFiles[i], ImageFormat.Png);
                    }
                    // The old bounds go back before layout resumes.
                    chart.Bounds = rcBounds;
                    chart.Parent.ResumeLayout();
                }
            }
        }

        #endregion

        #region Menus

        private void menuCreateReport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "PDF files (*.pdf)|*.pdf";
            dlg.FileName = "SleuthReport.pdf";
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                // The constructor writes the report; on an error the message is shown and nothing
                // is logged.
                new CreateReport(dlg.FileName, ctrlBestChannels);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Create Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (frmLogText.IsLogTextWindowVisible())
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Blue, "Report written to " + dlg.FileName);
        }

        /// <summary>
        /// The channel dialog works on the selectable trace, so that trace is brought up first;
        /// when the dialog closes the trace starts over (peak hold and average) and the charts
        /// are redrawn with the channels chosen.
        /// </summary>
        private void menuSelectChannels_Click(object sender, EventArgs e)
        {
            tabModes.SelectedTab = tabAnalyzer;
            tabCharts.SelectedTab = (TabPage)chartSelectSpectrum.Parent;
            // Only one channel dialog at a time; a second request still brings the trace up.
            if (frmSelectChannels.FormSelectChannels != null)
                return;
            frmSelectChannels frm = new frmSelectChannels();
            // UpdateData_Zero restarts peak hold and average with the channels now checked.
            frm.FormClosed += delegate { chartSelectSpectrum.UpdateData_Zero(); ForceAllChartsToBeUpdated(); };
            frm.Show(this);
        }

        /// <summary>
        /// Opens the scale dialog for the chart on the page shown.
        /// </summary>
        private void menuSignalStrength_Click(object sender, EventArgs e)
        {
            // Each chart page holds just its chart, so Controls[0] is the chart shown.
            new frmSignalStrength(tabCharts.SelectedTab.Controls[0]).ShowDialog(this);
        }

        private void menuDebugWindow_Click(object sender, EventArgs e)
        {
            // The menu item toggles: a visible window is closed instead.
            if (frmLogText.IsLogTextWindowVisible())
            {
                frmLogText.CloseForm();
                return;
            }
            // Checking the box also sets the menu's check mark through CheckedChanged.
            chkShowDebugWindow.Checked = true;
            frmLogText.ShowForm(chkShowDebugWindow, 0);
            // The scan count is channel 0's, which UpdateCharts_I raises once per scan for every
            // channel.
            frmLogText.CrossThreadMethod_LogTextEvent(Color.Black, Text + " " + DataGlobals.AppVersionString + ": " + DataGlobals.PointsPerScan + " bins per scan, " + DataGlobals.BestChannelResults[0].Scans + " scans");
        }

        #endregion
    }
}
