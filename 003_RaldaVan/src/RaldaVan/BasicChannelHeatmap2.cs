/*
 * Builds a contour-coloured heatmap of per-channel sweeps. Each channel occupies
 * POINTS_PER_CHANNEL consecutive x points, and each sweep is one subset, drawn at z = subset
 * number. The constructor sizes the data from NCHANNELS and calls CreateChart, which configures
 * the chart control and ends with UpdateData_Zero(0) to seed CircQData and push the X, Y and Z
 * arrays. UpdateData_Test appends one synthetic row to the queue and re-sends Y and Z from the
 * queued rows. Both update paths flatten rows into MyXData, MyYData and MyZData at index subset *
 * points + column, rescaling each row through PeCommon.RescaleScanRowForHeatmapChartF.
 * DrawChannelAnnotations places the channel labels as graph annotations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using CalvaTro;
using GPS;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
    public class BasicChannelHeatmap2 : MyPesgo
    {
        /// <summary>
        /// Passed as the scaling argument to RescaleScanRowForHeatmapChartF in both update paths;
        /// it starts at 1.0.
        /// </summary>
        public float HeatmapSliderScalingFactor
        {
            get { return (m_fHeatmapSliderScalingFactor); }
            set { m_fHeatmapSliderScalingFactor = value; }
        }
        private float m_fHeatmapSliderScalingFactor = 1.0f;


        protected System.Random Rand_Num = new System.Random((int)System.DateTime.Now.Ticks);

        /// <summary>
        /// Channel numbers shown as annotation text in Radio5x mode. DrawChannelAnnotations reads
        /// index 0 to iNChannels - 1 through ElementAt, so in that mode iNChannels must not exceed
        /// the 19 entries.
        /// </summary>
        public static int[] s_aiAvailabelChannels_5x = new int[] { 36, 40, 44, 48, 52, 56, 60, 64, 100, 104, 108, 112, 116, 120, 124, 128, 132, 136, 140 };

        protected int m_nSinCounter = 1;

        /// <summary>
        /// Becomes MinYCoordinate and then ManualMinY in CreateChart, so the annotations written at
        /// y = -8 fall inside the y range.
        /// </summary>
        protected static int MIN_YVALUE_ANNOTATIONS = -9;


        public BasicChannelHeatmap2(ChartingMode eChartingMode)
        {
            ThisChartingMode = eChartingMode;

            BRAVATIX_ChartTitle = "BasicChannelHeatmap -- Title";
            BRAVATIX_ChartSubtitle = "BasicChannelHeatmap -- SubTitle";
            NCHANNELS = CalvaTro.DataGlobals.MAX_WIFIGAUGE_DEVICES;
            // One channel's worth of points more than NCHANNELS. For example, 4 channels at 10
            // points per channel gives (4 + 1) * 10 = 50 points.
            MAX_FREQUENCIES = (NCHANNELS+1) * POINTS_PER_CHANNEL;

            BRAVATIX_NSubsets = MAX_SWEEPS;
            BRAVATIX_NDataPoints = MAX_FREQUENCIES;
            
            BRAVATIX_XAxisLabel = "Channel";
            BRAVATIX_YAxisLabel = "Sweep";

            MinYCoordinate = MIN_YVALUE_ANNOTATIONS;
            // The sizes above are set first, so that CreateChart and its closing UpdateData_Zero
            // see them.
            CreateChart();

            return;
        }

        /// <summary>
        /// Fills a row where every point of channel k holds k * 7, appends it to CircQData, then
        /// rebuilds the flattened arrays from all queued rows in order.
        /// </summary>
        public override bool UpdateData_Test()
        {
            if( CircQData == null)
            { return (false); }

            float[] tmp = new float[MAX_FREQUENCIES];
            object[] prevSamples;
            float[] tmpNew = new float[MAX_FREQUENCIES];

            try
            {

                if (IsDisposed == true)
                { return (false); }

                // Zeroes the two outermost points at each edge of every channel. With 10 points
                // per channel, m = 0, 1, 8 and 9 become 0, while m = 2..7 keep k * 7.
                int NGUARD_BANDS = 2;

                //  build the data so that it is 1-dimensional!
                for (int k = 0; k < PeData.Points / POINTS_PER_CHANNEL; k++)
                {
                    for (int m = 0; m < POINTS_PER_CHANNEL; m++)
                    {
                        int ichan = k+1;
                        tmp[ (ichan-1) * POINTS_PER_CHANNEL + m] = (k * 7);
                        if( (m <= (NGUARD_BANDS-1)) || (m >= (POINTS_PER_CHANNEL-NGUARD_BANDS)))
                        {
                            tmp[(ichan - 1) * POINTS_PER_CHANNEL + m] = 0;
                        }
                    }
                }
                CircQData.Add(tmp);


                double minx = PeGrid.Configure.ManualMinX;
                double maxx = PeGrid.Configure.ManualMaxX;
                // Spreads MAX_FREQUENCIES points evenly over the manual x range. For example, minx
                // 0, maxx 100 and 50 points give dx = 2, so column j sits at x = 2j.
                double dx = (maxx - minx) / ((double)MAX_FREQUENCIES);

                //get the samples array
                prevSamples = CircQData.GetSamplesInOrder();
                (prevSamples[0] as float[]).CopyTo(tmpNew, 0);

                int iCt = 0;
                for (int i = 0; i < PeData.Subsets; i++)
                {
                    // Stops at the first empty slot, so a partly filled queue only fills the
                    // leading subsets; later entries of the flattened arrays keep their earlier
                    // values.
                    if (prevSamples[i] == null)
                    { break; }

                    (prevSamples[i] as float[]).CopyTo(tmpNew, 0);

                    // rescale the amplitudes (if needed)
                    PeCommon.RescaleScanRowForHeatmapChartF(ThisChartingMode, HeatmapSliderScalingFactor, 100.0f, ref tmpNew, MAX_FREQUENCIES);

                    for (int j = 0; j < MAX_FREQUENCIES; j++)
                    {
                        MyXData[iCt] = (float)(minx + j * dx);
                        // Sweep row i is drawn at z = i + 1.
                        MyZData[iCt] = i + 1; // zdata commence 1
                        MyYData[iCt] = tmpNew[j];
                        iCt++;
                    }
                }

                // Only Y and Z are sent here, covering Subsets * MAX_FREQUENCIES entries; faXData
                // is sent only by UpdateData_Zero.
                Api.PEvset(PeSpecial.HObject, (int)PEP.faYDataPtr, MyYData, (int)PeData.Subsets * MAX_FREQUENCIES);
                Api.PEvset(PeSpecial.HObject, (int)PEP.faZData, MyZData, (int)PeData.Subsets * MAX_FREQUENCIES);
            }
            catch (Exception e)
            { return (false); }
            finally
            { }

            return (true);
		}

        public override bool UpdateData_Zero()
        {
            return (UpdateData_Zero(0));    
        }

		/// <summary>
		/// Empties the queue, then adds one row per subset. Mode 0 makes every value zero; any
		/// other mode uses the k * 7 test pattern. Guard-band points are zeroed in both modes. It
		/// then flattens the rows, sends X, Y and Z, and redraws the channel labels.
		/// </summary>
		public override bool UpdateData_Zero(int iWhichMode)
		{
            if( CircQData == null)
            { return (false); }

            // Clearing first means the rows added below replace any earlier sweeps.
            CircQData.Reset();

            // These rows are sized from PeData.Points, whereas UpdateData_Test uses
            // MAX_FREQUENCIES.
            float[] tmp = new float[PeData.Points];
            float[] tmpNew = new float[PeData.Points];
            object[] prevSamples;

            try
            {
                if (IsDisposed == true)
                { return (false); }

                int NGUARD_BANDS = 2;

                //  build the data so that it is 1-dimensional!
                for (int i = 0; i < PeData.Subsets; i++)
                {
                for (int k = 0; k < PeData.Points / POINTS_PER_CHANNEL; k++)
                {
                    for (int m = 0; m < POINTS_PER_CHANNEL; m++)
                    {
                        int ichan = k + 1;
                        if( iWhichMode == 0)
                        {
                            tmp[(ichan - 1) * POINTS_PER_CHANNEL + m] = 0;

                        }
                        else
                        {
                            tmp[(ichan - 1) * POINTS_PER_CHANNEL + m] = (k * 7);
                        }
                        if (((m <= (NGUARD_BANDS - 1)) || (m >= (POINTS_PER_CHANNEL - NGUARD_BANDS))))
                        {
                            tmp[(ichan - 1) * POINTS_PER_CHANNEL + m] = 0;
                        }
                    }
                }
                // The same tmp array is added once per subset; its contents are identical on every
                // pass.
                CircQData.Add(tmp);
                }

                double minx = PeGrid.Configure.ManualMinX;
                double maxx = PeGrid.Configure.ManualMaxX;
                // Same even x spacing as in UpdateData_Test, but divided by PeData.Points.
                double dx = (maxx - minx) / ((double)PeData.Points);

                //get the samples array
                prevSamples = CircQData.GetSamplesInOrder();
                (prevSamples[0] as float[]).CopyTo(tmpNew, 0);

                int iCt = 0;
                for (int i = 0; i < PeData.Subsets; i++)
                {
                    if (prevSamples[i] == null)
                    { break; }

                    (prevSamples[i] as float[]).CopyTo(tmpNew, 0);

                    // rescale the amplitudes (if needed)
                    PeCommon.RescaleScanRowForHeatmapChartF(ThisChartingMode, HeatmapSliderScalingFactor, 100.0f, ref tmpNew, PeData.Points);

                    for (int j = 0; j < PeData.Points; j++)
                    {
                        MyXData[iCt] = (float)(minx + j * dx);
                        MyZData[iCt] = i + 1; // zdata commence 1
                        MyYData[iCt] = tmpNew[j];
                        iCt++;
                    }
                }

                // X is sent here as well as Y and Z, for Subsets * Points entries each.
                Api.PEvset(PeSpecial.HObject, (int)PEP.faXData, MyXData, (int)PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, (int)PEP.faYDataPtr, MyYData, (int)PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, (int)PEP.faZData, MyZData, (int)PeData.Subsets * PeData.Points);

                // Labels are redrawn after the data, so they follow the current radio mode.
                DrawChannelAnnotations(NCHANNELS);
            }
            catch (Exception e)
            { return (false); }
            finally
            { }

            return (true);
		}

        /// <summary>
        /// Does no work and reports success.
        /// </summary>
        public override bool UpdateData_Real()
        {
            return (true);
        }

        /// <summary>
        /// Writes one text annotation per channel at y = -8, which is inside the axis minimum of
        /// -9. Labels are evenly spaced across the manual x range.
        /// </summary>
        public virtual void DrawChannelAnnotations(int iNChannels)
        {
            double minx = PeGrid.Configure.ManualMinX;
            double maxx = PeGrid.Configure.ManualMaxX;

            PeFont.GraphAnnotationTextSize = 90;

            // Labels start 10.2% into the x range and step by range / (n * 0.98). For example,
            // with x from 0 to 1000 and 10 channels: start = 102, step = (int)(1000 / 9.8) = 102,
            // so labels sit at 102, 204, 306 and so on.
            int iStartCoordX = (int)(minx + ((maxx - minx) * 0.102));
            int iDelta = (int)(((maxx - minx)/(iNChannels*0.98)));

            // initialize all the annotations
            if (DataGlobals.CurrentRadioMode == RadioMode.Radio5x)
            {
                // In Radio5x mode the start moves left to 80%; a start of 102 becomes 81.
                iStartCoordX = (int)((float)iStartCoordX*0.8);
            }
            // First blanks every slot up to MAX_EAGLE5x_CHANNELS in black, so labels left from a
            // longer channel list are emptied. The next loop then overwrites the first iNChannels
            // slots with white text.
            for (int i = 0; i < CalvaTro.DataGlobals.MAX_EAGLE5x_CHANNELS; i++)
            {
                PeAnnotation.Graph.X[i] = iStartCoordX + i * iDelta;
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.Black;
                PeAnnotation.Graph.Text[i] = "";
            }
            for (int i = 0; i < iNChannels; i++)
            {
                PeAnnotation.Graph.X[i] = iStartCoordX + i * iDelta;
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.FromArgb(255, 255, 255);
                if (DataGlobals.CurrentRadioMode == RadioMode.Radio5x)
                {
                    // Radio5x shows the channel number from the table; other modes show the
                    // 1-based index.
                    PeAnnotation.Graph.Text[i] = s_aiAvailabelChannels_5x.ElementAt(i).ToString();
                }
                else
                {
                    PeAnnotation.Graph.Text[i] = (i+1).ToString();
                }
            }
        }


        /// <summary>
        /// Sets the control up as a contour-colour plot with no zooming, an inverted y axis,
        /// label-only x axis and a fixed z range, then seeds the data with UpdateData_Zero(0). It
        /// does nothing once the control is disposed.
        /// </summary>
        public void CreateChart()
        {
            if (IsDisposed == true)
            { return; }

            CreateChartCommon_I();

            // Clears the per-channel annotation text before the chart is reconfigured.
            for (int i = 0; i < NCHANNELS; i++)
            {
                PeAnnotation.Graph.Text[i] = "";
            }


            PeGrid.Configure.ManualZAxisLine = 8;
            PeGrid.Configure.ManualZAxisLine = 3;
            // Subset colours 0 to 10 run from black through blues and greens to red.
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
            PeColor.SubsetColors[0] = Color.FromArgb(0, 0, 0);



            // A fixed z scale of 0 to 60 keeps the colour mapping from shifting as the data
            // changes.
            PeGrid.Configure.ManualScaleControlZ = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinZ = 0;
            PeGrid.Configure.ManualMaxZ = 60;
            PeLegend.ContourStyle = true;

            PePlot.Option.GraphDataLabels = true;

            PeConfigure.BorderTypes = TABorder.NoBorder;
            PePlot.Allow.ContourColors = true;
            PePlot.Allow.ContourLines = true;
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

            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            pecommon.SetFonts();

            PeGrid.WorkingAxis = 0;
            PeGrid.Option.CustomGridNumbersX = true;
            PeGrid.LineControl = GridLineControl.None;
            PeGrid.Option.ShowXAxis = ShowAxis.LabelOnly;
            PeGrid.Configure.ManualXAxisTicknLine = true;
            // X grid lines and ticks are spaced 1000 units apart, and the axis shows labels only.
            PeGrid.Configure.ManualXAxisLine = 1000;
            PeGrid.Configure.ManualXAxisTick = 1000;

            PeGrid.Option.YAxisLongTicks = false;
            // Only the y minimum is manual; it is taken from MinYCoordinate, which is -9 from the
            // constructor.
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
            PeGrid.Configure.ManualMinY = MinYCoordinate;


            // Fixes x from 0 to MAX_FREQUENCIES. The update paths read these manual bounds to
            // place each column.
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, 0.0, MAX_FREQUENCIES);

            PeAnnotation.Line.XAxisShow = true;
            PeAnnotation.Line.TextSize = 120;

            // Pushes the initial all-zero rows and the channel labels.
            UpdateData_Zero(0);
        }
    }
}
