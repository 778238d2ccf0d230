using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using CalvaTro;
using CalvaTro.Charts;
using GridCtrl;
using Pridetix.ProEssentials;
using RaldaVan;

namespace ChartExamples
{
    /// <summary>
    /// Creates each RaldaVan chart the analyzer does not host, feeds it through its own update
    /// calls with data made here, and saves it as a PNG into the folder given on the command line;
    /// fills the three grids into GlacialLists and saves those too.
    /// Run: xvfb-run -a mono ChartExamples.exe OUTPUT_FOLDER
    /// </summary>
    static class Program
    {
        static string s_strFolder;
        /// <summary>
        /// Fixed seed, so the noise and the images are the same on every run.
        /// </summary>
        static Random s_Rand = new Random(7);

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ChartExamples.exe OUTPUT_FOLDER");
                return 1;
            }
            s_strFolder = Directory.CreateDirectory(args[0]).FullName;
            DataGlobals oDataGlobals = DataGlobals.Instance;
            // 256 bins across 470 to 698 MHz, a 228 MHz span, about 890.6 kHz per bin.
            DataGlobals.PointsPerScan = 256;
            DataGlobals.PerceivedStartFrequency = 470000000;
            DataGlobals.PerceivedEndFrequency = 698000000;
            DataGlobals.ResetPeakHoldSignalStrengths();

            TraceCharts();
            HeatmapCharts();
            BarCharts();
            GaugeAndStressCharts();
            Grids();
            return 0;
        }

        static void Save(Control oControl, string strName)
        {
            // Every image is 900 × 500 pixels.
            oControl.Size = new Size(900, 500);
            using (Bitmap bmp = new Bitmap(oControl.Width, oControl.Height))
            {
                oControl.DrawToBitmap(bmp, new Rectangle(Point.Empty, oControl.Size));
                bmp.Save(Path.Combine(s_strFolder, strName + ".png"), ImageFormat.Png);
            }
            Console.WriteLine(strName + ".png");
        }

        /// <summary>
        /// One sweep in dBm over PointsPerScan bins of the full span: a -115 dBm floor with noise
        /// and five transmitters that grow by iSweep dB.
        /// </summary>
        static int[] Sweep_dBm(int iSweep)
        {
            int[] ai = new int[DataGlobals.PointsPerScan];
            for (int i = 0; i < ai.Length; i++)
            {
                // Noise floor between -115 and -109 dBm.
                double d = -115 + s_Rand.NextDouble() * 6;
                // Transmitter k sits at bin 42k (42, 84 … 210), peaks at -40 - 8k + iSweep dB and
                // drops 4 dB per bin away; the strongest source wins. At sweep 0 the peaks run
                // from -48 to -80 dBm.
                for (int k = 1; k <= 5; k++)
                    d = Math.Max(d, -40 - 8 * k + iSweep - Math.Abs(i - 42 * k) * 4);
                // The cast truncates toward zero: -112.7 becomes -112.
                ai[i] = (int)d;
            }
            return ai;
        }

        static double[] SweepHz()
        {
            double[] ad = new double[DataGlobals.PointsPerScan];
            for (int i = 0; i < ad.Length; i++)
                ad[i] = Helpers.BinToHz_I(i, ad.Length, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);
            return ad;
        }

        static void TraceCharts()
        {
            int n = DataGlobals.PointsPerScan;
            IWSpectrumTrace oSpectrum = new IWSpectrumTrace(new Pesgo(), "Spectrum Trace", "Live and peak hold");
            oSpectrum.NSubsets = 2;
            oSpectrum.XAxisLabel = "Frequency";
            oSpectrum.YAxisLabel = "dBm";
            oSpectrum.CreateChart(SpectrumType.FullSpectrum, n);
            for (int s = 0; s < 5; s++)
                oSpectrum.UpdateTraces(n, SweepHz(), Sweep_dBm(s * 3));
            // Bin 84 is the second transmitter, peaking at -56 dBm at sweep 0 and -44 at sweep 12;
            // the marker sits at -50.
            oSpectrum.AddHotspotMarker(SweepHz()[84], -50);
            Save(oSpectrum.m_pesgo, "IWSpectrumTrace");

            IWDeltaTrace oDelta = new IWDeltaTrace(new Pesgo(), "Differential Trace", "Current minus snapshot");
            oDelta.NSubsets = 1;
            oDelta.YAxisLabel = "dB";
            oDelta.MinYCoordinate = -20;
            oDelta.MaxYCoordinate = 40;
            oDelta.CreateChart(SpectrumType.FullSpectrum);
            // The snapshot is sweep 0 and the current sweep is 15, so near each peak the
            // difference is 15 dB and elsewhere only noise, inside the -20 to 40 range.
            DataGlobals.SignalHoundBucketResults_Snapshot.AddSweep(Sweep_dBm(0), n);
            oDelta.UpdateTraces(n, SweepHz(), Sweep_dBm(15));
            Save(oDelta.m_pesgo, "IWDeltaTrace");

            IWIntermodTrace oIntermod = new IWIntermodTrace(new Pesgo(), "Intermod Transmitters", "Compatible frequencies");
            oIntermod.NSubsets = 2;
            oIntermod.CreateChart(SpectrumType.IntermodTransmitters);
            // The list is global; these frequencies stay in it for the rest of the run.
            foreach (long l in new long[] { 476250000, 512875000, 548125000, 603500000, 655750000 })
                DataGlobals.GrowingListOfIMDCompatibleFrequencies.Add(l);
            long[] ai64Hz = Array.ConvertAll(SweepHz(), d => (long)d);
            oIntermod.UpdateChart_SpectrumTrace(ai64Hz, Sweep_dBm(5), -95);
            Save(oIntermod.m_pesgo, "IWIntermodTrace");
        }

        static void HeatmapCharts()
        {
            int iBinsPerCol = 0;
            Helpers.SuggestedCountTargetCols(ref iBinsPerCol);
            // The column count follows the helper's bins per column: 4 would give 64 columns.
            int nCols = DataGlobals.PointsPerScan / iBinsPerCol;
            IWContourMap oContour = new IWContourMap(new Pesgo(), "Contour Heatmap", "", nCols, 100);
            oContour.CreateChart(SpectrumType.FullSpectrum, ContourData.InitialHeatMap);
            for (int s = 0; s < 40; s++)
            {
                // Signs flipped so the rows are positive (-115 dBm becomes 115); s / 2 makes the
                // transmitters grow one dB every second row, up to 19.
                float[] afRow = Array.ConvertAll(Sweep_dBm(s / 2), i => (float)-i);
                oContour.GetCircQData().Add(afRow);
            }
            // All 40 rows are queued first and drawn with one update.
            oContour.UpdateData(oContour.m_pesgo, nCols, ContourData.AddNextSweep);
            Save(oContour.m_pesgo, "IWContourMap");

            IWTopographicMap oTopoMap = new IWTopographicMap(new Pesgo(), "Topographic Map", "", 128, 100);
            oTopoMap.CreateChart(SpectrumType.FullSpectrum, ContourData.InitialHeatMap);
            for (int s = 0; s < 6; s++)
            {
                int[] ai = Sweep_dBm(s);
                float[] afRow = new float[128];
                // Every second bin: 256 bins give the 128 columns.
                for (int c = 0; c < 128; c++)
                    afRow[c] = ai[c * 2];
                oTopoMap.UpdateData(oTopoMap.m_pesgo, afRow, 128);
            }
            Save(oTopoMap.m_pesgo, "IWTopographicMap");

            TopoBands oTopoBands = new TopoBands();
            oTopoBands.Recreate(new InitialProperties());
            for (int s = 0; s < 6; s++)
            {
                int[] aiBands = new int[13];
                // Thirteen bands falling from 100 to 52 by 4, each lowered by 0 to 3 at random.
                for (int b = 0; b < 13; b++)
                    aiBands[b] = 100 - 4 * b - s_Rand.Next(4);
                oTopoBands.UpdateData(aiBands, 13);
            }
            Save(oTopoBands, "TopoBands");

            DataGlobals.ThisApp = WhichAppIsRunning.PAWS4400;
            TopoSpectrum oTopoSpectrum = new TopoSpectrum();
            oTopoSpectrum.Recreate(new InitialProperties());
            for (int s = 0; s < 20; s++)
                oTopoSpectrum.UpdateData(Array.ConvertAll(Sweep_dBm(s), i => -i), DataGlobals.PointsPerScan);
            Save(oTopoSpectrum, "TopoSpectrum");

            BasicChannelHeatmap oChannelHeatmap = new BasicChannelHeatmap();
            for (int s = 0; s < 20; s++)
                oChannelHeatmap.UpdateData_Test();
            Save(oChannelHeatmap, "BasicChannelHeatmap");

            DataGlobals.BrizoBucketResults_Charts = new BrizoBucketResults();
            Profiler24x_ChannelHeatmap oProfiler = new Profiler24x_ChannelHeatmap(ChartingMode.WifiProfiler);
            // 3,725,000 ms is 1 h 2 min 5 s.
            DataGlobals.BestChannelElapsedTimeMSecs = 3725000;
            Form frmBestChannel = new Form();
            for (int s = 0; s < 30; s++)
            {
                int[] ai = new int[DataGlobals.MAX_EAGLE24x_CHANNELS];
                // Levels stay within 0 to 255 and shift by 5 each sweep.
                for (int c = 0; c < ai.Length; c++)
                    ai[c] = (c * 37 + s * 5) % 256;
                DataGlobals.BrizoBucketResults_Charts.Update(ai, ai.Length);
                oProfiler.UpdateData_Real(frmBestChannel);
            }
            Console.WriteLine(frmBestChannel.Text);
            Save(oProfiler, "Profiler24x_ChannelHeatmap");
        }

        static void BarCharts()
        {
            int n = DataGlobals.MAX_FAVORITE_FREQUENCES;
            ArrayList aoColors = new ArrayList { Color.FromArgb(128, 255, 128) };
            ArrayList aoLabels = new ArrayList();
            for (int i = 0; i < n; i++)
                aoLabels.Add((i + 1).ToString());
            DataGlobals.Favorites[3].IsEnabled = false;

            IWSimpleBar oSimpleBar = new IWSimpleBar(new Pego(), "Monitored Frequencies", "Raw signal strength");
            oSimpleBar.NSubsets = 1;
            oSimpleBar.NDataPoints = n;
            oSimpleBar.SubsetColors = aoColors;
            oSimpleBar.PointLabels = aoLabels;
            oSimpleBar.CreateChart();
            // Levels 30 to 99; the threshold of 80 sits among them.
            for (int i = 0; i < n; i++)
                DataGlobals.FavoriteFrequencyRawSignalStrengths[i] = 30 + (i * 17) % 70;
            DataGlobals.AlertThresholdForMonitoredFrequencies = 80;
            oSimpleBar.UpdateChart(SpectrumType.FavoriteFrequencies);
            oSimpleBar.UpdateAlertThresholdForMonitoredFrequenciesAnnotation();
            Save(oSimpleBar.m_pego, "IWSimpleBar");

            BarBands oBarBands = new BarBands(new Pego(), "Band Levels", "Relative to the scan baseline");
            oBarBands.NSubsets = 1;
            oBarBands.NDataPoints = 13;
            oBarBands.SubsetColors = new ArrayList(aoColors);
            // Takes the first 13 labels, so MAX_FAVORITE_FREQUENCES must be at least 13.
            oBarBands.PointLabels = new ArrayList(aoLabels.GetRange(0, 13));
            oBarBands.CreateChart();
            int[] aiBands = new int[13];
            // Band levels 100 down to 40 in steps of 5.
            for (int b = 0; b < 13; b++)
                aiBands[b] = 100 - 5 * b;
            // The threshold is global; the bar chart above is already saved with 80 before it
            // becomes -60.
            DataGlobals.AlertThresholdForMonitoredFrequencies = -60;
            oBarBands.UpdateChart(aiBands, 13);
            Save(oBarBands.m_pego, "BarBands");

            BasicHighLoClose oHighLoClose = new BasicHighLoClose();
            oHighLoClose.UpdateData_Test();
            Save(oHighLoClose, "BasicHighLoClose");

            // The samples are stamped with the time of day, 0.2 s apart; the view zooms to them.
            BasicAPTimecourse oAPTimecourse = new BasicAPTimecourse();
            for (int s = 0; s < 25; s++)
            {
                oAPTimecourse.UpdateData_Test();
                // Each sample is stamped with the time of day, so 25 of them take about 5 s.
                System.Threading.Thread.Sleep(200);
            }
            oAPTimecourse.PeGrid.Zoom.MinX = oAPTimecourse.PeData.Xii[0, 1];
            oAPTimecourse.PeGrid.Zoom.MaxX = oAPTimecourse.PeData.Xii[0, 25];
            Save(oAPTimecourse, "BasicAPTimecourse");
        }

        static void GaugeAndStressCharts()
        {
            int nDevices = DataGlobals.MAX_WIFIGAUGE_DEVICES;
            PingResults oPing = new PingResults();
            DataGlobals.GaugePingResults_Charts = oPing;
            WifiGauge_ChannelConnectionDrops oDrops = new WifiGauge_ChannelConnectionDrops();
            WifiGauge_HiLoClose oGaugeHiLo = new WifiGauge_HiLoClose();
            WifiGauge_ChannelHeatmap oGaugeHeatmap = new WifiGauge_ChannelHeatmap(ChartingMode.WifiGauge);
            WifiGauge_ChannelSpectrogram2 oGaugeSpectrogram = new WifiGauge_ChannelSpectrogram2();
            for (int s = 0; s < 30; s++)
            {
                float[] afBytesPerSec = new float[nDevices];
                int[] aiStatus = new int[nDevices];
                int[] aiDrops = new int[nDevices];
                for (int d = 0; d < nDevices; d++)
                {
                    // Device d averages 400,000 × (d + 1) bytes/s and swings by 150,000: device 0
                    // runs between 250,000 and 550,000.
                    afBytesPerSec[d] = 400000 * (d + 1) + 150000 * (float)Math.Sin(s * 0.3 + d);
                    // Device 4 is down for sweeps 0 to 2 of every 10; with fewer than five devices
                    // none is.
                    aiStatus[d] = (d == 4 && s % 10 < 3) ? 0 : 1;
                    // 6 - d must stay nonzero, so this needs at most six devices; at sweep 29
                    // device 0 has 4 drops and device 5 has 29.
                    aiDrops[d] = s / (6 - d);
                }
                oPing.AddSample(afBytesPerSec, aiStatus, aiDrops);
                oDrops.UpdateData_Real();
                oGaugeHiLo.UpdateData_Real();
                oGaugeHeatmap.UpdateData_Real(null);
                oGaugeSpectrogram.CircQData.Add(afBytesPerSec);
            }
            // The 30 spectrogram rows are queued in the loop and drawn with one update.
            oGaugeSpectrogram.UpdateData_Real();
            Save(oDrops, "WifiGauge_ChannelConnectionDrops");
            Save(oGaugeHiLo, "WifiGauge_HiLoClose");
            Save(oGaugeHeatmap, "WifiGauge_ChannelHeatmap");
            Save(oGaugeSpectrogram, "WifiGauge_ChannelSpectrogram2");

            DataStreamResults_ThreadSafe oStreams = new DataStreamResults_ThreadSafe(DataGlobals.MAX_DATA_STREAMS);
            NetStress_DataStreamTimecourse2 oStreamTimecourse = new NetStress_DataStreamTimecourse2();
            for (int s = 0; s < 40; s++)
            {
                float[] afKBps = new float[DataGlobals.MAX_DATA_STREAMS];
                // Stream i runs at 50 × (i + 1) KB/s, swinging by 40: stream 0 between 10 and 90.
                for (int i = 0; i < afKBps.Length; i++)
                    afKBps[i] = 50 * (i + 1) + 40 * (float)Math.Sin(s * 0.2 + i);
                oStreams.AddSample(afKBps);
                oStreamTimecourse.UpdateData_Real(oStreams);
            }
            Save(oStreamTimecourse, "NetStress_DataStreamTimecourse2");

            NetStress_HiLoClose oStressHiLo = new NetStress_HiLoClose();
            // Built from the same 40 samples as the timecourse.
            oStressHiLo.UpdateData_Real(oStreams);
            Save(oStressHiLo, "NetStress_HiLoClose");
        }

        static void Grids()
        {
            GlacialList glFavorites = new GlacialList();
            FavoritesGrid.Init(ref glFavorites);
            FavoritesGrid.UpdateGridFrequencies();
            FavoritesGrid.UpdateGridSignalStrengths(DataGlobals.FavoriteFrequencyRawSignalStrengths);
            Save(glFavorites, "FavoritesGrid");

            DataGlobals.CountChannelBands = 3;
            DataGlobals.OurChannelBands[0].Label = "UHF 14-20";
            DataGlobals.OurChannelBands[1].Label = "UHF 21-36";
            DataGlobals.OurChannelBands[2].Label = "UHF 38-51";
            long[] ai64Hz = { 482125000, 518375000, 536250000, 621000000, 663875000 };
            for (int i = 0; i < ai64Hz.Length; i++)
            {
                SmartFreq oFreq = new SmartFreq(ai64Hz[i], "Mic " + (i + 1));
                // Mics 1–2 fall in band 0, 3–4 in band 1, 5 in band 2; Mic 2 is also in band 1, so
                // it carries two bands.
                oFreq.m_arrWhichChannelBands.Add(i < 2 ? 0 : i < 4 ? 1 : 2);
                if (i == 1)
                    oFreq.m_arrWhichChannelBands.Add(1);
                // Only Mic 4 is reserved, and it is also marked conflicted.
                oFreq.m_bIsReservedFrequency = oFreq.m_bIsReservedConflicted = (i == 3);
                // Every mic is in the regular set; Mics 1, 3 and 5 go to class A, 2 and 4 to class
                // B.
                DataGlobals.RegularFreqSet.Add(oFreq);
                (i % 2 == 0 ? DataGlobals.SmartFreqSet_ClassA : DataGlobals.SmartFreqSet_ClassB).Add(oFreq);
            }
            GlacialList glTransmitters = new GlacialList();
            TransmittersGrid.Init(ref glTransmitters);
            TransmittersGrid.UpdateGridRegularFrequencySet(glTransmitters, DataGlobals.RegularFreqSet, false);
            TransmittersGrid.UpdateGridSmartFrequencySet(glTransmitters, true);
            Save(glTransmitters, "TransmittersGrid");
            GlacialList glIntermods = new GlacialList();
            TransmittersGrid.UpdateGridIntermods(glIntermods);
            Save(glIntermods, "TransmittersGrid_Intermods");

            // The last region starts and ends at 680 MHz, a span of zero width.
            ArrayList aoSpans = new ArrayList { new WhiteSpaceRegion(470000000, 476000000), new WhiteSpaceRegion(584500000, 590250000), new WhiteSpaceRegion(680000000, 680000000) };
            GlacialList glWhitespace = new GlacialList();
            WhitespaceGrid.Init(ref glWhitespace);
            WhitespaceGrid.UpdateGridWhiteSpaces(glWhitespace, aoSpans);
            Save(glWhitespace, "WhitespaceGrid");
        }
    }
}
