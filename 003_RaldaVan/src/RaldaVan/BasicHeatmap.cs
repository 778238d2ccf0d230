/*
 * Builds a sweep-by-frequency contour heatmap and fills it from a circular queue of scan rows.
 * Each update resets CircQData and queues rows into it. It then reads the rows back, rescales each
 * one with PeCommon.RescaleScanRowForHeatmapChartF and spreads it into the flat MyXData, MyYData
 * and MyZData arrays. All three arrays then go to the chart through Api.PEvset. CreateChart runs
 * from the constructor; it sets the frequency range, a 64-entry colour ramp and the contour
 * options, and ends by zero-filling the chart.
 */
using System;
using System.Collections.Generic;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
    /// <summary>
    /// Summary description for BasicHeatmap.
    /// </summary>
    public class BasicHeatmap : MyPesgo
    {

        /// <summary>
        /// Multiplier passed to RescaleScanRowForHeatmapChartF on each update; it starts at 1.0 and
        /// the setter only stores it, so a new value takes effect at the next UpdateData_Test or
        /// UpdateData_Zero call.
        /// </summary>
        public float HeatmapSliderScalingFactor
        {
            get { return m_fHeatmapSliderScalingFactor; }
            set
            {
                m_fHeatmapSliderScalingFactor = value;
            }
        }
        /// <summary>
        /// Read live from PeData.Subsets; the update methods use this same count as the number of
        /// rows to queue and plot.
        /// </summary>
        public int CountTargetRows
        {
            get { return PeData.Subsets; }
        }
        #region Variables

        /// <summary>
        /// Property ids passed to Api.PEvset. The update methods send MyXData under the X id,
        /// MyYData under the Z id and MyZData under the Y id, so array names and ids do not line up
        /// one to one.
        /// </summary>
        private const int PEP_faXDATA = 2135;
        private const int PEP_faYDATA = 2140;
        private const int PEP_faZDATA = 2900;

        private float m_fHeatmapSliderScalingFactor = 1.0f;
        protected System.Random Rand_Num = new System.Random(unchecked((int)DateTime.Now.Ticks));
        protected int m_nSinCounter = 1;

        #endregion variables

        #region Constructor

        public BasicHeatmap()
        {
            this.Constructor_I(CalvaTro.ChartingMode.AirSleuth);

        }

        public BasicHeatmap(CalvaTro.ChartingMode eChartingMode)
        {
            this.Constructor_I(eChartingMode);

        } // BasicHeatmap
        
        /// <summary>
        /// Records the charting mode, which every later rescale call reads, plus titles, axis
        /// labels and the MAX_SWEEPS by MAX_FREQUENCIES size. It then calls CreateChart last, which
        /// also zero-fills the chart.
        /// </summary>
        private void Constructor_I(CalvaTro.ChartingMode eChartingMode)
        {
            this.ThisChartingMode = eChartingMode;
            this.BRAVATIX_ChartTitle = "BasicHeatmap -- Title";
            this.BRAVATIX_ChartSubtitle = "BasicHeatmap -- SubTitle";
            this.BRAVATIX_NSubsets = MyPesgo.MAX_SWEEPS;
            this.BRAVATIX_NDataPoints = MAX_FREQUENCIES;
            this.BRAVATIX_XAxisLabel = "Frequency";
            this.BRAVATIX_YAxisLabel = "Sweep";

            this.CreateChart();
        }
        #endregion Constructor
        #region Overidden Generic Methods

        /// <summary>
        /// Test update: after a reset only one ramp row is queued, and it goes through the same
        /// normalization as UpdateData_Zero. Returns false when CircQData is null, when the control
        /// is disposed, or when any step throws; returns true once the three arrays have been sent.
        /// </summary>
        public override bool UpdateData_Test()
        {
            // Do we have data to munge?
            if (this.CircQData == null)
            {
                return false;
            }
            // Start empty.
            CircQData.Reset();
            // Create TGM data sets
            float[] fTempArray = new float[MAX_FREQUENCIES];
            object[] ScanRows = null;
            float[] PlotableScanRow = new float[MAX_FREQUENCIES];

            // collect and save TGM data sets
            try
            {
                if (this.IsDisposed)
                {
                    return false;
                }
                // Column j gets j % MAX_FREQUENCIES. With PeData.Points above MAX_FREQUENCIES the
                // index leaves fTempArray's range, and the exception sends control to the catch,
                // which returns false.
                for (int j = 0; j < this.PeData.Points; j++)
                {
                    fTempArray[j] = j % MAX_FREQUENCIES;
                }
                // This is the only row queued after the reset. The loop below stops at the first
                // null entry from GetSamplesInOrder, and array cells of rows it does not reach
                // keep their earlier values.
                this.CircQData.Add(fTempArray);

                // re-scale the data to ProX range for this heatmap
                #region Heatmap Normalization
                double dblGraphMinX;
                double dblGraphMaxX;
                double dblStepSize;

                dblGraphMinX = this.PeGrid.Configure.ManualMinX;
                dblGraphMaxX = this.PeGrid.Configure.ManualMaxX;
                // Columns are spaced evenly over the manual X range. Example: ManualMinX 100,
                // ManualMaxX 200 and 50 points give a step of 2, so column 10 sits at 120 and the
                // last column at 198, one step short of the maximum.
                dblStepSize = (dblGraphMaxX - dblGraphMinX) / this.PeData.Points;

                // Entries are cast to float[] below; a null entry ends the row loop.
                ScanRows = CircQData.GetSamplesInOrder();

                ((float[])ScanRows[0]).CopyTo(PlotableScanRow, 0);

                int nDestinationArrayIndex = 0;

                for (int j = 0; j < this.PeData.Subsets; j++)
                {
                    /* for the first 100 Samples, just say "BLACK". We'll fill in data as we get it, so this doesn't get plotted */
                    if (ScanRows[j] == null) { break; }

                    ((float[])ScanRows[j]).CopyTo(PlotableScanRow, 0);
                    // The rescaled row comes back through the ref parameter, using the charting
                    // mode, the slider factor and the fixed value 100. PlotableScanRow is reused,
                    // so each row overwrites the previous one.
                    PeCommon.RescaleScanRowForHeatmapChartF(ThisChartingMode, this.HeatmapSliderScalingFactor, 100, ref PlotableScanRow, this.PeData.Points);
                    for (int p = 0; p < this.PeData.Points; p++)
                    {
                        // The arrays are flat and row-major. Example: with 50 points, row 2 column
                        // 3 lands at 2 * 50 + 3 = 103, so each array needs at least Subsets *
                        // Points entries.
                        nDestinationArrayIndex = (j * this.PeData.Points) + p;
                        this.MyXData[nDestinationArrayIndex] = (float)(dblGraphMinX + (p * dblStepSize));
                        // MyZData holds the 1-based row number (row 0 stores 1) and MyYData the
                        // rescaled value.
                        this.MyZData[nDestinationArrayIndex] = j + 1;
                        this.MyYData[nDestinationArrayIndex] = PlotableScanRow[p];
                    }
                }
                #endregion Heatmap Normalization

                // TGM is our only plotting data 
                Api.PEvset(PeSpecial.HObject, PEP_faXDATA, MyXData, (PeData.Subsets * PeData.Points));
                // The rescaled values are sent as the chart's Z data, whose manual range
                // CreateChart fixes at 0 to 60. The row numbers are sent as its Y data, on the
                // axis labelled Sweep. Each call sends Subsets * Points values.
                Api.PEvset(PeSpecial.HObject, PEP_faZDATA, MyYData, (PeData.Subsets * PeData.Points));
                Api.PEvset(PeSpecial.HObject, PEP_faYDATA, MyZData, (PeData.Subsets * PeData.Points));
            }
            catch (Exception)
            {
                // Any exception in the fill or in the Api calls is swallowed and reported only as
                // false.
                return false;
            }

            return true;
        } // UpdateData_Test

        /// <summary>
        /// Same as UpdateData_Zero(0): every queued value is zero.
        /// </summary>
        public override bool UpdateData_Zero()
        {
            return (this.UpdateData_Zero(0));
        }
        /// <param name="iWhichMode"> 0 ==> set all data to 0
        /// x ==> set data to index</param>
        public override bool UpdateData_Zero(int iWhichMode)
        {
            // Do we have data to munge?
            if (this.CircQData == null)
            {
                return false;
            }

            // The loop below queues one row per subset. A queue with smaller capacity is replaced
            // by a new CircQ sized to PeData.Subsets; a larger queue is kept.
            if (this.CircQData.MaxSamples < this.PeData.Subsets)
            {
                this.CircQData = new CalvaTro.CircQ(this.PeData.Subsets);
            }

            CircQData.Reset();
        
            // Create TGM data sets
            float[] fTempArray;
            // One buffer is refilled and added for every subset. In either mode each pass writes
            // the same values, so the queued rows match whether or not CircQ keeps its own copies.
            fTempArray = new float[MAX_FREQUENCIES];
            
            object[] ScanRows = null;
            float[] PlotableScanRow = new float[MAX_FREQUENCIES];

            // collect and save TGM data sets
            try
            {
                if (this.IsDisposed)
                {
                    return false;
                }
                // Mode 0 makes every value 0. Any other mode makes column j hold j %
                // MAX_FREQUENCIES, so the row reads 0, 1, 2 and so on.
                for (int s = 0; s < this.PeData.Subsets; s++)
                {

                    for (int j = 0; j < this.PeData.Points; j++)
                    {
                        // iWhichMode == 0 --> all data set to 0
                        // iWhichMode == x --> data set by index
                        if (iWhichMode == 0)
                        {
                            fTempArray[j] = 0f;
                        }
                        else
                        {
                            fTempArray[j] = j % MAX_FREQUENCIES;
                        }

                    }
                    this.CircQData.Add(fTempArray);
                }
                #region Heatmap Normalization
                double dblGraphMinX;
                double dblGraphMaxX;
                double dblStepSize;

                dblGraphMinX = this.PeGrid.Configure.ManualMinX;
                dblGraphMaxX = this.PeGrid.Configure.ManualMaxX;
                dblStepSize = (dblGraphMaxX - dblGraphMinX) / this.PeData.Points;

                ScanRows = CircQData.GetSamplesInOrder();

                ((float[])ScanRows[0]).CopyTo(PlotableScanRow, 0);

                int nDestinationArrayIndex = 0;

                // With every subset queued, each row is rescaled and written unless a null entry
                // comes first.
                for (int j = 0; j < this.PeData.Subsets; j++)
                {
                    /* for the first 100 Samples, just say "BLACK". We'll fill in data as we get it, so this doesn't get plotted */
                    if (ScanRows[j] == null) { break; }

                    ((float[])ScanRows[j]).CopyTo(PlotableScanRow, 0);
                    PeCommon.RescaleScanRowForHeatmapChartF(ThisChartingMode, this.HeatmapSliderScalingFactor, 100, ref PlotableScanRow, this.PeData.Points);
                    for (int p = 0; p < this.PeData.Points; p++)
                    {
                        nDestinationArrayIndex = (j * this.PeData.Points) + p;
                        this.MyXData[nDestinationArrayIndex] = (float)(dblGraphMinX + (p * dblStepSize));
                        this.MyZData[nDestinationArrayIndex] = j + 1;
                        this.MyYData[nDestinationArrayIndex] = PlotableScanRow[p];
                    }
                }
                #endregion Heatmap Normalization
                // TGM is our only plotting data 
                Api.PEvset(PeSpecial.HObject, PEP_faXDATA, MyXData, (PeData.Subsets * PeData.Points));
                Api.PEvset(PeSpecial.HObject, PEP_faZDATA, MyYData, (PeData.Subsets * PeData.Points));
                Api.PEvset(PeSpecial.HObject, PEP_faYDATA, MyZData, (PeData.Subsets * PeData.Points));
            }
            catch (Exception)
            {
                // Returns false without rethrowing; the arrays may then hold a mix of new and
                // earlier values, and none are sent.
                return false;
            }
            return true;
        } // UpdateData_Zero

        /* override with NOP because this class is TGM-driven 
         * and real data is plotted someplace else.
         */
        public override bool UpdateData_Real()
        {
            // Returns true and leaves the data as the last UpdateData_Test or UpdateData_Zero call
            // left it.
            return (true);
        }// UpdateData_Real

        #endregion

        public void CreateChart()
        {
            if (this.IsDisposed)
            {
                return;
            }

            // Runs before the heatmap settings, so the later assignments here replace whatever it
            // set for the same properties.
            this.CreateChartCommon_I();
            #region Any settings specific to the 2135 derived class
            this.pecommon.SetXScalingMode(ManualScaleControl.MinMax, CalvaTro.DataGlobals.PerceivedStartFrequency, CalvaTro.DataGlobals.PerceivedEndFrequency);
            this.PeGrid.Configure.ManualZAxisLine = 1;

            // The 64 subset colours form a ramp: index 0 is deep blue, 32 is pure green and 63 is
            // pure red, with the channels stepping roughly evenly between them. Editing one entry
            // breaks the smooth gradient.
            PeColor.SubsetColors[63] = System.Drawing.Color.FromArgb(255, 0, 0);
            PeColor.SubsetColors[62] = System.Drawing.Color.FromArgb(253, 16, 0);
            PeColor.SubsetColors[61] = System.Drawing.Color.FromArgb(252, 32, 0);
            PeColor.SubsetColors[60] = System.Drawing.Color.FromArgb(251, 48, 0);
            PeColor.SubsetColors[59] = System.Drawing.Color.FromArgb(250, 64, 0);
            PeColor.SubsetColors[58] = System.Drawing.Color.FromArgb(249, 80, 0);
            PeColor.SubsetColors[57] = System.Drawing.Color.FromArgb(248, 96, 0);
            PeColor.SubsetColors[56] = System.Drawing.Color.FromArgb(247, 112, 0);
            PeColor.SubsetColors[55] = System.Drawing.Color.FromArgb(246, 127, 0);
            PeColor.SubsetColors[54] = System.Drawing.Color.FromArgb(245, 143, 0);
            PeColor.SubsetColors[53] = System.Drawing.Color.FromArgb(244, 158, 0);
            PeColor.SubsetColors[52] = System.Drawing.Color.FromArgb(243, 173, 0);
            PeColor.SubsetColors[51] = System.Drawing.Color.FromArgb(242, 188, 0);
            PeColor.SubsetColors[50] = System.Drawing.Color.FromArgb(241, 203, 0);
            PeColor.SubsetColors[49] = System.Drawing.Color.FromArgb(240, 217, 0);
            PeColor.SubsetColors[48] = System.Drawing.Color.FromArgb(239, 232, 0);
            PeColor.SubsetColors[47] = System.Drawing.Color.FromArgb(230, 238, 0);
            PeColor.SubsetColors[46] = System.Drawing.Color.FromArgb(214, 237, 0);
            PeColor.SubsetColors[45] = System.Drawing.Color.FromArgb(197, 236, 0);
            PeColor.SubsetColors[44] = System.Drawing.Color.FromArgb(181, 235, 0);
            PeColor.SubsetColors[43] = System.Drawing.Color.FromArgb(165, 234, 0);
            PeColor.SubsetColors[42] = System.Drawing.Color.FromArgb(150, 233, 0);
            PeColor.SubsetColors[41] = System.Drawing.Color.FromArgb(134, 232, 0);
            PeColor.SubsetColors[40] = System.Drawing.Color.FromArgb(118, 231, 0);
            PeColor.SubsetColors[39] = System.Drawing.Color.FromArgb(103, 230, 0);
            PeColor.SubsetColors[38] = System.Drawing.Color.FromArgb(88, 229, 0);
            PeColor.SubsetColors[37] = System.Drawing.Color.FromArgb(72, 228, 0);
            PeColor.SubsetColors[36] = System.Drawing.Color.FromArgb(57, 227, 0);
            PeColor.SubsetColors[35] = System.Drawing.Color.FromArgb(42, 226, 0);
            PeColor.SubsetColors[34] = System.Drawing.Color.FromArgb(28, 225, 0);
            PeColor.SubsetColors[33] = System.Drawing.Color.FromArgb(13, 224, 0);
            PeColor.SubsetColors[32] = System.Drawing.Color.FromArgb(0, 223, 0);
            PeColor.SubsetColors[31] = System.Drawing.Color.FromArgb(0, 222, 15);
            PeColor.SubsetColors[30] = System.Drawing.Color.FromArgb(0, 221, 29);
            PeColor.SubsetColors[29] = System.Drawing.Color.FromArgb(0, 220, 43);
            PeColor.SubsetColors[28] = System.Drawing.Color.FromArgb(0, 219, 57);
            PeColor.SubsetColors[27] = System.Drawing.Color.FromArgb(0, 218, 71);
            PeColor.SubsetColors[26] = System.Drawing.Color.FromArgb(0, 217, 85);
            PeColor.SubsetColors[25] = System.Drawing.Color.FromArgb(0, 216, 98);
            PeColor.SubsetColors[24] = System.Drawing.Color.FromArgb(0, 215, 112);
            PeColor.SubsetColors[23] = System.Drawing.Color.FromArgb(0, 214, 125);
            PeColor.SubsetColors[22] = System.Drawing.Color.FromArgb(0, 213, 138);
            PeColor.SubsetColors[21] = System.Drawing.Color.FromArgb(0, 212, 151);
            PeColor.SubsetColors[20] = System.Drawing.Color.FromArgb(0, 211, 164);
            PeColor.SubsetColors[19] = System.Drawing.Color.FromArgb(0, 210, 177);
            PeColor.SubsetColors[18] = System.Drawing.Color.FromArgb(0, 209, 190);
            PeColor.SubsetColors[17] = System.Drawing.Color.FromArgb(0, 208, 202);
            PeColor.SubsetColors[16] = System.Drawing.Color.FromArgb(0, 199, 207);
            PeColor.SubsetColors[15] = System.Drawing.Color.FromArgb(0, 184, 206);
            PeColor.SubsetColors[14] = System.Drawing.Color.FromArgb(0, 170, 205);
            PeColor.SubsetColors[13] = System.Drawing.Color.FromArgb(0, 156, 204);
            PeColor.SubsetColors[12] = System.Drawing.Color.FromArgb(0, 142, 203);
            PeColor.SubsetColors[11] = System.Drawing.Color.FromArgb(0, 128, 202);
            PeColor.SubsetColors[10] = System.Drawing.Color.FromArgb(0, 115, 201);
            PeColor.SubsetColors[9] = System.Drawing.Color.FromArgb(0, 101, 200);
            PeColor.SubsetColors[8] = System.Drawing.Color.FromArgb(0, 88, 199);
            PeColor.SubsetColors[7] = System.Drawing.Color.FromArgb(0, 75, 198);
            PeColor.SubsetColors[6] = System.Drawing.Color.FromArgb(0, 62, 197);
            PeColor.SubsetColors[5] = System.Drawing.Color.FromArgb(0, 49, 196);
            PeColor.SubsetColors[4] = System.Drawing.Color.FromArgb(0, 36, 195);
            PeColor.SubsetColors[3] = System.Drawing.Color.FromArgb(0, 23, 194);
            PeColor.SubsetColors[2] = System.Drawing.Color.FromArgb(0, 10, 193);
            PeColor.SubsetColors[1] = System.Drawing.Color.FromArgb(0, 0, 192);
            PeColor.SubsetColors[0] = System.Drawing.Color.FromArgb(13, 0, 191);
            // Z is fixed at 0 to 60 instead of being fitted to the data, so the colour scale stays
            // the same from update to update.
            this.PeGrid.Configure.ManualScaleControlZ = ManualScaleControl.MinMax;
            this.PeGrid.Configure.ManualMinZ = 0;
            this.PeGrid.Configure.ManualMaxZ = 60;

            this.PeLegend.ContourStyle = true;
            this.PePlot.Option.GraphDataLabels = true;
            this.PeConfigure.BorderTypes = Pridetix.ProEssentials.Enums.TABorder.NoBorder;
            this.PePlot.Allow.ContourColors = true;
            this.PePlot.Allow.ContourLines = true;
            this.PePlot.Method = SGraphPlottingMethod.ContourColors;
            this.PeLegend.Location = LegendLocation.Bottom;
            this.PeString.ContourLabels[0] = "";
            this.PeGrid.InFront = true;
            
            this.PeGrid.LineControl = Pridetix.ProEssentials.Enums.GridLineControl.None;
            this.PePlot.Allow.Line = false;
            this.PePlot.Allow.Point = false;
            this.PePlot.Allow.Bar = false;
            this.PePlot.Allow.Area = false;
            this.PePlot.Allow.Spline = false;
            this.PePlot.Allow.PointsPlusLine = false;
            this.PePlot.Allow.PointsPlusSpline = false;
            this.PePlot.Allow.BestFitCurve = false;
            this.PePlot.Allow.BestFitLine = false;
            this.PePlot.Allow.Stick = false;
            // Inverting Y puts the lowest row number, 1, at the top of the Sweep axis.
            this.PeGrid.Option.InvertedYAxis = true;
            this.PeGrid.Configure.AutoMinMaxPadding = 0;
            this.PeUserInterface.Scrollbar.ScrollingVertZoom = false;
            this.PeUserInterface.Scrollbar.ScrollingHorzZoom = false;
            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            this.pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
            this.pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            this.pecommon.SetFonts();
            this.PeGrid.WorkingAxis = 0;
            this.PeGrid.Option.CustomGridNumbersX = true;
            // Zero-fills the chart. The return value is ignored, so if this fails the arrays are
            // not sent.
            this.UpdateData_Zero(0);
            #endregion
        }

    }
}
