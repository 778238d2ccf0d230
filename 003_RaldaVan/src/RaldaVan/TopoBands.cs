using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using Pridetix.ProEssentials.Properties.Annotation;
using System;
using System.Runtime.InteropServices;

using NLog;
using PostSharp.Aspects;


namespace RaldaVan
{
    /// <summary>
    /// A topographic view. Each of the 13 channels becomes a run of columns; its strength puts a
    /// peak on one row, the peak fades on the rows nearby, and older values decay on each update.
    /// It also draws the alert threshold line and the channel number labels.
    /// </summary>
    public class TopoBands : RaldaVan.BasicHeatmap2
    {
        /// <summary>
        /// MAX_COLS is set to 100 only after the base constructor has run, so the first CreateChart
        /// runs with 4898 columns. UpdateData compares MAX_COLS with Points and rebuilds the chart
        /// when they differ.
        /// </summary>
        public TopoBands() : base("Topographic Channels", "", 100, 100){
            BasicHeatmap2.MAX_COLS = 100;
        }

        public TopoBands(string strTitle, string strSubTitle, int iSuggestedNCols, int iSuggestedNRows) : base(strTitle, strSubTitle, iSuggestedNCols, iSuggestedNRows){
            BasicHeatmap2.MAX_COLS = 100;
        }

        /// <summary>
        /// The base Recreate calls the base CreateChart, which is hidden with "new" rather than
        /// overridden. The call here applies the topographic settings on top.
        /// </summary>
        public override void Recreate(InitialProperties props) {
            base.Recreate(props);

            CreateChart(); // Re-create due to above changes
        }

        //===================================================================
        // MULTI-THREADED:  These functions must work in parallel, but can not 
        // be instantiated since they are virtualized. This prevents identical 
        // data from apearing on all charts since its up to the instantiation 
        // of classes to run this. This means other threads
        // can not reference Primary Data Unless reinstantiated
        // Multi-Threaded Uses Multiple Instances with attached data to run through funcs
        // and still recieve the proper, unique info
        //===================================================================
        /// Inlined Function is Mostly use for Fast Executed Funcs
        private void PrepareXZData_I(int iNBuckets) {
            // X is the 1-based column number and Z is the 1-based row number. Both depend only on
            // the grid shape, so they are rewritten in full on each update.
            CountTargetCols = iNBuckets;

            int tmpDataIdx = 0;
            for (int counterI = 0; counterI < CountTargetRows; counterI++) {
                tmpDataIdx = 0;
                for (int counterJ = 0; counterJ < CountTargetCols; counterJ++) {
                    int nTmpI = tmpDataIdx + counterI * CountTargetCols;
                    MyXData[nTmpI] = counterJ + 1;

                    // Calc Z Data
                    MyZData[nTmpI] = (float)(counterI + 1);

                    tmpDataIdx++;
                }
            }
        }

        /// <summary>
        /// Y holds the heat level of each cell, 0..63. Each update first fades every cell, then
        /// adds a peak for each column on the row given by that column's strength.
        /// </summary>
        private void PrepareYData_I(float[] afTopoRow_PositiveDbm, int iNBuckets) {
            CountTargetCols = iNBuckets;

            // First, trim all current-state scanning values by 2
            int tmpDataIdx = 0;
            for (int counterI = 0; counterI < CountTargetRows; counterI++) {
                tmpDataIdx = 0;
                for (int counterJ = 0; counterJ < CountTargetCols; counterJ++) {
                    int nTmpI = tmpDataIdx + counterI * CountTargetCols;

                    // Calc Y Data - Lower all bands down to be erased by new values
                    if (MyYData[nTmpI] >= 1)
                        MyYData[nTmpI] -= 2;

                    tmpDataIdx++;
                }
            }

            // Next, scan going through array, checking 
            tmpDataIdx = 0;
            int zeroBasedIdx = 0;
            for (int counterJ = 0; counterJ < CountTargetCols; counterJ++) {
                // The reading is negated back to dBm and mapped onto the range 0..100. The row is
                // then clamped to the last row, so strong readings cannot write past the grid.
                zeroBasedIdx = CalvaTro.Helpers.SignalStrength_DbmToRaw_Baseline_Generic(-1 * (int)afTopoRow_PositiveDbm[counterJ], 0, 100);
                if (zeroBasedIdx >= CountTargetRows)
                    zeroBasedIdx = CountTargetRows - 1;

                int nTmpI = tmpDataIdx + zeroBasedIdx * CountTargetCols;

                // The hit row gains 8 and the rows next to it gain 6, 4 and 2, each capped at 63.
                // For example, a cell at 60 that is hit becomes 63, not 68.
                MyYData[nTmpI] += 8;
                if (MyYData[nTmpI] > 63)
                    MyYData[nTmpI] = 63;

                // Calc Y Data
                if ((zeroBasedIdx - 1) > 0) {
                    nTmpI = tmpDataIdx + (zeroBasedIdx - 1) * CountTargetCols;
                    MyYData[nTmpI] += 6;
                    if (MyYData[nTmpI] > 63)
                        MyYData[nTmpI] = 63;
                }

                if ((zeroBasedIdx - 2) > 0) {
                    nTmpI = tmpDataIdx + (zeroBasedIdx - 2) * CountTargetCols;
                    MyYData[nTmpI] += 4;
                    if (MyYData[nTmpI] > 63)
                        MyYData[nTmpI] = 63;
                }

                if ((zeroBasedIdx - 3) > 0) {
                    nTmpI = tmpDataIdx + (zeroBasedIdx - 3) * CountTargetCols;
                    MyYData[nTmpI] += 2;
                    if (MyYData[nTmpI] > 63)
                        MyYData[nTmpI] = 63;
                }

                // Rows above the peak are bounded by CountTargetCols rather than CountTargetRows.
                // With 100 rows and 100 columns the two limits are the same.
                if ((zeroBasedIdx + 1) < CountTargetCols) {
                    nTmpI = tmpDataIdx + (zeroBasedIdx + 1) * CountTargetCols;
                    MyYData[nTmpI] += 6;
                    if (MyYData[nTmpI] > 63)
                        MyYData[nTmpI] = 63;
                }

                if ((zeroBasedIdx + 2) < CountTargetCols) {
                    nTmpI = tmpDataIdx + (zeroBasedIdx + 2) * CountTargetCols;
                    MyYData[nTmpI] += 4;
                    if (MyYData[nTmpI] > 63)
                        MyYData[nTmpI] = 63;
                }

                if ((zeroBasedIdx + 3) < CountTargetCols) {
                    nTmpI = tmpDataIdx + (zeroBasedIdx + 3) * CountTargetCols;
                    MyYData[nTmpI] += 2;
                    if (MyYData[nTmpI] > 63)
                        MyYData[nTmpI] = 63;
                }

                tmpDataIdx++;
            }
        }

        // Assumes Framework is in place for bands and channels as:
        // h t h t h t h t h t h t h t h t h t h t h t h t h t h t h 
        // Assumes Green-based minimum bar trim of HEATMAP_Y_VALUE_TRIM
        // DbmVals as Negative Numbers will be directly 
        // applied to graph, hence this function introduces
        // the inverted copy of the array for use output charting
        private void PrepareTopoData(float[] afScannedBands_PositiveDbm, int iNBands, ref float[] afTopoRow_PositiveDbm, ref bool[] abIsSpaceBins) {
            // Scratch buffers sized to MAX_SUPPORTED_WIFI_CHANNELS. iNBands must not exceed that
            // size.
            float[] afTmpDbm = new float[CalvaTro.DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
            int[] aiTmpDbmIdx = new int[CalvaTro.DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
            Array.Clear(afTmpDbm, 0, CalvaTro.DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS);
            Array.Clear(aiTmpDbmIdx, 0, CalvaTro.DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS);

            // Copy in from top, store in flipped orientation
            for (int counterI = 0; counterI < iNBands; counterI++) {
                afTmpDbm[counterI] = afScannedBands_PositiveDbm[counterI];

                // Apply Thresholding
                if (afTmpDbm[counterI] > -1 * CalvaTro.DataGlobals.ScanBaselineValue_dBm)
                    afTmpDbm[counterI] = -1 * CalvaTro.DataGlobals.ScanBaselineValue_dBm;
            }

            // Zero Peak Memory
            for (int counterI = 0; counterI < RaldaVan.BasicHeatmap2.MAX_COLS; counterI++)
                afTopoRow_PositiveDbm[counterI] = -1 * CalvaTro.DataGlobals.ScanBaselineValue_dBm;

            // Do Fast Logic In-Place
            int iMinSpaceToPad = 1; // Typical of 1.3
            // The layout is 13 channels: ten of them 7 columns wide and three 6 columns wide, each
            // followed by one gap column. That gives 88 columns in all, within MAX_COLS = 100.
            int[] iChannelPadding = { 7, 7, 7, 7, 7, 7, 7, 7, 7, 7, 6, 6, 6 }; // Typical for optimal channel spread
            int nActualChannels = 13;

            int iTmpDestIdx = 0;

            for (int counterI = 0; counterI < nActualChannels; counterI++) {
                // Set Channel
                for (int counterJ = 0; counterJ < iChannelPadding[counterI]; counterJ++) {
                    // Every write is bounds-checked, so a smaller MAX_COLS only truncates the
                    // layout.
                    if (iTmpDestIdx < RaldaVan.BasicHeatmap2.MAX_COLS) {
                        abIsSpaceBins[iTmpDestIdx] = false;
                        afTopoRow_PositiveDbm[iTmpDestIdx] = afTmpDbm[counterI];
                        iTmpDestIdx++;
                    }
                }

                // Set space with zero (length of padding)
                for (int counterJ = 0; counterJ < iMinSpaceToPad; counterJ++) {
                    if (iTmpDestIdx < RaldaVan.BasicHeatmap2.MAX_COLS) {
                        abIsSpaceBins[iTmpDestIdx] = true;

                        iTmpDestIdx++;
                    }
                }

                if (iTmpDestIdx >= RaldaVan.BasicHeatmap2.MAX_COLS)
                    break;
            }

            // Nullify the extra's
            for (int counterI = iTmpDestIdx; counterI < RaldaVan.BasicHeatmap2.MAX_COLS; counterI++)
                abIsSpaceBins[counterI] = true;
        }

        /// <summary>
        /// Converts the integer readings to floats and hands off to the float overload.
        /// </summary>
        public void UpdateData(int[] aiScannedBands_PositiveDbm, int iNBands) {
            float[] afScannedBands_PositiveDbm = new float[iNBands];
            for (int counterI = 0; counterI < iNBands; counterI++)
                afScannedBands_PositiveDbm[counterI] = (float)aiScannedBands_PositiveDbm[counterI];
            UpdateData(afScannedBands_PositiveDbm, iNBands);
        }

        /// <summary>
        /// Order matters: resize if needed, lay out the bands, set X and Z, fade and add to Y,
        /// clear the gaps, then push the data and draw the annotations. Any exception skips the
        /// push, so the control keeps its last data.
        /// </summary>
        public void UpdateData(float[] afScannedBands_PositiveDbm, int iNBands) {
            if (IsDisposed)
                return;

            try {
                // re-set graph before firing
                if (RaldaVan.BasicHeatmap2.MAX_COLS != PeData.Points) {
                    PeData.Points = RaldaVan.BasicHeatmap2.MAX_COLS;
                    CreateChart();
                }

                bool[] abIsSpaceBins = new bool[RaldaVan.BasicHeatmap2.MAX_COLS];
                float[] afTopoRow_PositiveDbm = new float[RaldaVan.BasicHeatmap2.MAX_COLS];

                PrepareTopoData(afScannedBands_PositiveDbm, iNBands, ref afTopoRow_PositiveDbm, ref abIsSpaceBins);

                PrepareXZData_I(RaldaVan.BasicHeatmap2.MAX_COLS);
                PrepareYData_I(afTopoRow_PositiveDbm, RaldaVan.BasicHeatmap2.MAX_COLS);

                int tmpDataIdx = 0;
                // Gap columns are forced to 0 on every row after the Y pass, which keeps the space
                // between channels visible.
                for (int counterI = 0; counterI < CountTargetRows; counterI++) {
                    tmpDataIdx = 0;
                    for (int counterJ = 0; counterJ < CountTargetCols; counterJ++) {
                        if (abIsSpaceBins[counterJ]) {
                            int nTmpI = tmpDataIdx + counterI * CountTargetCols;
                            MyYData[nTmpI] = 0;
                        }

                        tmpDataIdx++;
                    }
                }

                // Push Data To Control
                Api.PEvset(PeSpecial.HObject, 2135, MyXData, m_nTotalPoints);
                Api.PEvset(PeSpecial.HObject, 2900, MyYData, m_nTotalPoints);
                Api.PEvset(PeSpecial.HObject, 2140, MyZData, m_nTotalPoints);


                UpdateAlertThreshold();
                DrawBandsAnnotations(13);
            }
            catch (Exception) {
                // do nothing will revert to last if fail
            }

        }

        /// <summary>
        /// For the Scout app the dBm threshold is mapped onto the current Y range; otherwise the
        /// raw setting is used as a Y value. The line annotation uses slot 13 and the graph
        /// annotations use slots 14 and 15, which stay clear of channel label slots 0 to 12.
        /// </summary>
        public void UpdateAlertThreshold() {
            double ctrlMin = PeGrid.Configure.ManualMinY;
            double ctrlMax = PeGrid.Configure.ManualMaxY;

            // Draw the Alert Threshold Line
            int iAlertLine = CalvaTro.DataGlobals.AlertThresholdForMonitoredFrequencies;
            if (CalvaTro.DataGlobals.ThisApp == CalvaTro.WhichAppIsRunning.Scout)
                iAlertLine = CalvaTro.Helpers.SignalStrength_DbmToRaw_Baseline_Generic(CalvaTro.DataGlobals.AlertThresholdForMonitoredFrequencies, (int)PeGrid.Configure.ManualMinY, (int)PeGrid.Configure.ManualMaxY);

            PeAnnotation.Show = true;
            PeFont.LineAnnotationTextSize = 110;
            PeAnnotation.Line.YAxis[13] = iAlertLine;
            PeAnnotation.Line.YAxisType[13] = LineAnnotationType.ThinSolid;
            PeAnnotation.Line.YAxisColor[13] = System.Drawing.Color.FromArgb(255, 0, 0);
            PeAnnotation.Line.YAxisText[13] = "               Alert Threshold";
            PeAnnotation.Line.YAxisAxis[13] = 0;

            // Draw the demarkation line after setting it all
	        PeAnnotation.Graph.Y[14] = iAlertLine;
	        PeAnnotation.Graph.X[14] = 1;
	        PeAnnotation.Graph.Type[14] = (int)GraphAnnotationType.NoSymbol;
	        PeAnnotation.Graph.Color[14] = System.Drawing.Color.FromArgb(255, 0, 0);
            PeAnnotation.Graph.Text[14] = "";

            PeAnnotation.Graph.Y[15] = iAlertLine;
            PeAnnotation.Graph.X[15] = 10;
	        PeAnnotation.Graph.Type[15] = (int)GraphAnnotationType.NoSymbol;
	        PeAnnotation.Graph.Color[15] = System.Drawing.Color.FromArgb(255, 0, 0);
            PeAnnotation.Graph.Text[15] = "";
            
	        this.Refresh();
        }

        /// <summary>
        /// Puts one channel number label per channel at Y = -7, below row 0. Each X position builds
        /// on the one before it: the start is min + interval / 4, and shiftFactor adds a gap to
        /// each step. For example, with X from 0 to 100 and 13 channels, the interval is about
        /// 7.69, so label 1 sits at about 1.92 and label 2 at about 9.62.
        /// </summary>
        public void DrawBandsAnnotations(int iNChannels) {
	        double ctrlMinY = PeGrid.Configure.ManualMinY;
	        double ctrlMaxY = PeGrid.Configure.ManualMaxY;

            double ctrlMinX = PeGrid.Configure.ManualMinX;
            double ctrlMaxX = PeGrid.Configure.ManualMaxX;

	        PeFont.GraphAnnotationTextSize = 100;

	        var annotationInterval = (ctrlMaxX - ctrlMinX) / iNChannels;
	        // shiftFactor has exactly 13 entries, so iNChannels must not exceed 13 or the loop
	        // will index past its end.
	        var shiftFactor = new double[13] { 0,           annotationInterval,         annotationInterval,         annotationInterval,
                                               annotationInterval * 1.05,              annotationInterval * 1.05, annotationInterval * 1.05,
                                               annotationInterval * 1.05,              annotationInterval * 1.05, annotationInterval * 1.05,
                                               annotationInterval * 1.05,              annotationInterval * 0.85, annotationInterval * 0.90 };

	        var constXPos = ctrlMinX + annotationInterval/4;
	        for (int counterI = 0; counterI < iNChannels; counterI++) {
	            PeAnnotation.Graph.X[counterI] = constXPos + shiftFactor[counterI];
	            PeAnnotation.Graph.Y[counterI] = -7;
                PeAnnotation.Graph.Type[counterI] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
	            PeAnnotation.Graph.Color[counterI] = System.Drawing.Color.FromArgb(255, 255, 255);
	            PeAnnotation.Graph.Text[counterI] = (counterI + 1).ToString();

                // The next label is placed relative to this one, so the adjustments add up from
                // left to right.
                constXPos = PeAnnotation.Graph.X[counterI];
	        }

	        CommitProperties();
        }

        //===================================================================
        // CHART INITIALIZATION
        //===================================================================

        new public void CreateChart() {
            // This hides the base CreateChart instead of overriding it, so a call made through a
            // BasicHeatmap2 reference skips these settings.
            base.CreateChart();

            // Graph Specific Settings
            BRAVATIX_XAxisLabel = PeString.XAxisLabel = "Channel";

            // Setting this to black allows us to see channel lines while maintaining the transparency on the spectrum chart
            PeColor.SubsetColors[0] = System.Drawing.Color.FromArgb(0, 0, 0);

            // Use Manual scaling these controls do NOT behave with Autoscale
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, 0, RaldaVan.BasicHeatmap2.MAX_COLS);

            // Manually Control the Y Axis using the Tam Min Max Controls
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;   // Must init for ProEssentials 5.1
            PeGrid.Configure.ManualMinY = RaldaVan.BasicHeatmap2.MIN_YVALUE_ANNOTATIONS;
            // Y runs from -9 to 95. The space below row 0 holds the labels at -7.
            PeGrid.Configure.ManualMaxY = 95;

            // Use Par 4.6 Y Axis Custom Gridlines XY - NO Auto Grid
            PeGrid.WorkingAxis = 0;
            PeGrid.Option.CustomGridNumbersY = true;
            PeGrid.Option.CustomGridNumbersX = false;
            PeGrid.LineControl = GridLineControl.None;  // Turn off ProEssentials Default Gridlines
            PeGrid.Option.ShowXAxis = ShowAxis.LabelOnly;

            PeAnnotation.Line.XAxisShow = true;
            PeAnnotation.Line.TextSize = 120;

            // Clear Out By Default
            for (int counterI = 0; counterI < CalvaTro.DataGlobals.MAX_SCANNED_BANDS; counterI++)
                PeAnnotation.Graph.Text[counterI] = "";

            DrawBandsAnnotations(CalvaTro.DataGlobals.MAX_SCANNED_BANDS);

            CommitProperties();
        }

    }
}
