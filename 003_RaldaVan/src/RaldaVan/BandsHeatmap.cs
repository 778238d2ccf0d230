/*
 * Renders per-band scan power readings as a heatmap timecourse, one row per sweep, using the
 * channel heatmap layout from BasicChannelHeatmap. Construction first runs the base constructor,
 * which builds a channel chart. It then resizes rows for MAX_SCANNED_BANDS bands and rebuilds the
 * chart with its own palette, baseline-filled rows and band number labels. Each call to
 * UpdateData_Real turns one scan into a fixed-width row through UpdateData_CircQ_I and appends it
 * to the shared CircQData queue. It then redraws every stored sweep after clamping and ScaleYDataF
 * scaling. Recreate applies caller overrides and rebuilds the chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Summary description for BandsHeatmap.  
    /// </summary>
    public class BandsHeatmap : BasicChannelHeatmap
    {
        #region Constructor
        /// <summary>
        /// The base parameterless constructor runs first and builds a channel chart in AirSleuth
        /// mode. This class then switches to Scout mode and rebuilds the chart for bands.
        /// </summary>
        public BandsHeatmap()
        {
            Constructor_I( ChartingMode.Scout);
        }

        /// <summary>
        /// The base constructor with the same mode builds the channel chart first; Constructor_I
        /// then resizes it for bands.
        /// </summary>
        public BandsHeatmap( ChartingMode eChartingMode ) : base( eChartingMode )
        {
            Constructor_I( eChartingMode );
        }

        /// <summary>
        /// Exposes the queue of sweep rows that UpdateData_CircQ_I appends to and UpdateData_Real
        /// redraws from.
        /// </summary>
        public CircQ GetCircQData()
        {
            return CircQData;
        }

        private void Constructor_I( ChartingMode eChartingMode )
        {
            ThisChartingMode = eChartingMode;

            // Each title and label is written both to the live chart strings and to the BRAVATIX_
            // fields, which Recreate may later overwrite.
            PeString.MainTitle = BRAVATIX_ChartTitle = "Best Channel Heatmap Timecourse";
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "";

            // Set Labels
            PeString.XAxisLabel = BRAVATIX_XAxisLabel = "Channel";
            PeString.YAxisLabel = BRAVATIX_YAxisLabel = "Sweep";

            // Setup charting
            NCHANNELS = CalvaTro.DataGlobals.MAX_SCANNED_BANDS;
            // One channel width beyond the band count is reserved, and UpdateData_CircQ_I fills
            // that tail slot with the baseline. For example, with 20 bands and 10 points per
            // channel, each row would be 210 points.
            MAX_FREQUENCIES = (NCHANNELS + 1) * POINTS_PER_CHANNEL;

            // Must follow the NCHANNELS and MAX_FREQUENCIES assignments, since CreateChart sizes
            // the X range, clears labels and fills baseline rows from them.
            CreateChart();

        } // End of Constructor
        #endregion

        /// <summary>
        /// Each property carries a sentinel meaning "leave unchanged": ChartingMode.Unknown, the
        /// text "&lt;empty&gt;" in any letter case, or -99 for counts. A null string property
        /// throws NullReferenceException from Equals before the chart is rebuilt. MAX_FREQUENCIES
        /// is not recomputed here, so the row width stays as set at construction.
        /// </summary>
        public virtual void Recreate(InitialProperties props)
        {
            if (props.PropChartingMode != ChartingMode.Unknown)
            {
                ThisChartingMode = props.PropChartingMode;
            }
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                BRAVATIX_ChartTitle = props.PropChartTitle;
            }
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                BRAVATIX_ChartSubtitle = props.PropChartSubtitle;
            }
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                BRAVATIX_XAxisLabel = props.PropXAxisLabel;
            }
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                BRAVATIX_YAxisLabel = props.PropYAxisLabel;
            }
            if (props.PropNDataPoints != -99)
            {
                BRAVATIX_NDataPoints = props.PropNDataPoints;
            }
            if (props.PropNSubsets != -99)
            {
                BRAVATIX_NSubsets = props.PropNSubsets;
            }

            // Rebuilding also discards stored sweeps, because CreateChart ends in UpdateData_Zero,
            // which resets CircQData and refills it with baseline rows.
            CreateChart();
        }

        // returns true on success, false on error.
        protected bool UpdateData_CircQ_I(float[] afBandScan_dBm, int iNBands)
        {
            // Builds one row of MAX_FREQUENCIES points from a band scan and appends it to
            // CircQData. On any exception, such as a null array or one shorter than the channel
            // count, it returns false and adds nothing.
            try
            {
                // Row is the sweep, x-axis is the BAND ID from 1 to 20
                //  0 is an "extra" band for offsetting the plot 1 channel above all the other BAND readings,the y axis is the amplitude
                int iNoise = 2;
                int DATA_LEN = MAX_FREQUENCIES;
                float[] aj_data = new float[DATA_LEN];
                int iBandPtsOffset = 0;
                // Only channels whose full width fits in PeData.Points are visited. Only the first
                // NCHANNELS of those read a band value, with band i coming from afBandScan_dBm[i].
                for (int i = 0; i < (PeData.Points / POINTS_PER_CHANNEL); i++)
                {
                    int iSubset = i + 1;

                    if (iSubset >= 1 && iSubset <= NCHANNELS)
                    {
                        // The dBm reading is truncated toward zero to a whole dB, then raised to
                        // the baseline if it falls below it.
                        int iAmp = (int)afBandScan_dBm[i];
                        if (iAmp < CalvaTro.DataGlobals.ScanBaselineValue_dBm)
                        {
                            iAmp = CalvaTro.DataGlobals.ScanBaselineValue_dBm;
                        }

                        for (int j = 0; j < POINTS_PER_CHANNEL; j++)
                        {
                            iBandPtsOffset = (iSubset - 1) * POINTS_PER_CHANNEL + j;
                            aj_data[iBandPtsOffset] = iAmp;
                            // The first and last iNoise points of each channel block are forced to
                            // the baseline, leaving gaps between bands. For example, with 10
                            // points per channel, band index 2 covers points 20 to 29. Points 20,
                            // 21, 28 and 29 get the baseline, and points 22 to 27 hold the
                            // reading.
                            if (j <= (iNoise - 1) || j >= (POINTS_PER_CHANNEL - iNoise))
                            {
                                aj_data[iBandPtsOffset] = CalvaTro.DataGlobals.ScanBaselineValue_dBm;
                            }
                        }
                    }
                }
                // iBandPtsOffset is the last index written, so this fills everything from there on
                // with the baseline instead of the array's default 0. That includes the reserved
                // extra channel. If no band was written, it is still 0 and the whole row becomes
                // baseline.
                for (int i = iBandPtsOffset; i < DATA_LEN; i++ )
                {
                    aj_data[i] = CalvaTro.DataGlobals.ScanBaselineValue_dBm;
                }

                // The row is added only once it is complete, so an exception above leaves the
                // queue unchanged.
                CircQData.Add(aj_data);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps each of the first iPointsPerScan values from dBm onto the heatmap range in place.
        /// The baseline becomes 0 and MAX_AMPLITUDE becomes 100; multiplying by 2.55 gives 0 to
        /// 255. The result is then multiplied by the slider factor, divided by SCALE_VAL_HEATMAP,
        /// and clamped to 0 to 63. For example, with a -110 dBm baseline, a -70 reading becomes 40,
        /// then 50 after the 100/80 factor, 127.5 after 2.55, and 31.875 after dividing by 4 with
        /// slider 1.0.
        /// </summary>
        public void ScaleYDataF(ref float[] afScanRow, int iPointsPerScan)
        {
            double dRowValue = 0.0;
            for (int i = 0; i < iPointsPerScan; i++)
            {
                const int MAX_AMPLITUDE = -30; // for sinads345nan, ~-28 best we can do
                // Negating the baseline lets the addition below shift every reading so that the
                // baseline lands on 0.
                int iMin = -1 * (CalvaTro.DataGlobals.ScanBaselineValue_dBm);
                dRowValue = (double)afScanRow[i] + iMin;
                // If the baseline equals -30 dBm, the divisor is zero and every value goes to
                // infinity or BravaTix.
                double dScalingFactor = 100.0 / (iMin + MAX_AMPLITUDE);
                dRowValue *= dScalingFactor;
                dRowValue *= 2.55;
                dRowValue = dRowValue * HeatmapSliderScalingFactor;
                // With a slider factor above 1, results can pass 63; they are clamped to the range
                // ends rather than wrapped.
                afScanRow[i] = (float)dRowValue / (float)BasicChannelHeatmap.SCALE_VAL_HEATMAP;
                if (afScanRow[i] < BasicChannelHeatmap.MIN_VAL_HEATMAP)
                {
                    afScanRow[i] = BasicChannelHeatmap.MIN_VAL_HEATMAP;
                }
                else if (afScanRow[i] > BasicChannelHeatmap.MAX_VAL_HEATMAP)
                {
                    afScanRow[i] = BasicChannelHeatmap.MAX_VAL_HEATMAP;
                }
            }
        }
        /// <summary>
        /// Adds one band scan to the sweep queue and redraws every stored sweep. The return value
        /// of UpdateData_CircQ_I is not checked, so if the row cannot be built, the redraw still
        /// runs with the earlier sweeps. Returns false if the control is disposed or any step
        /// throws.
        /// </summary>
        public bool UpdateData_Real(float[] afBandScan_dBm, int iNBands)
        {
            int DATA_LEN = MAX_FREQUENCIES;
            Object[] aiSweeps = null;
            float[] afGraphDataRow = new float[DATA_LEN];

            try
            {
                if (IsDisposed == true) { return false; }

                // Just create a dummy ySaveData array.
                //
                double dMinX = PeGrid.Configure.ManualMinX;
                double dMaxX = PeGrid.Configure.ManualMaxX;
                double dDivisions = (dMaxX - dMinX) / DATA_LEN;

                // Step 1: Add in current row of data into the circular queue.
                UpdateData_CircQ_I(afBandScan_dBm, iNBands);

                // Step 2: Get the data back, but this time rotated so that data is in order.
                aiSweeps = CircQData.GetSamplesInOrder();
                ((float[])aiSweeps[0]).CopyTo(afGraphDataRow, 0);

                // iOffsetIndex runs across all sweeps, so sweep s, point p lands at s * DATA_LEN +
                // p. MyXData, MyYData and MyZData must therefore hold at least PeData.Subsets *
                // DATA_LEN entries.
                int iOffsetIndex = 0;
                for (int iSweepCount = 0; iSweepCount < PeData.Subsets; iSweepCount++)
                {
                    // A null entry ends the loop. Flat-array entries past it keep their earlier
                    // values, yet the counts sent below still cover all PeData.Subsets sweeps.
                    if (aiSweeps[iSweepCount] == null)
                    {
                        break;
                    }

                    ((float[])aiSweeps[iSweepCount]).CopyTo(afGraphDataRow, 0);
                    // Set any values that are < the sinads noise floor to be equal to the
                    // sinads noise floor.
                    int iPointCount = 0;
                    for (; iPointCount < DATA_LEN; iPointCount++)
                    {
                        if (afGraphDataRow[iPointCount] < CalvaTro.DataGlobals.ScanBaselineValue_dBm)
                        {
                            afGraphDataRow[iPointCount] = CalvaTro.DataGlobals.ScanBaselineValue_dBm;
                        }
                    }

                    // We are on the fly scaling the data to the chart dimensions using a 
                    // scaling factor from the user slider rather than permanently scaling 
                    // the data in the data array.
                    //
                    ScaleYDataF(ref afGraphDataRow, DATA_LEN);

                    for (iPointCount = 0; iPointCount < DATA_LEN; iPointCount++)
                    {
                        // X is the plain point index, matching the 0 to MAX_FREQUENCIES X range
                        // set in CreateChart. Z is the 1-based sweep number. Y is the scaled value
                        // truncated to a whole number, so 31.875 becomes 31.
                        MyXData[iOffsetIndex] = iPointCount;
                        MyZData[iOffsetIndex] = iSweepCount + 1;
                        MyYData[iOffsetIndex] = (int)afGraphDataRow[iPointCount];
                        iOffsetIndex++;
                    }
                }

                // All three flat arrays are pushed to the chart handle, with a count covering
                // every sweep slot.
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2135, MyXData, PeData.Subsets * DATA_LEN);
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2900, MyYData, PeData.Subsets * DATA_LEN);
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2140, MyZData, PeData.Subsets * DATA_LEN);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// create annotation on x axis.
        /// </summary>
        /// <param name="iNChannels">number of channels</param>
        public virtual void DrawBandsAnnotations(int iNChannels)
        {
            // Places labels 1 to iNChannels below the plot at Y = -8, inside the strip opened by
            // the base class's Y minimum of -9. The first label sits 8 percent into the X range.
            // Labels are spaced by the X width divided by 0.98 times the count, and both values
            // are truncated to whole units.
            double dMinY = PeGrid.Configure.ManualMinY;
            double dMaxY = PeGrid.Configure.ManualMaxY;
            double dMinX = PeGrid.Configure.ManualMinX;
            double dMaxX = PeGrid.Configure.ManualMaxX;

            PeFont.GraphAnnotationTextSize = 90;

            int iOffset = (int)(dMinX + (dMaxX - dMinX) * 0.08);
            // For example, with an X range of 0 to 210 and 20 bands, the offset is 16 and the
            // spacing 10, so label 1 is at 16 and label 8 at 86.
            int iSpacing = (int)((dMaxX - dMinX) / (iNChannels * 0.98));
            // Clear Annotations first.
            for (int i = 0; i < iNChannels; i++)
            {
                PeAnnotation.Graph.X[i] = iOffset + (i * iSpacing);
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.Black;
                PeAnnotation.Graph.Text[i] = "";
            }
            for (int i = 0; i < iNChannels; i++)
            {
                switch (i + 1)
                {
                    // From the ninth label on, the offset is one unit larger and stays so,
                    // shifting labels 9 and up right by one. In the example above, label 9 lands
                    // at 97 instead of 96.
                    case 9:
                        iOffset++;
                        break;
                }
                PeAnnotation.Graph.X[i] = iOffset + (i * iSpacing);
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                // The clearing pass above used black with empty text; the real labels are white.
                PeAnnotation.Graph.Color[i] = Color.FromArgb(255, 255, 255);
                PeAnnotation.Graph.Text[i] = (i + 1).ToString();
            }
        } // End of DrawAnnotationsOnX.

        /// <summary>
        /// create chart using predefined specifications.
        /// </summary>
        public void CreateChart()
        {
            // Hides the base class's CreateChart; the base constructor still calls its own
            // version, while this one runs from Constructor_I and Recreate. Unlike the base
            // version, it does not itself set the plot method, legend or axis options.
            if (IsDisposed == true) { return; }

            CreateChartCommon_I();

            pecommon.SetXScalingMode(Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax, 0, MAX_FREQUENCIES);

            // Z is fixed to the full 0 to 63 heatmap range, matching the clamped output of
            // ScaleYDataF.
            PeGrid.Configure.ManualScaleControlZ = Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinZ = MIN_VAL_HEATMAP;
            PeGrid.Configure.ManualMaxZ = MAX_VAL_HEATMAP;
            PeGrid.Configure.ManualZAxisLine = 1;

            // A 64-entry palette, one color per possible Z value, runs from blue at index 0
            // through green near 32 to red at 63.
            PeColor.SubsetColors[63] = Color.FromArgb(255, 0, 0);
            PeColor.SubsetColors[62] = Color.FromArgb(253, 16, 0);
            PeColor.SubsetColors[61] = Color.FromArgb(252, 32, 0);
            PeColor.SubsetColors[60] = Color.FromArgb(251, 48, 0);
            PeColor.SubsetColors[59] = Color.FromArgb(250, 64, 0);
            PeColor.SubsetColors[58] = Color.FromArgb(249, 80, 0);
            PeColor.SubsetColors[57] = Color.FromArgb(248, 96, 0);
            PeColor.SubsetColors[56] = Color.FromArgb(247, 112, 0);
            PeColor.SubsetColors[55] = Color.FromArgb(246, 127, 0);
            PeColor.SubsetColors[54] = Color.FromArgb(245, 143, 0);
            PeColor.SubsetColors[53] = Color.FromArgb(244, 158, 0);
            PeColor.SubsetColors[52] = Color.FromArgb(243, 173, 0);
            PeColor.SubsetColors[51] = Color.FromArgb(242, 188, 0);
            PeColor.SubsetColors[50] = Color.FromArgb(241, 203, 0);
            PeColor.SubsetColors[49] = Color.FromArgb(240, 217, 0);
            PeColor.SubsetColors[48] = Color.FromArgb(239, 232, 0);
            PeColor.SubsetColors[47] = Color.FromArgb(230, 238, 0);
            PeColor.SubsetColors[46] = Color.FromArgb(214, 237, 0);
            PeColor.SubsetColors[45] = Color.FromArgb(197, 236, 0);
            PeColor.SubsetColors[44] = Color.FromArgb(181, 235, 0);
            PeColor.SubsetColors[43] = Color.FromArgb(165, 234, 0);
            PeColor.SubsetColors[42] = Color.FromArgb(150, 233, 0);
            PeColor.SubsetColors[41] = Color.FromArgb(134, 232, 0);
            PeColor.SubsetColors[40] = Color.FromArgb(118, 231, 0);
            PeColor.SubsetColors[39] = Color.FromArgb(103, 230, 0);
            PeColor.SubsetColors[38] = Color.FromArgb(88, 229, 0);
            PeColor.SubsetColors[37] = Color.FromArgb(72, 228, 0);
            PeColor.SubsetColors[36] = Color.FromArgb(57, 227, 0);
            PeColor.SubsetColors[35] = Color.FromArgb(42, 226, 0);
            PeColor.SubsetColors[34] = Color.FromArgb(28, 225, 0);
            PeColor.SubsetColors[33] = Color.FromArgb(13, 224, 0);
            PeColor.SubsetColors[32] = Color.FromArgb(0, 223, 0);
            PeColor.SubsetColors[31] = Color.FromArgb(0, 222, 15);
            PeColor.SubsetColors[30] = Color.FromArgb(0, 221, 29);
            PeColor.SubsetColors[29] = Color.FromArgb(0, 220, 43);
            PeColor.SubsetColors[28] = Color.FromArgb(0, 219, 57);
            PeColor.SubsetColors[27] = Color.FromArgb(0, 218, 71);
            PeColor.SubsetColors[26] = Color.FromArgb(0, 217, 85);
            PeColor.SubsetColors[25] = Color.FromArgb(0, 216, 98);
            PeColor.SubsetColors[24] = Color.FromArgb(0, 215, 112);
            PeColor.SubsetColors[23] = Color.FromArgb(0, 214, 125);
            PeColor.SubsetColors[22] = Color.FromArgb(0, 213, 138);
            PeColor.SubsetColors[21] = Color.FromArgb(0, 212, 151);
            PeColor.SubsetColors[20] = Color.FromArgb(0, 211, 164);
            PeColor.SubsetColors[19] = Color.FromArgb(0, 210, 177);
            PeColor.SubsetColors[18] = Color.FromArgb(0, 209, 190);
            PeColor.SubsetColors[17] = Color.FromArgb(0, 208, 202);
            PeColor.SubsetColors[16] = Color.FromArgb(0, 199, 207);
            PeColor.SubsetColors[15] = Color.FromArgb(0, 184, 206);
            PeColor.SubsetColors[14] = Color.FromArgb(0, 170, 205);
            PeColor.SubsetColors[13] = Color.FromArgb(0, 156, 204);
            PeColor.SubsetColors[12] = Color.FromArgb(0, 142, 203);
            PeColor.SubsetColors[11] = Color.FromArgb(0, 128, 202);
            PeColor.SubsetColors[10] = Color.FromArgb(0, 115, 201);
            PeColor.SubsetColors[9] = Color.FromArgb(0, 101, 200);
            PeColor.SubsetColors[8] = Color.FromArgb(0, 88, 199);
            PeColor.SubsetColors[7] = Color.FromArgb(0, 75, 198);
            PeColor.SubsetColors[6] = Color.FromArgb(0, 62, 197);
            PeColor.SubsetColors[5] = Color.FromArgb(0, 49, 196);
            PeColor.SubsetColors[4] = Color.FromArgb(0, 36, 195);
            PeColor.SubsetColors[3] = Color.FromArgb(0, 23, 194);
            PeColor.SubsetColors[2] = Color.FromArgb(0, 10, 193);
            PeColor.SubsetColors[1] = Color.FromArgb(0, 0, 192);
            PeColor.SubsetColors[0] = Color.FromArgb(13, 0, 191);

            for (int i = 0; i < NCHANNELS; i++)
            {
                PeAnnotation.Graph.Text[i] = "";
            }

            // Fills every sweep with baseline rows. UpdateData_Zero also draws channel labels, so
            // band labels are drawn afterwards to replace them.
            UpdateData_Zero(-130);
            DrawBandsAnnotations(NCHANNELS);

        } // End of CreateChart
    }
} 
