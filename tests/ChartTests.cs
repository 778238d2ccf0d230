/*
 * Exercises the chart, grid, helper and sweep-queue classes through xunit facts: each fact builds
 * one object, feeds it hand-made samples through its update call, and asserts on the values,
 * colours and annotation text the object holds afterwards. Many facts first write process-wide
 * settings on DataGlobals, such as the baseline, points per scan, running app and alert threshold,
 * because the objects read them while updating. The assembly disables parallel test runs, so these
 * shared settings are never changed by two facts at once.
 */
using System.Collections;
using System.Drawing;
using CalvaTro;
using CalvaTro.Charts;
using GridCtrl;
using Pridetix.ProEssentials;
using RaldaVan;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each chart family fed through its own update call, checked at the chart's data and
    /// annotation properties; and the rules the charts rest on.
    /// </summary>
    public class ChartTests
    {
        public ChartTests()
        {
            DataGlobals oDataGlobals = DataGlobals.Instance;
            // xunit builds a new class instance for each fact, so this resets the baseline to -130
            // dBm before every one; Helpers_ConvertBetweenTheRawScalesAndDbm sets it to -110, and
            // without the reset later facts would depend on run order.
            DataGlobals.ScanBaselineValue_dBm = -130;
        }

        [Fact]
        public void ChannelTimecourse_AppendsOneSamplePerChannelAtTheEnd()
        {
            BasicChannelTimecourse chart = new BasicChannelTimecourse();
            // One slot per subset. Writing af[12] relies on the chart having more than 12 subsets,
            // and the 3-slot array used at the end must be rejected.
            float[] af = new float[chart.PeData.Subsets];
            af[0] = 42;
            af[12] = 77;
            Assert.True(chart.UpdateData_Real(af));
            // Points - 1 is the last column, where the newest sample is expected.
            Assert.Equal(42, chart.PeData.Y[0, chart.PeData.Points - 1]);
            Assert.Equal(77, chart.PeData.Y[12, chart.PeData.Points - 1]);
            Assert.False(chart.UpdateData_Real(new float[3]));
        }

        [Fact]
        public void DataStreamHiLoClose_PutsEachStreamsStatisticsAtItsPoint()
        {
            DataStreamResults results = new DataStreamResults(DataGlobals.MAX_DATA_STREAMS);
            NetStress_HiLoClose chart = new NetStress_HiLoClose();
            // With no samples added yet, the update reports false.
            Assert.False(chart.UpdateData_Real(results));
            float[] af = new float[DataGlobals.MAX_DATA_STREAMS];
            af[7] = 10;
            results.AddSample(af);
            // The same array is reused after the first AddSample, yet 10 is still expected as the
            // low, so the first sample must stay as it was when added.
            af[7] = 30;
            results.AddSample(af);
            Assert.True(chart.UpdateData_Real(results));
            // For stream 7, subsets 0, 1 and 2 are expected to hold 10, 30 and 20; 20 is the mean
            // of the two samples.
            Assert.Equal(new float[] { 10, 30, 20 }, new float[] { chart.PeData.Y[0, 7], chart.PeData.Y[1, 7], chart.PeData.Y[2, 7] });
            // With a highest sample of 30, the Y axis maximum is expected at 60.
            Assert.Equal(60, chart.PeGrid.Configure.ManualMaxY);
        }

        [Fact]
        public void TopographicSpectrum_RanksCellsAgainstTheHeaviest()
        {
            // The loop below fills exactly this many raw values.
            DataGlobals.PointsPerScan = 100;
            Sleuth_TopographicSpectrum2 chart = new Sleuth_TopographicSpectrum2();
            for (int i = 0; i < 100; i++)
                DataGlobals.RawSignalStrengths[i] = 40;
            DataGlobals.RawSignalStrengths[3] = 90;
            // This first sweep's result is not checked; the second sweep, with cell 3 raised to
            // 91, must report true.
            chart.UpdateData_Real();
            DataGlobals.RawSignalStrengths[3] = 91;
            Assert.True(chart.UpdateData_Real());
            Assert.Equal(90, chart.PeData.Y[90, 3]);
            // Cells at the common level 40 and at the peak 91 get different colours, and an empty
            // cell at row 60 stays black.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), chart.PeColor.PointColors[40, 0].ToArgb());
            Assert.Equal(Color.FromArgb(0, 255, 96).ToArgb(), chart.PeColor.PointColors[91, 3].ToArgb());
            Assert.Equal(Color.Black.ToArgb(), chart.PeColor.PointColors[60, 3].ToArgb());
        }

        [Fact]
        public void GaugeChannelHeatmap_ScalesEachDevicesPercentIntoItsColumns()
        {
            PingResults results = new PingResults();
            DataGlobals.GaugePingResults_Charts = results;
            WifiGauge_ChannelHeatmap chart = new WifiGauge_ChannelHeatmap(ChartingMode.WifiGauge);
            // Device 0 sends half the optimal rate, and device 4 sends the full rate with its flag
            // set to 0.
            results.AddSample(new float[] { DataGlobals.OptimalPingRateBytesPerSec / 2, 1, 1, 1, DataGlobals.OptimalPingRateBytesPerSec },
                new int[] { 1, 1, 1, 1, 0 }, new int[5]);
            Assert.True(chart.UpdateData_Real(null));
            // Column 2 is expected to hold 31.875, while columns 1 and 42 stay 0.
            Assert.Equal(31.875f, chart.PeData.Z[0, 2]);
            Assert.Equal(0, chart.PeData.Z[0, 1]);
            Assert.Equal(0, chart.PeData.Z[0, 42]);
        }

        [Fact]
        public void TopoSpectrum_FadesOldCellsAndBrightensTheNewRow()
        {
            // TopoSpectrum reads the running app, so it is set before construction.
            DataGlobals.ThisApp = WhichAppIsRunning.PAWS4400;
            TopoSpectrum chart = new TopoSpectrum();
            chart.UpdateData(new int[] { 70, 70 }, 2);
            chart.UpdateData(new int[] { 70, 50 }, 2);
            // Column 0 was 70 in both sweeps and reads 7 at row 60. Column 1 fell to 50 and reads
            // 3 at row 60 and 4 at row 80.
            Assert.Equal(7, chart.PeData.Y[60, 0]);
            Assert.Equal(3, chart.PeData.Y[60, 1]);
            Assert.Equal(4, chart.PeData.Y[80, 1]);
        }

        [Fact]
        public void BandSpectrogram_PutsTheNewestSweepInTheLastColumn()
        {
            BandSpectrogram chart = new BandSpectrogram();
            float[] af = new float[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
            af[2] = -75;
            // An all-zero sweep is queued first and the -75 sweep second, so the second one is the
            // newest.
            chart.GetCircQData().Add(new float[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS]);
            chart.GetCircQData().Add(af);
            Assert.True(chart.UpdateData_Real());
            Assert.Equal(-75, chart.PeData.Y[2, MyPe3do.MAX_SWEEPS - 1]);
            Assert.Equal(0, chart.PeData.Y[2, MyPe3do.MAX_SWEEPS - 2]);

            // rebuilt with fewer sweeps than the queue holds
            InitialProperties props = new InitialProperties();
            // 30 points is fewer than the two queued sweeps would fill at MAX_SWEEPS, and the
            // newest sweep must still land in the last column, 29. SubsetLabels is given as an
            // empty list rather than left unset.
            props.PropNDataPoints = 30;
            props.SubsetLabels = new ArrayList();
            chart.Recreate(props);
            Assert.True(chart.UpdateData_Real());
            Assert.Equal(-75, chart.PeData.Y[2, 29]);
        }

        [Fact]
        public void SpectrumTrace_PlotsLiveAndPeakHoldAndLabelsAHotspot()
        {
            // Peak-hold levels are shared across the process, so a level left by an earlier fact
            // would raise the expected peak.
            DataGlobals.ResetPeakHoldSignalStrengths();
            IWSpectrumTrace trace = new IWSpectrumTrace(new Pesgo(), "Spectrum", "");
            // Subset 0 shows the live trace and subset 1 the peak hold.
            trace.NSubsets = 2;
            trace.CreateChart(SpectrumType.FullSpectrum, 3);
            double[] adHz = { 100e6, 101e6, 102e6 };
            trace.UpdateTraces(3, adHz, new int[] { -90, -60, -100 });
            trace.UpdateTraces(3, adHz, new int[] { -95, -80, -100 });
            // At 101 MHz the live value follows the second sweep (-80), while the peak hold keeps
            // the first sweep's -60.
            Assert.Equal(new float[] { -80, -60 }, new float[] { trace.m_pesgo.PeData.Y[0, 1], trace.m_pesgo.PeData.Y[1, 1] });

            // a new session that scans more buckets than the chart has points
            trace.NewDaqSession = true;
            // Four buckets against a chart built with three points; the update must still succeed
            // and plot the fourth bucket.
            Assert.True(trace.UpdateTraces(4, new double[] { 100e6, 101e6, 102e6, 103e6 }, new int[] { -90, -60, -100, -70 }));
            Assert.Equal(-70, trace.m_pesgo.PeData.Y[0, 3]);
            trace.RemoveAllHotspotMarkers();
            trace.AddHotspotMarker(101e6, 70);
            // The marker text shows the peak-hold level at 101 MHz, and it is expected at
            // annotation index 500.
            Assert.Equal("[101 MHz, -60 dBm]", trace.m_pesgo.PeAnnotation.Graph.Text[500]);
        }

        [Fact]
        public void TopographicMap_AddsAPeakAroundTheLevelAndFadesIt()
        {
            IWTopographicMap map = new IWTopographicMap(new Pesgo(), "Topo", "", 4, 100);
            map.CreateChart(SpectrumType.FullSpectrum, ContourData.InitialHeatMap);
            map.UpdateData(map.m_pesgo, new float[] { -70, -70, -70, -70 }, 4);
            map.UpdateData(map.m_pesgo, new float[] { -40, -70, -70, -70 }, 4);
            // Point 0 rose from -70 to -40; the expected Z values around rows 60 to 61 for points
            // 0 and 1 are 6, 4, 14 and 10.
            Assert.Equal(new float[] { 6, 4, 14, 10 }, new float[] { map.m_pesgo.PeData.Z[60, 0], map.m_pesgo.PeData.Z[61, 0], map.m_pesgo.PeData.Z[60, 1], map.m_pesgo.PeData.Z[61, 1] });
            Assert.Equal(8, map.m_pesgo.PeData.Z[90, 0]);
        }

        [Fact]
        public void BarBands_ShowsLevelsAboveBaselineAndAlertsInRed()
        {
            BarBands bars = new BarBands(new Pego(), "Bands", "");
            bars.NSubsets = 1;
            bars.NDataPoints = 3;
            bars.SubsetColors = new ArrayList { Color.Green };
            bars.CreateChart();
            // Inputs at or beyond this level should be coloured as alerts.
            DataGlobals.AlertThresholdForMonitoredFrequencies = -60;
            Assert.True(bars.UpdateChart(new int[] { 50, 80, 120 }, 3));
            // Each expected height is 130 minus its input: 50, 80 and 120 give 80, 50 and 10.
            Assert.Equal(new float[] { 80, 50, 10 }, new float[] { bars.m_pego.PeData.Y[0, 0], bars.m_pego.PeData.Y[0, 1], bars.m_pego.PeData.Y[0, 2] });
            // Point 0 (input 50) takes the light red alert colour instead of the subset's green.
            Assert.Equal(Color.FromArgb(255, 128, 128).ToArgb(), bars.m_pego.PeColor.PointColors[0, 0].ToArgb());

            // no colours given: the chart is still built
            BarBands plain = new BarBands(new Pego(), "Bands", "");
            plain.NSubsets = 1;
            plain.NDataPoints = 3;
            // SubsetColors is left unset here.
            plain.CreateChart();
            Assert.True(plain.UpdateChart(new int[] { 50, 80, 120 }, 3));
        }

        [Fact]
        public void PieChart_TestSliceSizesStayInRange()
        {
            BasicPieChart pie = new BasicPieChart();
            // UpdateData_Test fills the slices itself, and every slice size must fall within 20 to
            // 95.
            Assert.True(pie.UpdateData_Test());
            for (int p = 0; p < pie.PeData.Points; p++)
                Assert.InRange(pie.PeData.X[0, p], 20, 95);
        }

        [Fact]
        public void Grids_ShowFavoritesByNameWhitespaceWidthsAndConflictedTransmitters()
        {
            GlacialList gl = new GlacialList();
            // The grid is passed by reference and kept by FavoritesGrid, so the next update takes
            // no argument.
            FavoritesGrid.Init(ref gl);
            FavoritesGrid.UpdateGridFrequencies();
            Assert.Equal(DataGlobals.Favorites[0].FriendlyName, gl.Items[0].SubItems[0].Text);
            WhitespaceGrid.UpdateGridWhiteSpaces(gl, new ArrayList { new WhiteSpaceRegion(470000000, 476250000), new WhiteSpaceRegion(5, 5) });
            // A region from 470 MHz to 476.25 MHz is listed as start, end and a width of 6.25 MHz.
            Assert.Equal(new[] { "470 MHz", "476.25 MHz", "6.25 MHz" }, gl.Items[0].SubItems.ConvertAll(s => s.Text).ToArray());
            // A region with no span still shows a width of .001 MHz.
            Assert.Equal(".001 MHz", gl.Items[1].SubItems[2].Text);

            // a reserved frequency in conflict is listed in red
            SmartFreq oFreq = new SmartFreq(482125000, "Mic 1");
            // The chained assignment sets both flags to true.
            oFreq.m_bIsReservedFrequency = oFreq.m_bIsReservedConflicted = true;
            TransmittersGrid.UpdateGridRegularFrequencySet(gl, new ArrayList { oFreq, new SmartFreq(518375000, "Mic 2") }, false);
            Assert.Equal(2, gl.Items.Count);
            Assert.Contains("482.125", gl.Items[0].SubItems[0].Text);
            Assert.Equal(Color.Red, gl.Items[0].ForeColor);
            Assert.Equal(Color.Black, gl.Items[1].ForeColor);
        }

        [Fact]
        public void Helpers_ConvertBetweenTheRawScalesAndDbm()
        {
            Assert.Equal(60, Helpers.SignalStrength_DbmToRaw_IW1800(-70));
            // A level far below the scale is held at 0 rather than going negative.
            Assert.Equal(0, Helpers.SignalStrength_DbmToRaw_IW1800(-150));
            Assert.Equal(-70, Helpers.SignalStrength_RawToDbm_IW1800(60));
            Assert.Equal(-67.5, Helpers.SignalStrength_RawToDbm_Sleuth(90));
            // A round trip through the Sleuth scale is expected to return -50 to 3 decimal places.
            Assert.Equal(-50, Helpers.SignalStrength_RawToDbm_Sleuth((float)Helpers.SignalStrength_DbmToRaw_Sleuth(-50)), 3);
            Assert.Equal(50, Helpers.SignalStrength_DbmToRaw_Baseline_Generic(-80, 0, 100));
            DataGlobals.ScanBaselineValue_dBm = -110;
            // With a baseline of -110, a level 40 dB above it maps to 50, and one 100 dB above it
            // is held at 100.
            Assert.Equal(50, Helpers.SignalStrength_DbmToRaw_WithBaseline(-70));
            Assert.Equal(100, Helpers.SignalStrength_DbmToRaw_WithBaseline(-10));
        }

        [Fact]
        public void Helpers_NumericRules()
        {
            DataGlobals.PointsPerScan = 100;
            int[] aiChannels = new int[14];
            // Bin 37 of 100 marks three channels, at array indices 4 to 6.
            Assert.Equal(3, Helpers.BinToWifiChannels(37, ref aiChannels));
            Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 }, aiChannels);
            // Only the first 4 values count, so 99 is ignored: sorted 1, 2, 3, 4 give the median
            // (2 + 3) / 2 = 2.5.
            Assert.Equal(2.5f, Helpers.ComputeMedian(new float[] { 4, 1, 3, 2, 99 }, 4));
            uint h = 0, m = 0, s = 0;
            // 3725999 ms is 1 h 2 min 5.999 s, and the leftover milliseconds are dropped.
            Helpers.ConvertMSecs_To_HoursMinsSecs(3725999, ref h, ref m, ref s);
            Assert.Equal(new uint[] { 1, 2, 5 }, new[] { h, m, s });
            // Short text is padded on the left ("7" becomes " 7"), and long text is cut to its
            // first characters ("123" becomes "12").
            Assert.Equal(" 7|12", Helpers.FixedStringLength("7", 2) + "|" + Helpers.FixedStringLength("123", 2));
            DataGlobals.PointsPerScan = 512;
            int iCols = 0;
            Helpers.SuggestedCountTargetCols(ref iCols);
            Assert.Equal(8, iCols);
        }

        [Fact]
        public void CircQ_GivesTheNewestSweepFirstAfterWrapping()
        {
            CircQ q = new CircQ(3);
            for (int i = 1; i <= 4; i++)
                q.Add(new float[] { i });
            object[] ao = q.GetSamplesInOrder();
            // With a capacity of 3, adding 1 to 4 drops 1, and samples come back newest first.
            Assert.Equal(new float[] { 4, 3, 2 }, new[] { ((float[])ao[0])[0], ((float[])ao[1])[0], ((float[])ao[2])[0] });
            Assert.Equal(3, q.GetCount());

            // a sweep of another length, e.g. after the band changes
            q.Add(new float[] { 5, 5 });
            // A sweep of a different length is accepted and returned as given.
            Assert.Equal(new float[] { 5, 5 }, (float[])q.GetSamplesInOrder()[0]);

            // a larger capacity set afterwards holds that many sweeps
            q.MaxSamples = 5;
            for (int i = 1; i <= 5; i++)
                q.Add(new float[] { i });
            Assert.Equal(5, q.GetCount());
            // After the capacity is raised, five new sweeps are all kept, and the newest, 5, comes
            // first.
            Assert.Equal(new float[] { 5 }, (float[])q.GetSamplesInOrder()[0]);
        }
    }
}
