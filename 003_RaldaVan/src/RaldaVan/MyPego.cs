/*
 * Common base for the line chart classes. It wraps the charting control, keeps local label lists
 * and flat X/Y/Z float arrays, and styles the control in a fixed order. The constructor fills
 * default subset and point labels, creates a test timer and a circular queue of MAX_SWEEPS
 * entries, then calls CreateChart. CreateChart runs CreateChartCommon_I (resize arrays and
 * control, titles, labels) before applying styles. Derived classes supply the four UpdateData
 * methods, and StartTest drives UpdateData_Test plus FastRedraw every 500 ms. The BRAVATIX_
 * properties hold what CreateChartCommon_I reads, so they must be set before a chart is rebuilt.
 */
using CalvaTro;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using System;
using System.Windows.Forms;

namespace RaldaVan
{
    /// <summary>
    /// Abstract base class of all Sleuth custom charts
    /// </summary>
    public abstract class MyPego : Pego
    {
        // tweakables
        public int POINTS_PER_CHANNEL = 10;
        public int NCHANNELS = DataGlobals.MAX_EAGLE24x_CHANNELS;
        public int MAX_FREQUENCIES = 100;

        // members
        Form m_frmHost = null;                          // Host form instance
        protected System.Collections.ArrayList m_oListSubsetLabels = null;
        protected System.Collections.ArrayList m_oListPointLabels = null;
        /// <summary>
        /// Static, so shared by every instance; read when the constructor creates the circular
        /// queue.
        /// </summary>
        public static int MAX_SWEEPS = 60;
        private ChartingMode m_eChartingMode = ChartingMode.Unknown;

        protected double m_dMinXCoordinate = 0;         // Manually set,if you wish, number for the left X coordinate
        protected double m_dMaxXCoordinate = 0;         // Manually set,if you wish, number for the right X coordinate
        protected double m_dMinYCoordinate = 0;         // Manually set,if you wish, number for the bottom Y coordinate
        protected double m_dMaxYCoordinate = 0;         // Manually set,if you wish, number for the top Y coordinate
        private string m_strChartTitle = "Chart's Title";
        private string m_strChartSubtitle = "Chart's Subtitle";
        private int m_iNSubsets = 10;
        private int m_iNDataPoints = 30;
        private string m_strXAxisLabel = "X-Axis Label";
        private string m_strYAxisLabel = "Y-Axis Label";
        private PeCommon.DefaultFontSize m_eDefaultFontSize = PeCommon.DefaultFontSize.Medium;

        /// <summary>
        /// Sized 100 until ReDimension replaces all three arrays with Subsets × Points elements.
        /// </summary>
        protected float[] MyXData = new float[100];          // Holds the X axis data
        protected float[] MyYData = new float[100];          // Holds the Y axis data
        protected float[] MyZData = new float[100];          // Holds the Z axii data. 

        protected PeCommon pecommon;

        private System.Windows.Forms.Timer timer1 = null;
        protected DataGlobals m_oDataGlobals;

        private CircQ m_CircQ = null;

        // construction/destruction
        public MyPego()
        {
            m_oDataGlobals = DataGlobals.Instance;
            // BRAVATIX_FontSize already holds Medium here, because field initializers run before
            // the constructor body.
            pecommon = new PeCommon(this, BRAVATIX_FontSize);

            // Initialize the subset labels for a custom chart;
            m_oListSubsetLabels = new System.Collections.ArrayList();
            SubsetLabels.Clear();
            // The loop runs over the chart's current subset count, which at this point is the
            // control's own default, not BRAVATIX_NSubsets.
            for (int i = 0; i < PeData.Subsets; i++)
            {
                SubsetLabels.Add("Sub" + (i + 1));
            }

            // Initialize the point labels for a custom chart;
            m_oListPointLabels = new System.Collections.ArrayList();
            PointLabels.Clear();
            for (int i = 0; i < PeData.Points; i++)
            {
                // The list length follows the control's point count at this moment.
                // ResetPointLabels later copies the list only if that length still covers the
                // point count.
                PointLabels.Add("Ch #" + (i + 1));
            }
            this.timer1 = new System.Windows.Forms.Timer();
            // The timer ticks only after StartTest enables it.
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            // The queue is created with 60 slots from MAX_SWEEPS when missing, and is reset in
            // either case.
            if (CircQData == null)
                CircQData = new CircQ(MAX_SWEEPS);
            CircQData.Reset();

            // CreateChart calls the virtual ReDimension, so a derived override runs here, before
            // the derived constructor body.
            CreateChart();
        }

        // virtuals
        public abstract bool UpdateData_Test();
        public abstract bool UpdateData_Zero(); // Zero Out Charts
        public abstract bool UpdateData_Real();
        public abstract bool UpdateData_Real(float[] NewData);

        // operations
        protected void ResetPointLabels()
        {
            // If the list is shorter than the point count, no labels are copied at all, rather
            // than a partial set.
            if (m_oListPointLabels.Count >= PeData.Points)
            {
                for (int i = 0; i < PeData.Points; i++)
                    PeString.PointLabels[i] = (string)m_oListPointLabels[i];
            }
        }
        protected  void ResetSubsetLabels()
        {
            // Same all-or-nothing rule as ResetPointLabels, applied to subsets.
            if (m_oListSubsetLabels.Count >= PeData.Subsets)
            {
                for (int i = 0; i < PeData.Subsets; i++)
                {
                    PeString.SubsetLabels[i] = (string)m_oListSubsetLabels[i];
                }
            }
        }

        public void StartTest()
        {
            // Every 500 ms timer1_Tick generates a sample through UpdateData_Test and repaints.
            this.timer1.Interval = 500;
            this.timer1.Enabled = true;
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The update result is ignored, so the redraw runs even when UpdateData_Test returned
            // false.
            UpdateData_Test();
            FastRedraw();
        }


        // Re-Dimension our custom charts public arrays
        // and PE's data arrays
        public virtual void ReDimension(int iNSubsets, int iNDataPoints)
        {
            // The control counts are set first and the arrays are sized from them; 10 subsets × 30
            // points gives 300 elements each. The new arrays start zeroed, so earlier local data
            // is dropped.
            PeData.Subsets = iNSubsets;
            PeData.Points = iNDataPoints;
            MyXData = new float[PeData.Subsets * PeData.Points];
            MyYData = new float[PeData.Subsets * PeData.Points];
            MyZData = new float[PeData.Subsets * PeData.Points];
        }

        public void CommitProperties()
        {
            if (IsDisposed)
                return;

            try
            {

                // Errors from rebuilding are swallowed; the caller gets no result.
                PeFunction.Reinitialize();
 
            }
            catch (System.Exception)
            {
            }


        }

        public void FastRedraw()
        {
            if (IsDisposed)
                return;
            try
            {
                // Rebuilds the image from the current properties, then Refresh repaints
                // synchronously.
                PeFunction.ReinitializeResetImage();
                this.Refresh();
            }
            catch (System.Exception)
            {
                return;
            }
        }
        public void FastRedrawEx()
        {
            if (IsDisposed)
                return;
            try
            {
                // Same steps as FastRedraw.
                PeFunction.ReinitializeResetImage();
                this.Refresh();
            }
            catch (System.Exception)
            {
                return;
            }
        }

        protected void CreateChartCommon_I()
        {
            //Setup CustomChart


            ReDimension(BRAVATIX_NSubsets, BRAVATIX_NDataPoints);
            // ReDimension has already run, so the label copies below check against the new counts.
            PeString.MainTitle = BRAVATIX_ChartTitle;
            PeString.SubTitle = BRAVATIX_ChartSubtitle;
            PeString.XAxisLabel = BRAVATIX_XAxisLabel;
            PeString.YAxisLabel = BRAVATIX_YAxisLabel;

            ResetSubsetLabels();
            ResetPointLabels();

            // Index 0 of the bottom titles is set to two spaces.
            PeString.MultiBottomTitles[0] = "  ";
        }

        protected void CreateChart()
        {
            if (IsDisposed)
                return;
            CreateChartCommon_I();

            /*
             *  Common code for All Custom Charts is here.  
             *    
             *  When making custom charts do the following: 
             *  	1 - ReDimension, Set Graph Titles, Subset Names & Point Labels 
             * 	    2 - If needed call any code specific to this chart  
             * 	    3 - Set Annotations Labels  
             * 	    4 - QuickStyle, Set Legend Style, Set Cursor Prompting & Plotting Options  
             * 	    5 - Show Plotting Options, Show Fonts, User-Interface Allowances  
             * 	    6 - Set Extended Points Label and CrossHairs or Extended Point Sil (Optional)  
             * 	    7 - Handle any Locale Changes  
            */

            Annotations annotations = new Annotations(this);
            // Bar annotations left from an earlier build are removed before styling.
            annotations.RemoveAllBarAnnotations();

            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.SimpleBars);
            pecommon.PlotOptions(true);
            pecommon.SetFonts();
            pecommon.SetLegendStyle(Pridetix.ProEssentials.Enums.LegendStyle.OneLine);
            pecommon.SetCursorPrompting(false, Pridetix.ProEssentials.Enums.CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

            PeGrid.WorkingAxis = 0;
            PeGrid.Option.CustomGridNumbersY = true;
        }

        protected virtual string BRAVATIX_ChartTitle
        {
            set { m_strChartTitle = value; }
            get { return m_strChartTitle; }
        }
        protected virtual string BRAVATIX_ChartSubtitle
        {
            set { m_strChartSubtitle = value; }
            get { return m_strChartSubtitle; }
        }
        protected virtual int BRAVATIX_NSubsets
        {
            set { m_iNSubsets = value; }
            get { return m_iNSubsets; }
        }
        protected virtual int BRAVATIX_NDataPoints
        {
            set { m_iNDataPoints = value; }
            get { return m_iNDataPoints; }
        }
        protected virtual string BRAVATIX_XAxisLabel
        {
            set { m_strXAxisLabel = value; }
            get { return m_strXAxisLabel; }
        }
        protected virtual string BRAVATIX_YAxisLabel
        {
            set { m_strYAxisLabel = value;}
            get { return m_strYAxisLabel; }
        }
        protected PeCommon.DefaultFontSize BRAVATIX_FontSize
        {
            set { m_eDefaultFontSize = value; }
            get { return m_eDefaultFontSize; }
        }

        protected Form BRAVATIX_HostForm
        {
            set {  m_frmHost = value; }
            get { return m_frmHost; }
        }

        protected ChartingMode ThisChartingMode
        {
            set { m_eChartingMode = value; }
            get { return m_eChartingMode; }
        }

        protected System.Collections.ArrayList SubsetLabels
        {
            get { return m_oListSubsetLabels; }
            set
            {
                // The old list is emptied before the new one is stored, so any other holder of the
                // old list sees it empty.
                m_oListSubsetLabels.Clear();
                m_oListSubsetLabels = value;
            }
        }
        protected System.Collections.ArrayList PointLabels
        {
            get { return m_oListPointLabels; }
            set
            {
                // Same empty-then-replace rule as SubsetLabels.
                m_oListPointLabels.Clear();
                m_oListPointLabels = value;
            }
        }

        public virtual double MinXCoordinate
        {
            get { return m_dMinXCoordinate; }
            set { m_dMinXCoordinate = value; }
        }
        public virtual double MaxXCoordinate
        {
            get { return m_dMaxXCoordinate; }
            set { m_dMaxXCoordinate = value; }
        }
        protected virtual double MinYCoordinate
        {
            get { return m_dMinYCoordinate; }
            set { m_dMinYCoordinate = value; }
        }
        public virtual double MaxYCoordinate
        {
            get { return m_dMaxYCoordinate; }
            set 
            { 
                m_dMaxYCoordinate = value;

                // A positive maximum fixes Y between MinYCoordinate and the value. Zero or below,
                // such as -1, selects Min mode, which applies only the minimum.
                if (m_dMaxYCoordinate > 0)
                    pecommon.SetYScalingMode(ManualScaleControl.MinMax, MinYCoordinate, m_dMaxYCoordinate);
                else
                    pecommon.SetYScalingMode(ManualScaleControl.Min, MinYCoordinate, m_dMaxYCoordinate);
            }
        }

        protected CircQ CircQData
        {
            set { m_CircQ = value; }
            get { return m_CircQ; }
        }

    } // class MyPego {
} // namespace RaldaVan {
