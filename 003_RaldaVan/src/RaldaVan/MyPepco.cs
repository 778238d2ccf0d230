/*
 * Common base for the pie chart classes, built on the same pattern as the line base: local label
 * lists, flat X/Y/Z float arrays, a test timer and a circular queue. The constructor fills default
 * subset and point labels, creates the timer and a queue of MAX_SWEEPS entries, then calls
 * CreateChart. CreateChart runs CreateChartCommon_I (resize to BRAVATIX_NSubsets ×
 * BRAVATIX_NDataPoints, titles, labels) and then applies styling with label-only pie labels.
 * Derived classes supply three UpdateData methods, and StartTest calls UpdateData_Test and
 * FastRedraw every 500 ms.
 */
using System;
using System.Windows.Forms;
using CalvaTro;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
	/// <summary>
	/// Abstract base class of all Sleuth custom pie charts
	/// </summary>
	public abstract class MyPepco : Pepco
	{
        // tweakables
        public  int POINTS_PER_CHANNEL = 10;
        public int NCHANNELS = DataGlobals.MAX_EAGLE24x_CHANNELS;
        public int MAX_FREQUENCIES = 100;

        // members
		Form				m_frmHost = null;							// Host form instance    
        protected System.Collections.ArrayList  m_oListSubsetLabels = null;
        protected System.Collections.ArrayList  m_oListPointLabels = null;
        public static int MAX_SWEEPS = 60;

        private ChartingMode m_eChartingMode = ChartingMode.Unknown;
        private string m_strChartTitle = "Chart's Title";
        private string m_strChartSubtitle = "Chart's Subtitle";
        /// <summary>
        /// By default there is one subset, and its point count is the channel-count constant in
        /// DataGlobals.
        /// </summary>
        private int m_iNSubsets = 1;
        private int m_iNDataPoints = DataGlobals.MAX_EAGLE24x_CHANNELS;
        private PeCommon.DefaultFontSize m_eDefaultFontSize = PeCommon.DefaultFontSize.Medium;

        protected float[] MyXData = new float[100];          // Holds the X axis data
        protected float[] MyYData = new float[100];          // Holds the Y axis data
        protected float[] MyZData = new float[100];          // Holds the Z axii data. 

		protected PeCommon		pecommon;

        
        private System.Windows.Forms.Timer timer1 = null;
        protected DataGlobals m_oDataGlobals;

        private CircQ m_CircQ = null;

        // construction/destruction
        public MyPepco()
        {
            m_oDataGlobals = DataGlobals.Instance;
            // Field initializers have already set the font size to Medium.
            pecommon = new PeCommon(this, BRAVATIX_FontSize);

            // Initialize the subset labels for a custom chart;
            m_oListSubsetLabels = new System.Collections.ArrayList();
            SubsetLabels.Clear();
            for (int i = 0; i < PeData.Subsets; i++)
            {
                // One "Sub" label per subset the control has at this moment.
                SubsetLabels.Add("Sub" + (i + 1));
            }

            // Initialize the point labels for a custom chart;
            m_oListPointLabels = new System.Collections.ArrayList();
            PointLabels.Clear();
            // This loop is bounded by the control's subset count, so the point list gets one "Ch
            // #" label per subset. ResetPointLabels copies it only when that count reaches the
            // point count.
            for (int i = 0; i < PeData.Subsets; i++)
            {
                PointLabels.Add("Ch #" + (i + 1));
            }


            this.timer1 = new System.Windows.Forms.Timer();
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            // The queue is sized by the shared MAX_SWEEPS (60 unless changed) and is reset even
            // when just created.
            if (CircQData == null)
                CircQData = new CircQ(MAX_SWEEPS);
            CircQData.Reset();

            // CreateChart calls the virtual ReDimension, so a derived override runs before the
            // derived constructor body.
            CreateChart();
        }

        // virtuals
        public abstract bool UpdateData_Test();
        public abstract bool UpdateData_Zero(); // Zero Out Charts
        public abstract bool UpdateData_Real();

        // operations
        protected void ResetPointLabels()
        {
            // Copies nothing when the list is shorter than the point count.
            if (m_oListPointLabels.Count >= PeData.Points)
            {
                for (int i = 0; i < PeData.Points; i++)
                    PeString.PointLabels[i] = (string)m_oListPointLabels[i];
            }
        }
        protected void ResetSubsetLabels()
        {
            // Copies nothing when the list is shorter than the subset count.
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
            // From here on the timer ticks every 500 ms; each tick generates test data and
            // repaints.
            this.timer1.Interval = 500;
            this.timer1.Enabled = true;
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The result of UpdateData_Test is ignored, and the repaint always follows.
            UpdateData_Test();
            FastRedraw();
        }


        // Re-Dimension our custom charts public arrays
        // and PE's data arrays
        public virtual void ReDimension(int iNSubsets, int iNDataPoints)
        {
            PeData.Subsets = iNSubsets;
            PeData.Points = iNDataPoints;

            // The arrays are sized from the counts just set; 1 subset × N points gives N elements.
            // Each new array starts zeroed.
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
                // Failures are swallowed and nothing is reported.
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
                // Rebuilds the image and then repaints; an error ends the call silently.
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
            // Only titles are set here; unlike the line base, no axis labels.
            PeString.MainTitle = BRAVATIX_ChartTitle;
            PeString.SubTitle = BRAVATIX_ChartSubtitle;

            // ReDimension above has set the counts that these copies check against.
            ResetSubsetLabels();
            ResetPointLabels();

            PeString.MultiBottomTitles[0] = "  ";
		}
        
		protected void CreateChart()
		{
			if(IsDisposed)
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
		
			//--- QuickStyle, Setup Legend & Cursor Prompting
			pecommon.SetQuickStyle(PeCommon.BackgroundStyle.SimpleBars);
			// Plotting options are turned on, as in the line base.
			pecommon.PlotOptions(true);
			pecommon.SetFonts();
			pecommon.SetLegendStyle(LegendStyle.OneLine);
			pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
			pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

            // Pie slices show their labels only.
            PePlot.ShowPieLabels = ShowPieLabels.LabelOnly;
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
        protected PeCommon.DefaultFontSize BRAVATIX_FontSize
        {
            set { m_eDefaultFontSize = value; }
            get { return m_eDefaultFontSize; }
        }

        protected Form BRAVATIX_HostForm
        {
            set { m_frmHost = value; }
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
                // The old list is emptied before the new one is stored, so anyone still holding
                // the old reference sees an empty list.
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

        protected CircQ CircQData
        {
            set { m_CircQ = value; }
            get { return m_CircQ; }
        }

	} // class MyPepco {
} // namespace RaldaVan {
