/*
 * Sets up a contour-colored heatmap chart of channel data, one row per sweep, and feeds it test,
 * zero or baseline rows through a circular queue of sweeps. The constructor sizes rows to one
 * channel width beyond MAX_EAGLE24x_CHANNELS. CreateChart then configures the chart and ends with
 * UpdateData_Zero. UpdateData_Zero refills CircQData, converts each stored row into flat X, Y and
 * Z arrays, pushes them to the chart and labels the channels below the plot.
 * DrawChannelAnnotations numbers channels from 1, or uses fixed 5x channel numbers in Radio5x
 * mode.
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
    /// Summary description for BasicChannelHeatmap. 
    /// </summary>
    public class BasicChannelHeatmap : MyPesgo
    {
        /// <summary>
        /// normal range of positive values.
        /// </summary>
        public const int MAX_VAL_HEATMAP = 63;
        public const int MIN_VAL_HEATMAP = 0;
        /// <summary>
        /// Scaled rows are clamped to MIN_VAL_HEATMAP through MAX_VAL_HEATMAP. SCALE_VAL_HEATMAP
        /// divides a 0 to 255 value down into that range, since 255 / 4 is 63.75.
        /// </summary>
        public const double SCALE_VAL_HEATMAP = 4;
        /// <summary>
        /// Total of 19 channels.
        /// </summary>
        public static int[] s_aiAvailabelChannels_5x = { 36, 40, 44, 48, 52, 56, 60, 64, 100, 104, 108, 112, 116, 120, 124, 128, 132, 136, 140 };
        /// <summary>
        /// Copied into MinYCoordinate, this lowers the Y axis start to -9 so that channel labels
        /// drawn at Y = -8 fit below the data.
        /// </summary>
        protected static int MIN_YVALUE_ANNOTATIONS = -9;

        // Slider from user-interface that is used to scale the values.
        public float HeatmapSliderScalingFactor
        {
            get { return m_fHeatmapSliderScalingFactor; }
            set { m_fHeatmapSliderScalingFactor = value; }
        }
        /// <summary>
        /// Defaults to 1.0, which leaves values unscaled. BandsHeatmap.ScaleYDataF multiplies by
        /// it, and the test and zero updates pass it to RescaleScanRowForHeatmapChartF.
        /// </summary>
        private float m_fHeatmapSliderScalingFactor = 1.0f;

        /// <summary>
        /// Seeded from the clock's tick count cast to int.
        /// </summary>
        protected System.Random Rand_Num = new System.Random((int)DateTime.Now.Ticks);
        protected int m_nSinCounter = 1;

        #region Constructor
        public BasicChannelHeatmap()
        {
            // Without an explicit mode, AirSleuth is used.
            Constructor_I(ChartingMode.AirSleuth);
        }
        public BasicChannelHeatmap( ChartingMode eChartingMode )
        {
            Constructor_I( eChartingMode );
        }
        private void Constructor_I( ChartingMode eChartingMode )
        {
            ThisChartingMode = eChartingMode;

            // Every mode falls into the same empty case, so the mode has no effect during
            // construction beyond being stored.
            switch( ThisChartingMode )
            {
                case ChartingMode.AirSleuth:
                default:

                    break;
            }

            // Initialize Titles
            BRAVATIX_ChartTitle = "BasicChannelHeatmap -- Title";
            BRAVATIX_ChartSubtitle = "BasicChannelHeatmap -- SubTitle";

            // Setup charting
            NCHANNELS = CalvaTro.DataGlobals.MAX_EAGLE24x_CHANNELS;
            // One channel width beyond NCHANNELS is reserved. For example, with 14 channels and 10
            // points per channel, a row would be 150 points.
            MAX_FREQUENCIES = (NCHANNELS + 1) * POINTS_PER_CHANNEL;
            BRAVATIX_NSubsets = (int)MAX_SWEEPS;
            BRAVATIX_NDataPoints = MAX_FREQUENCIES;

            BRAVATIX_XAxisLabel = "Channel";
            BRAVATIX_YAxisLabel = "Sweep";

            // Must be set before CreateChart, which copies it into the Y axis minimum.
            MinYCoordinate = MIN_YVALUE_ANNOTATIONS;

            // Calls this class's CreateChart even while building a BandsHeatmap, because
            // CreateChart is not virtual.
            CreateChart();

        } // End of Constructor
        #endregion

        /// <summary>
        /// Appends one synthetic staircase row, then redraws all stored sweeps. Channel index i
        /// gets the value i * 7 before rescaling, so index 0 is 0 and index 9 is 63, the top of the
        /// heatmap range. The first and last two points of each channel are 0. Returns false if
        /// CircQData is null, the control is disposed or any step throws.
        /// </summary>
        public override bool UpdateData_Test()
        {
            if (CircQData == null)
            {
                return false;
            }
            float[] aj_data = new float[MAX_FREQUENCIES];
            Object[] aiSweeps = null;
            float[] afGraphDataRow = new float[MAX_FREQUENCIES];

            try
            {
                if (IsDisposed == true) { return false; }

                // Create realistic looking data for testing.
                //
                int iNoise = 2;
                for (int i = 0; i < (PeData.Points / POINTS_PER_CHANNEL); i++)
                {
                    for (int j = 0; j < POINTS_PER_CHANNEL; j++)
                    {
                        int iSubset = i + 1;
                        aj_data[(iSubset - 1) * POINTS_PER_CHANNEL + j] = i * 7;
                        if (j <= (iNoise - 1) || j >= (POINTS_PER_CHANNEL - iNoise))
                        {
                            aj_data[(iSubset - 1) * POINTS_PER_CHANNEL + j] = 0;
                        }
                    }
                }

                CircQData.Add(aj_data);

                // Just create a dummy ySaveData array.
                //
                double dMinX = PeGrid.Configure.ManualMinX;
                double dMaxX = PeGrid.Configure.ManualMaxX;
                // Points are spread evenly over the manual X range: point i sits at dMinX + i *
                // dDivisions, so the last point falls one step short of dMaxX.
                double dDivisions = (dMaxX - dMinX) / MAX_FREQUENCIES;
                aiSweeps = CircQData.GetSamplesInOrder( );
                ((float[])aiSweeps[0]).CopyTo( afGraphDataRow, 0 );

                // We are on the fly scaling the data to the chart dimensions using a 
                // scaling factor from the user slider rather than permanently scaling 
                // the data in the data array.
                //
                int iOffsetIndex = 0;
                for (int iSweepCount = 0; iSweepCount < PeData.Subsets; iSweepCount++)
                {
                    if (aiSweeps[iSweepCount] == null)
                    {
                        break;
                    }

                    ((float[])aiSweeps[iSweepCount]).CopyTo(afGraphDataRow, 0);
                    // Rescaling works on the copied row, so the stored rows keep their raw values
                    // and a slider change shows on the next redraw.
                    PeCommon.RescaleScanRowForHeatmapChartF(ThisChartingMode, HeatmapSliderScalingFactor, 100.0f, ref afGraphDataRow, MAX_FREQUENCIES);
                    for (int i = 0; i < MAX_FREQUENCIES; i++)
                    {
                        MyXData[iOffsetIndex] = (float)(dMinX + (i * dDivisions));
                        MyZData[iOffsetIndex] = iSweepCount + 1;
                        MyYData[iOffsetIndex] = afGraphDataRow[i];
                        iOffsetIndex++;
                    }
                }

                // Only Y and Z are sent here; X positions are pushed by UpdateData_Zero.
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2900, MyYData, PeData.Subsets * MAX_FREQUENCIES);
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2140, MyZData, PeData.Subsets * MAX_FREQUENCIES);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        public override bool UpdateData_Zero()
        {
            // Mode 0 fills every sweep with zeros.
            return UpdateData_Zero(0);
        }
        /// <summary>
        /// Clears CircQData and refills it with PeData.Subsets identical rows, then redraws them
        /// all and relabels the channels. iWhichMode 0 gives all zeros, -130 gives the scan
        /// baseline everywhere, and any other value gives the i * 7 staircase. Row sizes and loop
        /// bounds come from PeData.Points here, not MAX_FREQUENCIES.
        /// </summary>
        public override bool UpdateData_Zero(int iWhichMode)
        {
            if (CircQData == null)
            {
                return false;
            }
            CircQData.Reset();
            float[] aj_data = new float[PeData.Points];
            Object[] aiSweeps = null;
            float[] afGraphDataRow = new float[PeData.Points];

            try
            {
                if (IsDisposed == true) { return false; }

                // Create realistic looking data for testing.
                //
                int iNoise = 2;
                for (int k = 0; k < PeData.Subsets; k++)
                {
                    for (int i = 0; i < (PeData.Points / POINTS_PER_CHANNEL); i++)
                    {
                        for (int j = 0; j < POINTS_PER_CHANNEL; j++)
                        {
                            int iSubset = i + 1;
                            if (iWhichMode == 0) 
                            {
                                aj_data[(iSubset - 1) * POINTS_PER_CHANNEL + j] = 0;
                            }
                            else if( iWhichMode ==-130 )
                            {
                                aj_data[(iSubset - 1) * POINTS_PER_CHANNEL + j] = CalvaTro.DataGlobals.ScanBaselineValue_dBm;
                            }
                            else
                            {
                                aj_data[(iSubset - 1) * POINTS_PER_CHANNEL + j] = i * 7;
                            }
                            // Edge points of each channel get the baseline in the -130 mode and 0
                            // otherwise, so baseline rows show no gaps.
                            if (j <= (iNoise - 1) || j >= (POINTS_PER_CHANNEL - iNoise))
                            {
                                if (iWhichMode == -130)
                                {
                                    aj_data[(iSubset - 1) * POINTS_PER_CHANNEL + j] = CalvaTro.DataGlobals.ScanBaselineValue_dBm;
                                }
                                else
                                {
                                    aj_data[(iSubset - 1) * POINTS_PER_CHANNEL + j] = 0;
                                }
                            }
                        }
                    }

                    // The row content does not change between passes, so every sweep holds the
                    // same values.
                    CircQData.Add(aj_data);
                }

                // Just create a dummy ySaveData array.
                //
                double dMinX = PeGrid.Configure.ManualMinX;
                double dMaxX = PeGrid.Configure.ManualMaxX;
                double dDivisions = (dMaxX - dMinX) / PeData.Points;
                aiSweeps = CircQData.GetSamplesInOrder( );
                ((float[])aiSweeps[0]).CopyTo( afGraphDataRow, 0 );

                // We are on the fly scaling the data to the chart dimensions using a 
                // scaling factor from the user slider rather than permanently scaling 
                // the data in the data array.
                //
                int iOffsetIndex = 0;
                for (int iSweepCount = 0; iSweepCount < PeData.Subsets; iSweepCount++)
                {
                    if( aiSweeps[iSweepCount] == null )
                    {
                        break;
                    }

                    ((float[])aiSweeps[iSweepCount]).CopyTo( afGraphDataRow, 0 );
                    PeCommon.RescaleScanRowForHeatmapChartF( ThisChartingMode, HeatmapSliderScalingFactor, 100.0f, ref afGraphDataRow, PeData.Points );
                    for (int i = 0; i < PeData.Points; i++)
                    {
                        MyXData[iOffsetIndex] = (float)(dMinX + (i * dDivisions));
                        MyZData[iOffsetIndex] = iSweepCount + 1;
                        MyYData[iOffsetIndex] = afGraphDataRow[i];
                        iOffsetIndex++;
                    }
                }

                // Unlike the other updates, X is pushed here as well, using the evenly spread
                // positions computed above.
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2135, MyXData, (PeData.Subsets * PeData.Points));

                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2900, MyYData, PeData.Subsets * PeData.Points);
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, 2140, MyZData, PeData.Subsets * PeData.Points);

                // Labels are redrawn on every zero update. An exception from them, such as from
                // more than 19 channels in Radio5x mode, is caught and returns false.
                DrawChannelAnnotations(NCHANNELS);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is called whenever new data is acquired.
        /// </summary>
        /// <returns>true=success, false=issue running</returns>
        public override bool UpdateData_Real()
        {
            // Does no work and reports success; BandsHeatmap supplies an overload that takes scan
            // data.
            return true;
        }

        /// <summary>
        /// create annotation on x axis.
        /// </summary>
        /// <param name="iNChannels">number of channels</param>
        public virtual void DrawChannelAnnotations( int iNChannels )
        {
            // Labels sit at Y = -8 and start 10.2 percent into the X range, cut to 80 percent of
            // that offset in Radio5x mode. They are spaced by the X width divided by 0.98 times
            // iNChannels, truncated. For example, with an X range of 0 to 250 and 19 channels in
            // Radio5x mode, the offset is 25, then 20, and the spacing is 13. The first two labels
            // are therefore 36 at 20 and 40 at 33.
            double dMinY = PeGrid.Configure.ManualMinY;
            double dMaxY = PeGrid.Configure.ManualMaxY;
            double dMinX = PeGrid.Configure.ManualMinX;
            double dMaxX = PeGrid.Configure.ManualMaxX;

            PeFont.GraphAnnotationTextSize = 90;

            int iOffset = (int)(dMinX + (dMaxX - dMinX) * 0.102);
            int iSpacing = (int)((dMaxX - dMinX) / (iNChannels * 0.98));
            if( CalvaTro.DataGlobals.CurrentRadioMode == CalvaTro.RadioMode.Radio5x )
            {
                iOffset = (int)(iOffset * 0.8);
            }

            // Clear Annotations first.
            for (int i = 0; i < CalvaTro.DataGlobals.MAX_EAGLE5x_CHANNELS; i++)
            {
                // The blanking loop always covers MAX_EAGLE5x_CHANNELS slots, independent of
                // iNChannels.
                PeAnnotation.Graph.X[i] = iOffset + (i * iSpacing);
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.Black;
                PeAnnotation.Graph.Text[i] = "";
            }

            for (int i = 0; i < iNChannels; i++)
            {
                PeAnnotation.Graph.X[i] = iOffset + (i * iSpacing);
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(Pridetix.ProEssentials.Enums.GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.FromArgb(255, 255, 255);
                // In Radio5x mode, label i is entry i of s_aiAvailabelChannels_5x, so an
                // iNChannels above its 19 entries throws IndexOutOfRangeException. Otherwise
                // labels run from 1 to iNChannels.
                if( CalvaTro.DataGlobals.CurrentRadioMode == CalvaTro.RadioMode.Radio5x )
                {
                    PeAnnotation.Graph.Text[i] = s_aiAvailabelChannels_5x[i].ToString();
                }
                else
                {
                    PeAnnotation.Graph.Text[i] = (i + 1).ToString();
                }
            }
         } // End of DrawAnnotationsOnX.

        /// <summary>
        /// create chart using predefined specifications.
        /// </summary>
        public void CreateChart()
        {
            // Runs from the constructor and returns at once if the control is disposed; it ends by
            // loading zero rows.
            if( IsDisposed == true ) { return; }

            CreateChartCommon_I();
            for (int i = 0; i < NCHANNELS; i++)
            {
                PeAnnotation.Graph.Text[i] = "";
            }

            PeGrid.Configure.ManualZAxisLine = 8.0f;
            // The later assignment, 3.0, is the value that stays in effect.
            PeGrid.Configure.ManualZAxisLine = 3.0f;

            // Eleven contour colors run from violet-blue at index 0 to red at index 10.
            PeColor.SubsetColors[10] = Color.FromArgb(255, 25, 26);
            PeColor.SubsetColors[9] = Color.FromArgb(255, 150, 26);
            PeColor.SubsetColors[8] = Color.FromArgb(250, 167, 26);
            PeColor.SubsetColors[7] = Color.FromArgb(225, 255, 26);
            PeColor.SubsetColors[6] = Color.FromArgb(117, 255, 26);
            PeColor.SubsetColors[5] = Color.FromArgb(26, 255, 122);
            PeColor.SubsetColors[4] = Color.FromArgb(26, 247, 141);
            PeColor.SubsetColors[3] = Color.FromArgb(26, 223, 198);
            PeColor.SubsetColors[2] = Color.FromArgb(26, 198, 254);
            PeColor.SubsetColors[1] = Color.FromArgb(35, 169, 254);
            PeColor.SubsetColors[0] = Color.FromArgb(83, 26, 255);

            PeGrid.Configure.ManualScaleControlZ = Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinZ = MIN_VAL_HEATMAP;
            //  This is in the center of "Bad" colors (red/yellow) in the SInADS color scheme.
            //  This causes a nice big gradient area in the good color range (purple to green) and leaves
            //  the colors for hot and "super hot" as a smaller range.  This makes it easier for users to
            //  get really accurate readings by the shading of the color.
            PeGrid.Configure.ManualMaxZ = 60;

            PeLegend.ContourStyle = true;
            PePlot.Option.GraphDataLabels = true;

            PeConfigure.BorderTypes = TABorder.NoBorder;
            PePlot.Allow.ContourColors = true;
            PePlot.Allow.ContourLines = true;
            // Contour-color plotting is selected, and every other plot type is switched off below,
            // so only the colored contour is drawn.
            PePlot.Method = SGraphPlottingMethod.ContourColors;
            PeLegend.Location = LegendLocation.Right;

            PeString.ContourLabels[0] = "";
            PeGrid.InFront = true;
            PeGrid.LineControl = GridLineControl.None;
            
            PePlot.Allow.Line = false;
            PePlot.Allow.Point = false;
            PePlot.Allow.Bar = false;
            PePlot.Allow.Area = false;
            PePlot.Allow.Spline = false;
            PePlot.Allow.PointsPlusLine = false;
            PePlot.Allow.PointsPlusSpline = false;
            PePlot.Allow.BestFitCurve = false;
            PePlot.Allow.BestFitLine = false;
            PePlot.Allow.Stick = false;
            
            PeGrid.Option.InvertedYAxis = true;

            PeGrid.Configure.AutoMinMaxPadding = 0;

            PeUserInterface.Scrollbar.ScrollingVertZoom = false;
            PeUserInterface.Scrollbar.ScrollingHorzZoom = false;
            
            pecommon.SetCursorPrompting(false, Pridetix.ProEssentials.Enums.CursorPromptLocation.Right);
            
            // Zooming and scroll-zoom are both disabled, so the X and Y ranges set here stay
            // fixed.
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            pecommon.SetFonts();

            PeGrid.WorkingAxis = 0;
            PeGrid.Option.CustomGridNumbersX = true;
            PeGrid.LineControl = Pridetix.ProEssentials.Enums.GridLineControl.None;
            PeGrid.Option.ShowXAxis = Pridetix.ProEssentials.Enums.ShowAxis.LabelOnly;
            PeGrid.Configure.ManualXAxisTicknLine = true;
            PeGrid.Configure.ManualXAxisLine = 1000d;
            PeGrid.Configure.ManualXAxisTick = 1000d;
            PeGrid.Option.YAxisLongTicks = false;

            // Only the Y minimum is fixed, at MinYCoordinate, to leave room for the labels; the Y
            // maximum is left to the chart.
            PeGrid.Configure.ManualScaleControlY = Pridetix.ProEssentials.Enums.ManualScaleControl.Min;
            PeGrid.Configure.ManualMinY = MinYCoordinate;

            // X runs from 0 to MAX_FREQUENCIES, one unit per point.
            pecommon.SetXScalingMode(Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax, 0, MAX_FREQUENCIES);

            PeAnnotation.Line.XAxisShow = true;
            PeAnnotation.Line.TextSize = 120;

            // Runs last, so the data and labels are computed from the X range and Y minimum
            // configured above; it also clears CircQData.
            UpdateData_Zero( 0 );

        } // End of CreateChart
    }
}
