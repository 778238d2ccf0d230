/*
 * Base class for a contour heatmap drawn on a Pesgo chart. It keeps three flat float buffers for
 * X, Y and Z, each sized MAX_ROWS * MAX_COLS and allocated once in the constructor. The heatmap's
 * row count is stored as the chart's Subsets and its column count as its Points, and
 * m_nTotalPoints is recomputed from both whenever either changes. CreateChart then sets the chart
 * up as a contour plot: a 64-step colour ramp, a fixed Z range of 0 to 63, no other plotting
 * methods, and no zoom or scrolling. The buffers must exist before CreateChart or any data upload
 * runs.
 */
using System.Windows.Forms;
using System.Drawing;

using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using Pridetix.ProEssentials.Properties;

using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Row r and column c of the heatmap live at index r * CountTargetCols + c in each buffer.
    /// Subsets * Points must not exceed MAX_ROWS * MAX_COLS, because the buffers never grow and the
    /// setters do not check the counts.
    /// </summary>
    public class BasicHeatmapIW : BasicTracesIW
    {
        /// <summary>
        /// Each buffer holds 250 * 4898 = 1,224,500 floats. The public fields and the properties
        /// below give the same array, so writes through either are seen by both.
        /// </summary>
        public float[] m_afMyXData = null;
        public float[] m_afMyYData = null;
        public float[] m_afMyZData = null;

        public float[] MyXData
        {
            get { return m_afMyXData; }
            set { m_afMyXData = value; }
        }

        public float[] MyYData
        {
            get { return m_afMyYData; }
            set { m_afMyYData = value; }
        }

        public float[] MyZData
        {
            get { return m_afMyZData; }
            set { m_afMyZData = value; }
        }

        /// <summary>
        /// Set once in the constructor with MAX_ROWS as its argument.
        /// </summary>
        CircQ m_CircQ = null;

        protected CircQ CircQData
        {
            get { return m_CircQ; }
            set { m_CircQ = value; }
        }

        /// <summary>
        /// Element count used when the buffers are handed to the chart. It must equal Subsets *
        /// Points; for example, 100 rows by 512 columns gives 51,200.
        /// </summary>
        public int m_nTotalPoints;

        /// <summary>
        /// Reads and writes the chart's Subsets directly, so the row count lives in the chart
        /// object rather than in this class.
        /// </summary>
        public int CountTargetRows
        {
            get
            {
                return m_pesgo.PeData.Subsets;
            }
            set
            {
                m_pesgo.PeData.Subsets = value;
                // Recomputed here because changing only the row count still changes the total. A
                // stale total would upload the wrong number of elements.
                this.m_nTotalPoints = m_pesgo.PeData.Subsets * m_pesgo.PeData.Points;
            }
        }

        public int CountTargetCols
        {
            get
            {
                return m_pesgo.PeData.Points;
            }
            set
            {
                // Code that writes PeData.Points directly instead of using this setter leaves
                // m_nTotalPoints stale until CreateChart recomputes it.
                m_pesgo.PeData.Points = value;
                this.m_nTotalPoints = m_pesgo.PeData.Subsets * m_pesgo.PeData.Points;
            }
        }

        // Member variable for keeping track of the heatmap slider zoom factor
        public float m_fHeatmapSliderScalingFactor = 1.0F;        // Start at 1.0 for heatmap slider scaling factor

        public const int MAX_ROWS = 250;
        /// <summary>
        /// Static and not const, so it is shared by every instance and reassigned by each
        /// constructor before the buffers are sized.
        /// </summary>
        public static int MAX_COLS = 4898;

        /// <summary>
        /// Heatmap cell values are kept between MIN_VAL_HEATMAP and MAX_VAL_HEATMAP. That gives 64
        /// levels, one for each entry in the subset colour table filled in CreateChart.
        /// </summary>
        public const int MAX_VAL_HEATMAP = 63;
        public const int MIN_VAL_HEATMAP = 0;
        public const double SCALE_VAL_HEATMAP = 4.0;


        /// <summary>
        /// The base constructor runs first, then the buffers are allocated, then the row and column
        /// counts are pushed to the chart. When the row count is set, m_nTotalPoints uses whatever
        /// Points the chart already has; it becomes correct once the column count is set on the
        /// next line.
        /// </summary>
        public BasicHeatmapIW(Pesgo pesgo, string strTitle, string strSubTitle,
         PeCommon.DefaultFontSize eDefaultFontSize, int iSuggestedNCols, int iSuggestedNRows)
            : base(pesgo, strTitle, strSubTitle, eDefaultFontSize)
        {
            // Start heatmap slider scaling factor at 1.0
            this.m_fHeatmapSliderScalingFactor = 1.0F;

            // Sets the static back before the allocation below, so all three buffers are sized
            // with 4898 columns even if another instance changed the value.
            MAX_COLS = 4898;
            m_afMyXData = new float[MAX_ROWS * MAX_COLS];
            m_afMyYData = new float[MAX_ROWS * MAX_COLS];
            m_afMyZData = new float[MAX_ROWS * MAX_COLS];
            // Constructed with MAX_ROWS as its only argument.
            this.CircQData = new CircQ(MAX_ROWS);

            // Rows must be set before columns: each setter multiplies by the other count, and only
            // the second call leaves m_nTotalPoints final.
            this.CountTargetRows = iSuggestedNRows;
            this.CountTargetCols = iSuggestedNCols;
        }

        /// <summary>
        /// Exposes the same field that the constructor resets to 1.0.
        /// </summary>
        public float HeatmapSliderScalingFactor { get { return m_fHeatmapSliderScalingFactor; } set { m_fHeatmapSliderScalingFactor = value; } }

        /// <summary>
        /// Creates chart instance, populates base properties (Title, X axis labels, Y axis labels, etc)
        /// and gives default properties to an instance of Pegraph to prepare it for a contour heatmap.
        /// </summary>
        public override void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
        {
            // Recomputed before anything else because a caller may have set PeData.Points
            // directly. For example, UpdateData in IWTopographicMap does this when the element
            // count changes, and it bypasses the CountTargetCols setter.
            this.m_nTotalPoints = m_pesgo.PeData.Subsets * m_pesgo.PeData.Points;

            // populate base colors, titles, etc	
            base.CreateChart(eSpectrumType);


            //-----------------------------
            //	Grid
            //-----------------------------
            m_pesgo.PeGrid.Configure.ManualZAxisLine = 1;


            //--------------------------------
            // Set the contour colors
            //--------------------------------

            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 0] = Color.FromArgb(255, 0, 0);
            // Colour ramp indexed by heatmap value. Index 63 (written just above) is pure red.
            // Moving down, green rises and red falls by roughly 1 to 16 per step, passing through
            // orange and yellow. By index 47 the colour is (230, 238, 0).
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 1] = Color.FromArgb(253, 16, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 2] = Color.FromArgb(252, 32, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 3] = Color.FromArgb(251, 48, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 4] = Color.FromArgb(250, 64, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 5] = Color.FromArgb(249, 80, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 6] = Color.FromArgb(248, 96, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 7] = Color.FromArgb(247, 112, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 8] = Color.FromArgb(246, 127, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 9] = Color.FromArgb(245, 143, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 10] = Color.FromArgb(244, 158, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 11] = Color.FromArgb(243, 173, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 12] = Color.FromArgb(242, 188, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 13] = Color.FromArgb(241, 203, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 14] = Color.FromArgb(240, 217, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 15] = Color.FromArgb(239, 232, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 16] = Color.FromArgb(230, 238, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 17] = Color.FromArgb(214, 237, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 18] = Color.FromArgb(197, 236, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 19] = Color.FromArgb(181, 235, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 20] = Color.FromArgb(165, 234, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 21] = Color.FromArgb(150, 233, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 22] = Color.FromArgb(134, 232, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 23] = Color.FromArgb(118, 231, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 24] = Color.FromArgb(103, 230, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 25] = Color.FromArgb(88, 229, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 26] = Color.FromArgb(72, 228, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 27] = Color.FromArgb(57, 227, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 28] = Color.FromArgb(42, 226, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 29] = Color.FromArgb(28, 225, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 30] = Color.FromArgb(13, 224, 0);
            // Index 32 is pure green (0, 223, 0), the midpoint of the ramp. Below it, blue rises
            // by about 13 to 15 per step while green stays high, giving cyan around index 17.
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 31] = Color.FromArgb(0, 223, 0);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 32] = Color.FromArgb(0, 222, 15);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 33] = Color.FromArgb(0, 221, 29);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 34] = Color.FromArgb(0, 220, 43);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 35] = Color.FromArgb(0, 219, 57);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 36] = Color.FromArgb(0, 218, 71);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 37] = Color.FromArgb(0, 217, 85);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 38] = Color.FromArgb(0, 216, 98);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 39] = Color.FromArgb(0, 215, 112);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 40] = Color.FromArgb(0, 214, 125);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 41] = Color.FromArgb(0, 213, 138);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 42] = Color.FromArgb(0, 212, 151);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 43] = Color.FromArgb(0, 211, 164);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 44] = Color.FromArgb(0, 210, 177);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 45] = Color.FromArgb(0, 209, 190);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 46] = Color.FromArgb(0, 208, 202);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 47] = Color.FromArgb(0, 199, 207);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 48] = Color.FromArgb(0, 184, 206);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 49] = Color.FromArgb(0, 170, 205);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 50] = Color.FromArgb(0, 156, 204);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 51] = Color.FromArgb(0, 142, 203);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 52] = Color.FromArgb(0, 128, 202);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 53] = Color.FromArgb(0, 115, 201);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 54] = Color.FromArgb(0, 101, 200);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 55] = Color.FromArgb(0, 88, 199);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 56] = Color.FromArgb(0, 75, 198);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 57] = Color.FromArgb(0, 62, 197);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 58] = Color.FromArgb(0, 49, 196);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 59] = Color.FromArgb(0, 36, 195);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 60] = Color.FromArgb(0, 23, 194);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 61] = Color.FromArgb(0, 10, 193);
            // Index 1 is pure blue (0, 0, 192), and index 0 below adds a little red. Empty or
            // fully faded cells, which have the value 0, draw in this colour.
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 62] = Color.FromArgb(0, 0, 192);
            m_pesgo.PeColor.SubsetColors[MAX_VAL_HEATMAP - 63] = Color.FromArgb(13, 0, 191);

            // Turn Contour Style Legend ON
            m_pesgo.PeGrid.Configure.ManualScaleControlZ = ManualScaleControl.MinMax;
            // Fixing the Z range to 0 to 63 makes each value fall on its own colour index. The
            // range also stays the same as cells fade, so colours do not shift when the data's
            // maximum drops.
            m_pesgo.PeGrid.Configure.ManualMinZ = MIN_VAL_HEATMAP;
            m_pesgo.PeGrid.Configure.ManualMaxZ = MAX_VAL_HEATMAP;

            // Shows the legend as contour bands that use the ramp above.
            m_pesgo.PeLegend.ContourStyle = true;
            // Data labels are turned on for the plot.
            m_pesgo.PePlot.Option.GraphDataLabels = true;

            // Set border type
            m_pesgo.PeConfigure.BorderTypes = TABorder.NoBorder;

            // Emulate the PEGRAPHMETHODT_CONTOUR method
            m_pesgo.PePlot.Allow.ContourColors = true;
            // Both contour options must be allowed before the plotting method below is set to
            // ContourColors.
            m_pesgo.PePlot.Allow.ContourLines = true;
            m_pesgo.PePlot.Method = SGraphPlottingMethod.ContourColors;

            // Set legend location
            m_pesgo.PeLegend.Location = LegendLocation.Right;

            // Make the black background disappear
            m_pesgo.PeString.ContourLabels[0] = "";

            // Place gridlines in front of plot
            m_pesgo.PeGrid.InFront = true;

            // Turn the horrid blue gridlines off
            m_pesgo.PeGrid.LineControl = GridLineControl.None;

            // Disable all other graph methods
            m_pesgo.PePlot.Allow.Line = false;
            // With these turned off, contour colours and contour lines are the only plotting
            // methods left allowed.
            m_pesgo.PePlot.Allow.Point = false;
            m_pesgo.PePlot.Allow.Bar = false;
            m_pesgo.PePlot.Allow.Area = false;
            m_pesgo.PePlot.Allow.Spline = false;
            m_pesgo.PePlot.Allow.PointsPlusLine = false;
            m_pesgo.PePlot.Allow.PointsPlusSpline = false;
            m_pesgo.PePlot.Allow.BestFitCurve = false;
            m_pesgo.PePlot.Allow.BestFitLine = false;
            m_pesgo.PePlot.Allow.Stick = false;

            // Invert the Y axis (counting upwards)
            m_pesgo.PeGrid.Option.InvertedYAxis = true;

            // Get rid of the horrid blue extra space above and below chart
            m_pesgo.PeGrid.Configure.AutoMinMaxPadding = 0;

            // Disable the scrolling scrollbars because ContourStyle is enabled, we can't scroll...yet.
            m_pesgo.PeUserInterface.Scrollbar.ScrollingVertZoom = false;
            // Both scrollbar zoom directions are turned off along with the vertical one above, so
            // the contour legend is never paired with a scrolled view.
            m_pesgo.PeUserInterface.Scrollbar.ScrollingHorzZoom = false;

            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            // Zoom is switched off here as well, which matches the disabled scrollbar zoom above.
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            // Fonts are set last, after the quick style has been applied.
            pecommon.SetFonts();

            //----------------------------------------
            // Done with base things, now configure bottom,
            // left, right, top, and custom grid numbers
            // to match [subsets][points] of data
            // and create Axis Values and Ticks on the
            // Y axis that correspond with data values
            // sent to the chart.
            //----------------------------------------

            m_pesgo.PeGrid.WorkingAxis = 0;

            // Custom gridnumbers
            m_pesgo.PeGrid.Option.CustomGridNumbersY = true;
            // Both axes use custom grid numbers, set while working axis 0 is selected.
            m_pesgo.PeGrid.Option.CustomGridNumbersX = true;
        }

    }
}
