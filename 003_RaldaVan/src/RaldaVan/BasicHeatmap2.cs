/*
 * Builds and configures a ProEssentials contour heatmap chart whose cells are coloured by a Z
 * value in the range 0 to 63. Both constructors go through Constructor_I, which sets the title and
 * axis strings, allocates three flat float buffers of MAX_ROWS × MAX_COLS, sizes the grid through
 * CountTargetRows and CountTargetCols, and then calls CreateChart. CreateChart first runs
 * CreateChart_I for labels, placeholder data and base styling, then installs a 64-entry colour
 * palette, a fixed Z range and the contour plotting options. Recreate changes only the settings
 * whose InitialProperties values are not sentinels and then rebuilds the chart. The shared
 * counters are PeData.Subsets and PeData.Points, and m_nTotalPoints is recomputed as their product
 * whenever either one is changed through these members.
 */
using System;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using Pridetix.ProEssentials.Properties.Annotation;
using PostSharp.Aspects;


namespace RaldaVan
{
    /// <summary>
    /// Heatmap chart whose grid rows are ProEssentials subsets and whose columns are points; the
    /// cell colour comes from the Z value through the palette set in CreateChart.
    /// </summary>
    public class BasicHeatmap2 : MyPesgo
    {
        //------------------------------------
        // Defines
        //------------------------------------
        public const int MAX_ROWS                           = 250;
        /// <summary>
        /// Upper bound of the Z axis in CreateChart, matching the highest palette index (63)
        /// assigned there.
        /// </summary>
        public const int MAX_VAL_HEATMAP                    = 63;
        /// <summary>
        /// Lower bound of the Z axis, matching palette index 0.
        /// </summary>
        public const int MIN_VAL_HEATMAP                    = 0;
        public const double SCALE_VAL_HEATMAP               = 4;

        /// <summary>
        /// Static rather than const, so a value written here is seen by every instance;
        /// Constructor_I resets it to 4898, and the buffers it allocates keep the size computed at
        /// that moment even if this value changes later.
        /// </summary>
        public static int MAX_COLS                          = 4898;

        protected static int MIN_YVALUE_ANNOTATIONS         = -9;


        //-------------------------------------------
        // Global Members
        //-------------------------------------------
        public float  m_fHeatmapSliderScalingFactor 	    = 1;

        // Total Data Points in Interleaved Data
        //
        public int 		m_nTotalPoints;
        

        //------------------------------------
        // Public Properties
        //------------------------------------
        public float HeatmapSliderScalingFactor
        {
            set
            {
                m_fHeatmapSliderScalingFactor = value;
                return;
            }
            get { return m_fHeatmapSliderScalingFactor; }
        }

        /// <summary>
        /// Read only when ShowChannelLines runs, so changing it has no visible effect until that
        /// method is called again.
        /// </summary>
        public bool IsChannelLinesVisible { get; set; } = true;

        // Target Number of Heat Map Rows
        //
        public int CountTargetRows
        {
            // Rows are stored directly as the chart's subset count, with no separate backing
            // field.
            get { return PeData.Subsets; }
            set
            {
                PeData.Subsets = value;
                // Uses whatever point count is current, e.g. 100 subsets × 100 points gives 10000.
                m_nTotalPoints = PeData.Subsets * PeData.Points;
                return;
            }
        }

        // Target Number of Heat Map Columns
        //
        public int CountTargetCols
        {
            get { return PeData.Points; }
            set
            {
                // Columns are stored as the chart's point count.
                PeData.Points = value;
                // Kept in step with the rows setter, so the total is correct whichever of the two
                // is set last.
                m_nTotalPoints = PeData.Subsets * PeData.Points;
                return;
            }
        }

        /// <summary>
        /// Default chart is 100 columns by 100 rows, titled "Heatmap Chart" with an empty subtitle.
        /// </summary>
        public BasicHeatmap2() {
			
            Constructor_I("Heatmap Chart", "", 100, 100);
        }

        public BasicHeatmap2(string strTitle, string strSubTitle, int iSuggestedNCols, int iSuggestedNRows) {
            
            Constructor_I(strTitle, strSubTitle, iSuggestedNCols, iSuggestedNRows);
        }

        /// <summary>
        /// Steps run in a fixed order: the strings and buffers must exist before the grid size is
        /// set, and CreateChart reads both.
        /// </summary>
        private void Constructor_I(string strTitle, string strSubTitle, int iSuggestedNCols, int iSuggestedNRows) {

            // Set Basic Strings and Options
            //
            BRAVATIX_ChartTitle      = strTitle;
            BRAVATIX_ChartSubtitle   = strSubTitle;

            // Set Basic Criteria
            //
            BRAVATIX_NSubsets        = MAX_SWEEPS;
            BRAVATIX_NDataPoints     = MAX_FREQUENCIES;
            // The labels are stored in BRAVATIX_ fields and copied to the chart strings by
            // CreateChart_I, so Recreate can replace them before a rebuild.
            BRAVATIX_XAxisLabel      = "Frequency";
            BRAVATIX_YAxisLabel      = "Sweep";

            // Initialize Global Members
            m_fHeatmapSliderScalingFactor = 1;

            // Initialize PeGui Data Arrays with Extended Size
            MAX_COLS   = 4898;
            // Each buffer holds 250 × 4898 = 1,224,500 floats, which is about 4.9 MB per array.
            MyXData    = new float[MAX_ROWS * MAX_COLS];
            MyYData    = new float[MAX_ROWS * MAX_COLS];
            MyZData    = new float[MAX_ROWS * MAX_COLS];

            CircQData  = new CalvaTro.CircQ(MAX_ROWS);

            // Rows are set before columns; after the second call, m_nTotalPoints equals suggested
            // rows × suggested columns.
            CountTargetRows = iSuggestedNRows;
            CountTargetCols = iSuggestedNCols;

            // Create the base graph
            //
            CreateChart();
        }

        /// <summary>
        /// The string properties are compared with Equals called on them, so each one must be
        /// non-null; the text "&lt;empty&gt;" (in any letter case) and the number -99 both mean
        /// keep the current value.
        /// </summary>
        public virtual void Recreate(InitialProperties props) {
            // Unknown means the current charting mode is left unchanged.
            if (props.PropChartingMode != CalvaTro.ChartingMode.Unknown) {
                ThisChartingMode = props.PropChartingMode;
            }
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_ChartTitle = props.PropChartTitle;
            }
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_ChartSubtitle = props.PropChartSubtitle;
            }
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_XAxisLabel = props.PropXAxisLabel;
            }
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_YAxisLabel = props.PropYAxisLabel;
            }
            // A value of -99 leaves the current count unchanged.
            if (props.PropNDataPoints != -99) {
                BRAVATIX_NDataPoints = props.PropNDataPoints;
            }
            if (props.PropNSubsets != -99) {
                BRAVATIX_NSubsets = props.PropNSubsets;
            }

            // CreateChart is not virtual, so this call always runs BasicHeatmap2's version, even
            // on an instance of a derived class that hides it.
            CreateChart(); // Re-create due to above changes
        }

        public void ShowChannelLines() {
            // Draws the lines in white, with visibility taken from IsChannelLinesVisible;
            // CommitProperties afterwards applies the change to the control.
            PeCommon.DrawChannelLines(this, 1, System.Drawing.Color.FromArgb(255, 255, 255), 38, IsChannelLinesVisible, 1.0f);
            CommitProperties();
        }

        //====================================================================================
        // MULTI-THREADED:  These functions must work in parallel, but can not be instantiated
        // since they are virtualized. This prevents identical data from apearing on all charts
        // since its up to the instantiation of classes to run this. This means other threads
        // can not reference Primary Data Unless reinstantiated
        //====================================================================================

        public override bool UpdateData_Test() {
            // Reports success without reading or writing any chart data.
            return true;
        }

        public override bool UpdateData_Zero() {
            // Delegates to the mode overload with mode 0.
            return UpdateData_Zero(0);
        }

        public override bool UpdateData_Zero(int iWhichMode) {
            // The mode argument is ignored, and the method returns true.
            return true;
        }

        public override bool UpdateData_Real() {
            // Returns true without touching the data buffers.
            return true;
        }

        public virtual void AddHotspotMarker(double dXPos, double dYPos) {
            // A new Annotations wrapper is created on each call and is not kept afterwards.
            Annotations anno = new Annotations(this);
            anno.DrawHotspotMarker(dXPos, dYPos);
        }

        public void RemoveAllHotspotMarkers() {
            Annotations anno = new Annotations(this);
            anno.RemoveAllHotspotMarkers();
        }

        //For control of hotspots in the application area
        public void EnableMarkerHotspots(bool bEnable) {
            // Turning hotspots on also forces the large size; turning them off changes only the
            // Graph flag and leaves the size as it was.
            if (bEnable) {
                //Turn on the hotspot
                PeUserInterface.HotSpot.Graph = true;
                PeUserInterface.HotSpot.Size = HotSpotSize.Large;
            }
            else {
                PeUserInterface.HotSpot.Graph = false;
            }

            // The properties are committed first and then redrawn quickly, so the hotspot change
            // shows up without a full rebuild.
            CommitProperties();
            FastRedraw();
        }

        /// <summary>
        /// Fills temporary arrays of Subsets × Points entries with one constant X value and one
        /// constant Y value, leaving MyXData and MyYData untouched.
        /// </summary>
        public void ClearoutDefaultData(int iXVal, int iYVal) {
            // Index layout is row × Points + column; with 100 points, row 2 column 5 lands at
            // index 205.
            float[] fXData = new float[PeData.Subsets * PeData.Points];
            float[] fYData = new float[PeData.Subsets * PeData.Points];
            for (int counterI = 0; counterI < PeData.Subsets; counterI++) { //For Target Data Rows
                for (int counterJ = 0; counterJ < PeData.Points; counterJ++) { //For Target Data Cols
                    fXData[counterI * PeData.Points + counterJ] = iXVal;
                    fYData[counterI * PeData.Points + counterJ] = iYVal;
                }
            }

            // The count passed here equals the length of the array allocated above, so the control
            // reads exactly the filled range.
            Api.PEvset(PeSpecial.HObject, 2135, fXData, PeData.Subsets * PeData.Points); //Make chart X data = 0
            Api.PEvset(PeSpecial.HObject, 2140, fYData, PeData.Subsets * PeData.Points); //Push data to control
        }

        //===================================================================
        // CHART INITIALIZATION=
        //===================================================================

        private void CreateChart_I() {
            // Dynamic State Variables
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, CalvaTro.DataGlobals.PerceivedStartFrequency, CalvaTro.DataGlobals.PerceivedEndFrequency);

            // For labels and colors
            if (m_oListSubsetLabels.Count >= PeData.Subsets) {
                // Labels are copied only when the list has at least as many entries as there are
                // subsets; otherwise none are copied and the earlier labels remain.
                for (int counterI = 0; counterI < PeData.Subsets; counterI++)
                    PeString.SubsetLabels[counterI] = (string)m_oListSubsetLabels[counterI];
            }
            // Same rule as for labels; colours at indices 0 to 63 are overwritten afterwards by
            // the palette in CreateChart.
            if (m_oListSubsetColors.Count >= PeData.Subsets) {
                for (int counterI = 0; counterI < PeData.Subsets; counterI++)
                    PeColor.SubsetColors[counterI] = (System.Drawing.Color)m_oListSubsetColors[counterI];
            }

            // For start up data
            ClearoutDefaultData(0, -130); //0dB for amplitude

            // Strings
            PeString.MainTitle	= BRAVATIX_ChartTitle;
            // The titles come from BRAVATIX_ fields, so Recreate changes take effect here.
            PeString.SubTitle	= BRAVATIX_ChartSubtitle;
            PeString.YAxisLabel = BRAVATIX_YAxisLabel;
            PeString.XAxisLabel = BRAVATIX_XAxisLabel;

            // Styling
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            pecommon.PlotOptions(false);
            pecommon.SetFonts();
            pecommon.SetLegendStyle(LegendStyle.OneLine);
            // Cursor prompting and ROI zoom set here are replaced later in CreateChart, which
            // turns prompting off and disallows zoom.
            pecommon.SetCursorPrompting(true, CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowROI);

            // Title to any bottom titles
            PeString.MultiBottomTitles[0] = "  ";

            // Commits the base settings before CreateChart adds the contour-specific ones.
            CommitProperties();
        } //End of function CreateChart_I

        /// <summary>
        /// Rebuilds the whole chart configuration and is called from the constructor and from
        /// Recreate; it does nothing once the control is disposed.
        /// </summary>
        public void CreateChart() {
            if (IsDisposed)
                return;
            
            // Recomputed here because PeData.Subsets or PeData.Points may have been changed
            // without going through the CountTarget setters.
            m_nTotalPoints = PeData.Subsets * PeData.Points;

            CreateChart_I();

            //-----------------------------
            // Control ProEssentials
            //-----------------------------
            PeGrid.Configure.ManualZAxisLine = 1;

            // Specified customized Contoured Colors for Scout app and z axis min and max values
            PeColor.SubsetColors[63] = System.Drawing.Color.FromArgb(255, 0, 0);
            // The palette runs from red at index 63 through yellow and green (0,223,0 at index 32)
            // to blue at index 0, so higher Z values are drawn warmer.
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

            // The Z range is fixed at MIN_VAL_HEATMAP to MAX_VAL_HEATMAP instead of being
            // autoscaled, so every Z value from 0 to 63 maps to the same palette colour on every
            // redraw.
            PeGrid.Configure.ManualScaleControlZ = ManualScaleControl.MinMax;   // Must init for ProEssentials 5.1
            PeGrid.Configure.ManualMinZ = MIN_VAL_HEATMAP;
            PeGrid.Configure.ManualMaxZ = MAX_VAL_HEATMAP;
            
            // The legend is drawn as a contour colour scale and not as a list of subsets.
            PeLegend.ContourStyle = true;
            PePlot.Option.GraphDataLabels = true;
            PeConfigure.BorderTypes = TABorder.NoBorder;

            PePlot.Allow.ContourColors = true;
            PePlot.Allow.ContourLines = true;
            // ContourColors is both allowed and selected as the active plotting method.
            PePlot.Method = SGraphPlottingMethod.ContourColors;
            PeLegend.Location = LegendLocation.Right;
            // Clears the text of the first contour label.
            PeString.ContourLabels[0] = "";

            // Make grid OnTop and Controlled
            PeGrid.InFront = true;
            // Default grid lines are turned off.
            PeGrid.LineControl = GridLineControl.None;

            // Make Line And Point Plotting Disabled by default
            PePlot.Allow.Line = false;
            // Other plotting methods are disallowed, so the chart cannot be switched away from the
            // contour view.
            PePlot.Allow.Point = false;
            PePlot.Allow.Bar = false;
            PePlot.Allow.Area = false;
            PePlot.Allow.Spline = false;
            PePlot.Allow.PointsPlusLine = false;
            PePlot.Allow.PointsPlusSpline = false;
            PePlot.Allow.BestFitCurve = false;
            PePlot.Allow.BestFitLine = false;
            PePlot.Allow.Stick = false;

            //Scout app color metric has 0 at the bottom originally, so this is inverts the scale (9/24/2020)
            PeGrid.Option.InvertedYAxis = true;

            // Make sure there is no padding on the graph
            PeGrid.Configure.AutoMinMaxPadding = 0;

            // No scrolling through zoomed-in regions
            PeUserInterface.Scrollbar.ScrollingVertZoom = false;
            // Zoom scrolling is disabled in both directions.
            PeUserInterface.Scrollbar.ScrollingHorzZoom = false;

            //-----------------------------
            // Finish Radar PeGui
            //-----------------------------
            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            // These calls must come after CreateChart_I, because they replace its cursor-prompting
            // and zoom settings.
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
            // The quick style and fonts are applied again after the contour options have been set.
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            pecommon.SetFonts();

            // Custom grid numbers are enabled on both axes of working axis 0.
            PeGrid.WorkingAxis = 0;
            PeGrid.Option.CustomGridNumbersY = true;
            PeGrid.Option.CustomGridNumbersX = true;
        }

    } // End of Class BasicHeatmap2

} // End of Namespace RaldaVan
