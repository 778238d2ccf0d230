using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalvaTro;
using EvvaVel;
using GridBRAVATIX;
using OtherForms;
using PdfSharp.Pdf.IO;
using Sleuth;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The analyzer's jobs, on the main window started the way the Sleuth program starts it.
    /// </summary>
    public class AnalyzerTests
    {
        private static bool Pump(Func<bool> done, int iMsecs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMsecs);
            while (!done() && DateTime.Now < end)
            {
                // Timers and scan updates only advance while messages are pumped on this thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Checked again after the deadline, so a condition met on the last pass still counts.
            return done();
        }

        /// <summary>
        /// Runs act on the first visible form of type T (a modal dialog included) once it is up.
        /// </summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows.Forms timer ticks on the UI thread, and it also ticks inside a modal
            // dialog's own message loop. So it must be started before the call that shows the
            // dialog, because that call does not return until the dialog closes.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // A form that is created but not yet shown is skipped.
                T frm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (frm == null)
                    return;
                // Stopped before act runs, so act runs once even if it pumps messages or closes
                // the form.
                timer.Stop();
                act(frm);
            };
            timer.Start();
        }

        private static void Check(Form frm, string strName, bool bChecked)
        {
            ((CheckBox)frm.Controls.Find(strName, true)[0]).Checked = bChecked;
        }

        private static ToolStripMenuItem Menu(frmMain frm, string strText)
        {
            // Only the first level of drop-down items is searched. The text includes the &
            // mnemonic, and First throws if nothing matches.
            return frm.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Text == strText);
        }

        /// <summary>
        /// The program's start-up licence check, with the demo-mode offer answered.
        /// </summary>
        private static SecurityStatus CheckLicence(DialogResult eAnswer)
        {
            DataGlobals.ThisApp = WhichAppIsRunning.AirSleuthPro;
            DataGlobals oDataGlobals = DataGlobals.Instance;
            DataGlobals.CurrentSplashForm = null;   // the analyzer has none; another program's may linger
            // Starts at -1 so that a callback that never fires leaves a value the tests never
            // expect.
            SecurityStatus eStatus = (SecurityStatus)(-1);
            // Armed before the check because the demo-mode offer is modal.
            WhenShown<frmDemoMode>(frm => frm.DialogResult = eAnswer);
            bool bContinue = new RegistrationCode().PerformSecurityCheck(delegate(int i) { eStatus = (SecurityStatus)i; }, null);
            // The returned flag and the reported status must agree.
            Assert.Equal(eStatus == SecurityStatus.ContinueTheApplication, bContinue);
            return eStatus;
        }

        private static frmMain StartMainWindow()
        {
            Assert.Equal(SecurityStatus.ContinueTheApplication, CheckLicence(DialogResult.Yes));
            frmMain frm = new frmMain();
            frm.Show();
            int nScans = DataGlobals.BestChannelResults[0].Scans;
            // Two more scans means at least one whole scan both started and finished after the
            // window was shown.
            Assert.True(Pump(() => DataGlobals.BestChannelResults[0].Scans >= nScans + 2, 15000));
            return frm;
        }

        [Theory]
        [InlineData(DialogResult.Yes, SecurityStatus.ContinueTheApplication)]
        [InlineData(DialogResult.No, SecurityStatus.ExitApplication)]
        public void Start_NoAdapterNoLicence_DemoModeOfferDecides(DialogResult eAnswer, SecurityStatus eExpected)
        {
            Assert.Equal(eExpected, CheckLicence(eAnswer));
            if (eAnswer == DialogResult.Yes)
                Assert.True(ScannerControl.UserWishesToUseDemoMode);
        }

        [Fact]
        public void LiveCharts_PlotEachSimulatedScan()
        {
            using (frmMain frm = StartMainWindow())
            {
                // A copy, so the comparison below is against a snapshot rather than the array
                // being refilled.
                int[] aiFirst = (int[])DataGlobals.RawSignalStrengths.Clone();
                int nScans = DataGlobals.BestChannelResults[0].Scans;
                Assert.True(Pump(() => DataGlobals.BestChannelResults[0].Scans > nScans, 10000));
                // Only the first PointsPerScan values belong to the current scan.
                Assert.NotEqual(aiFirst.Take(DataGlobals.PointsPerScan), DataGlobals.RawSignalStrengths.Take(DataGlobals.PointsPerScan));
                for (int i = 0; i < DataGlobals.PointsPerScan; i++)
                    Assert.Equal(DataGlobals.RawSignalStrengths[i], frm.GetFullSpectrumChart.PeData.Y[0, i]);
            }
        }

        [Fact]
        public void SelectChannels_TracesOnlyTheTickedChannels_AndClosesOffTheAnalyzerPage()
        {
            using (frmMain frm = StartMainWindow())
            {
                Menu(frm, "&Select Channels...").PerformClick();
                frmSelectChannels dlg = frmSelectChannels.FormSelectChannels;
                // Everything is cleared first so that channel 6 ends up the only ticked one.
                Check(dlg, "chkUncheckAll", true);
                Check(dlg, "chkChannel6", true);
                // Index 5 of the channel arrays is channel 6.
                Assert.Equal(Enumerable.Range(1, 14).Select(c => c == 6), DataGlobals.CheckedChannels.Take(14));

                int nScans = DataGlobals.BestChannelResults[0].Scans;
                Assert.True(Pump(() => DataGlobals.BestChannelResults[0].Scans > nScans, 10000));
                for (int i = 0; i < DataGlobals.PointsPerScan; i++)
                {
                    int[] aiChannels = new int[14];
                    Helpers.BinToWifiChannels(i, ref aiChannels);
                    // Bins that do not map to channel 6 must plot as zero.
                    Assert.Equal(aiChannels[5] != 0 ? DataGlobals.RawSignalStrengths[i] : 0, frm.GetSelectSpectrum.PeData.Y[0, i]);
                }

                ((TabControl)frm.Controls.Find("tabModes", true)[0]).SelectedIndex = 1;
                // Leaving the analyzer page closes the dialog, and pumping lets that close run.
                Pump(() => frmSelectChannels.FormSelectChannels == null, 3000);
                Assert.Null(frmSelectChannels.FormSelectChannels);
            }
        }

        [Fact]
        public void SignalStrength_ScalesTheChartsFromTheSliderOrAuto()
        {
            using (frmMain frm = StartMainWindow())
            {
                double dFixed = 0, dAuto = 0;
                // Armed before the menu click, which only returns once this handler closes the
                // dialog.
                WhenShown<frmSignalStrength>(dlg =>
                {
                    ((XComponent.SliderBar.MACTrackBar)dlg.Controls.Find("sliderSignalStrength", true)[0]).Value = -55;
                    Check(dlg, "chkAutoScaling", false);
                    dFixed = frm.GetCollectiveTimecourse.MaxYCoordinate;
                    Check(dlg, "chkAutoScaling", true);
                    dAuto = frm.GetFullSpectrumChart.MaxYCoordinate;
                    dlg.Close();
                });
                Menu(frm, "Signal &Strength Scale...").PerformClick();
                Assert.Equal(Helpers.SignalStrength_DbmToRaw_Sleuth(-55), dFixed);
                // Auto scaling reports -1 as its maximum.
                Assert.Equal(-1, dAuto);
            }
        }

        [Fact]
        public void Report_HoldsTheBestChannelTableAndTheChartImages()
        {
            using (frmMain frm = StartMainWindow())
            {
                BestChannelGridCtrl grid = (BestChannelGridCtrl)frm.Controls.Find("ctrlBestChannels", true)[0];
                string strPdf = Path.Combine(Path.GetTempPath(), "AnalyzerTests.pdf");
                // Clears the file left by an earlier run. A missing file does not throw.
                File.Delete(strPdf);
                new CreateReport(strPdf, grid);

                // best channel first; the busiest channel has 0 units
                int[] aiUnits = grid.OurDataView.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[1].Value).ToArray();
                Assert.Equal(14, aiUnits.Length);
                Assert.Equal(aiUnits.OrderByDescending(u => u), aiUnits);
                Assert.Equal(0, aiUnits[13]);
                Assert.Equal(13, PdfReader.Open(strPdf, PdfDocumentOpenMode.Import).PageCount);
                Assert.True(File.Exists(frmMain.PngFilenameChannelPieChart));

                // a report that cannot be saved is not passed off as written
                Assert.ThrowsAny<Exception>(() => new CreateReport(Path.Combine(strPdf, "AnalyzerTests.pdf"), grid));
            }
        }

        [Fact]
        public void DebugWindow_OpensAndClosesFromTheMenu()
        {
            using (frmMain frm = StartMainWindow())
            {
                ToolStripMenuItem item = Menu(frm, "&Debug Window");
                item.PerformClick();
                Assert.True(frmLogText.IsLogTextWindowVisible() && item.Checked);
                Assert.Contains("Demo Mode", frmLogText.LogTextBox.Text);
                item.PerformClick();
                Assert.False(frmLogText.IsLogTextWindowVisible() || item.Checked);
            }
        }

        [Fact]
        public void RegistrationCode_IsHyphenatedAndRefused()
        {
            string strCode = RegistrationCode.ComputeCustomerRegistrationCode("7", "00-1A-2B-3C-4D-5E");
            // Five hyphen-separated groups of four hex digits.
            Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){4}$", strCode);
            string strCipher = "";
            Assert.False(MyEncryption.Authorizor.AuthorizeSerialNumber_AES_CheckMultipleMacAddresses(strCode, ref strCipher));
            // an ID with no product name gets the placeholder
            Assert.Equal("XXXX-XXXX-XXXX-XXXX-XXXX", RegistrationCode.ComputeCustomerRegistrationCode("99", "00-1A-2B-3C-4D-5E"));
        }
    }
}
