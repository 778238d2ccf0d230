/*
 * Abstract base derived from the Pesgo chart control. It keeps chart settings in virtual
 * properties that subclasses can override, along with label and colour lists, axis bounds, a sweep
 * queue and flat X, Y and Z data arrays. The constructor fills default lists, creates the queue
 * and calls CreateChart. CreateChartCommon_I resizes the data arrays from the settings and copies
 * titles and labels into the control. Subclasses supply the UpdateData_ methods, and StartTest
 * runs UpdateData_Test on a timer, each time followed by a redraw.
 */
namespace RaldaVan
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using Pridetix.ProEssentials;
	using Pridetix.ProEssentials.Enums;

	using CalvaTro;

	/// <summary>
	/// "Abstract" class only applies to items derived from PE-SGO
	/// </summary>
	public abstract class MyPesgo : Pesgo {
		protected DataGlobals 	m_oDataGlobals;
		public int POINTS_PER_CHANNEL			= 10;		
		public int NCHANNELS					= DataGlobals.MAX_EAGLE24x_CHANNELS;
		public int MAX_FREQUENCIES				= 100;

        //---------------------------------------------------------------------- //
		private System.Windows.Forms.Form m_frmHost;
		/// <summary>
		/// MAX_SWEEPS sizes the sweep queue created in the constructor; because it is static,
		/// changing it affects every instance created afterwards.
		/// </summary>
		public static int MAX_SWEEPS				= 60;	

		private ChartingMode m_eChartingMode = ChartingMode.Unknown;
		private string m_strChartTitle				= "Chart's Title";
		private string m_strChartSubtitle			= "Chart's Subtitle";
		private int    m_iNSubsets					= 10;
		private int    m_iNDataPoints				= 30;
		private string m_strXAxisLabel				= "X-Axis Label";
		private string m_strYAxisLabel				= "Y-Axis Label";
		private PeCommon.DefaultFontSize m_eDefaultFontSize    = PeCommon.DefaultFontSize.Medium;
		protected ArrayList	m_oListSubsetLabels;
		protected ArrayList	m_oListPointLabels;
		protected ArrayList	m_oListSubsetColors;
		protected double m_dMinXCoordinate;
		protected double m_dMaxXCoordinate;
		protected double m_dMinYCoordinate;
		protected double m_dMaxYCoordinate;
		protected PeCommon pecommon;
		private System.Windows.Forms.Timer timer1;

		private CircQ m_CircQ;

		protected System.Windows.Forms.Form BRAVATIX_HostForm {
			get { return m_frmHost; }
			set { m_frmHost = value; }
		}
		public abstract bool UpdateData_Test();
        public abstract bool UpdateData_Zero();
        public abstract bool UpdateData_Zero(int iWhichMode);
        public abstract bool UpdateData_Real();
		protected ChartingMode ThisChartingMode {
			get {
				return m_eChartingMode;
			}
			set {
				m_eChartingMode = value;
			}
		}
        /// <summary>
        /// These are virtual so a subclass can redirect them, and CreateChartCommon_I reads the
        /// settings through these properties rather than through the fields.
        /// </summary>
        protected virtual string BRAVATIX_ChartTitle {
			get { return m_strChartTitle; }
			set { m_strChartTitle = value; }
        }
        protected virtual string BRAVATIX_ChartSubtitle {
			get { return m_strChartSubtitle; }
			set { m_strChartSubtitle = value; }
        }
        protected virtual int BRAVATIX_NSubsets {
			get { return m_iNSubsets; }
			set { m_iNSubsets = value; }
        }
        protected virtual int BRAVATIX_NDataPoints {
			get { return m_iNDataPoints; }
			set { m_iNDataPoints = value; }
        }
        protected virtual string BRAVATIX_XAxisLabel {
			get { return m_strXAxisLabel; }
			set { m_strXAxisLabel = value; }
        }
        protected virtual string BRAVATIX_YAxisLabel {
			get { return m_strYAxisLabel; }
			set { m_strYAxisLabel = value; }
        }
        protected PeCommon.DefaultFontSize BRAVATIX_FontSize {
			get { return m_eDefaultFontSize; }
			set { m_eDefaultFontSize = value; }
        }
        public ArrayList SubsetLabels {
			get { return m_oListSubsetLabels; }
			// The old list is emptied before the new one is stored, even when it is the same
			// object; SubsetColors skips that Clear when the same list is reassigned.
			set {
			        m_oListSubsetLabels.Clear();
			        m_oListSubsetLabels = value;
			}
        }
        public ArrayList PointLabels {
			get { return m_oListPointLabels; }
			set {
			        m_oListPointLabels.Clear();
			        m_oListPointLabels = value;
			}
        }
        public ArrayList SubsetColors {
			get { return m_oListSubsetColors; }
			set {
			        if (!object.ReferenceEquals(m_oListSubsetColors, value)) {
			            m_oListSubsetColors.Clear();
			        }
			        m_oListSubsetColors = value;
			}
        }
		public virtual double MinXCoordinate {
			set {	
				m_dMinXCoordinate = value; 
			}
			get {	return m_dMinXCoordinate; }
		}
		public virtual double MaxXCoordinate {
			set { m_dMaxXCoordinate = value; }
			get { return m_dMaxXCoordinate; }
		}
		public virtual double MinYCoordinate {
			set { m_dMinYCoordinate = value; }
			get { return m_dMinYCoordinate; }
		}
		public virtual double MaxYCoordinate {
			set {
				m_dMaxYCoordinate = value;
				// The setter reads MinYCoordinate, so the minimum is set first. A positive maximum
				// fixes both ends and zero or below fixes only the minimum, with no reinitialize
				// here.
				if (m_dMaxYCoordinate > 0) {
					pecommon.SetYScalingMode(ManualScaleControl.MinMax, MinYCoordinate, m_dMaxYCoordinate);
				}
				else {
					pecommon.SetYScalingMode(ManualScaleControl.Min, MinYCoordinate, m_dMaxYCoordinate);
				}
			}
			get { return m_dMaxYCoordinate;	}
		}
		public CircQ CircQData {
			set { m_CircQ = value; }
			get { return m_CircQ; }
		}
		//---------------------------------------------------------------------- //
		protected float[] MyXData		= new float[100];
		/// <summary>
		/// These start at 100 floats and are replaced by ReDimension, so the default 10 subsets and
		/// 30 points give 300 slots indexed by subset*Points+point.
		/// </summary>
		protected float[] MyYData		= new float[100];
		protected float[] MyZData		= new float[100];
		//---------------------------------------------------------------------- //
		public MyPesgo() {
			m_oDataGlobals			= DataGlobals.Instance;
			// PeCommon receives the font size held at this point, the Medium field default,
			// because field initializers run before the constructor body.
			pecommon				= new PeCommon(this, BRAVATIX_FontSize); 

			m_oListSubsetLabels		= new ArrayList();
			SubsetLabels.Clear();
			// All three default lists are sized by the control's subset count at construction
			// time.
			for (int i = 0; i < PeData.Subsets; i++) {
					SubsetLabels.Add("Sub" + (i + 1));
			}
			m_oListPointLabels		= new ArrayList();
			PointLabels.Clear();
			for (int i = 0; i < PeData.Subsets; i++) {
					PointLabels.Add("Ch #" + (i + 1));
			}
			m_oListSubsetColors 	= new ArrayList();
			SubsetColors.Clear();
			for (int i = 0; i < PeData.Subsets; i++) {
					SubsetColors.Add(Color.FromArgb(128, 255, 128));
			}
			this.timer1 = new System.Windows.Forms.Timer();
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

			// The queue gets MAX_SWEEPS slots and is reset before CreateChart, so it exists and is
			// empty when the chart is first built.
			if (CircQData == null) {
					CircQData = new CircQ(MAX_SWEEPS);
			}
			CircQData.Reset();

			CreateChart();
		}

        protected void ResetPointLabels() {
			// Copies only when the list covers every point, and a shorter list leaves the control
			// unchanged; ResetSubsetLabels applies the same rule to subsets.
			if (m_oListPointLabels.Count >= PeData.Points) {
				for (int i = 0; i < PeData.Points; i++) {	
					PeString.PointLabels[i] = (string)m_oListPointLabels[i];
				}
			}
        }
        protected void ResetSubsetLabels() {
			if (m_oListSubsetLabels.Count >= PeData.Subsets) {
				for (int i = 0; i < PeData.Subsets; i++) {
					PeString.SubsetLabels[i] = (string)m_oListSubsetLabels[i];
				}
			}
		}
        public void StartTest() {		
			// A Windows Forms timer raises Tick on the UI thread, here every 500 ms, and each tick
			// runs UpdateData_Test and then FastRedraw.
			timer1.Interval = 500;
			timer1.Enabled = true;
        }
        private void timer1_Tick(object sender, System.EventArgs e) {
			UpdateData_Test();
			FastRedraw();		// calls Refresh()
        }
        public virtual void ReDimension(int iNSubsets, int iNDataPoints) {		
			// Resizes the control and reallocates all three arrays to Subsets*Points, which
			// discards any earlier data.
			PeData.Subsets = iNSubsets;
			PeData.Points = iNDataPoints;
			MyXData = new Single[PeData.Subsets * PeData.Points];
			MyYData = new Single[PeData.Subsets * PeData.Points];
			MyZData = new Single[PeData.Subsets * PeData.Points];
        }
        public void CommitProperties() {
			if (IsDisposed) {
			    return;
			}
			try {
			    // Reinitialize failures are swallowed without logging, so callers cannot tell
			    // whether the settings took effect.
			    this.PeFunction.Reinitialize();
			}
			catch (System.Exception) {
			}
        }
		// -----------------------------------------------//
        public void FastRedraw() {
			if (IsDisposed) {
			    return;
			}
			try {
				this.PeFunction.ReinitializeResetImage();
				this.Refresh();
			}
			catch (System.Exception) {
			}
        }
        /// <summary>
        /// Same steps as FastRedraw: a full reinitialize and image reset, then a Refresh.
        /// </summary>
        public void FastRedrawEx() {
			if (IsDisposed) {
			    return;
			}
			try {
				this.PeFunction.ReinitializeResetImage();
				this.Refresh();
			}
			catch (System.Exception) {
			}
        }

		// ---------------------------------//
        protected void CreateChartCommon_I() {
			// Resizing comes first, so the label copies below compare against the new Subsets and
			// Points counts.
			ReDimension(BRAVATIX_NSubsets, BRAVATIX_NDataPoints);
			PeString.MainTitle		= BRAVATIX_ChartTitle;
			PeString.SubTitle		= BRAVATIX_ChartSubtitle;
			PeString.XAxisLabel		= BRAVATIX_XAxisLabel;
			PeString.YAxisLabel		= BRAVATIX_YAxisLabel;
			ResetSubsetLabels();
			ResetPointLabels();
			PeString.MultiBottomTitles[0] = "  ";
        }
        protected void CreateChart() {
			if (IsDisposed) {
			    return;
			}
			CreateChartCommon_I();
   			// apply the Quick Styles ::
			pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112); 

			// Plot options, fonts, legend, cursor prompting and zoom are set through the shared
			// PeCommon helper. Nothing is committed here, so a later CommitProperties or redraw
			// applies them.
			pecommon.PlotOptions(false);
			pecommon.SetFonts();
			pecommon.SetLegendStyle(LegendStyle.OneLine);
			pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);		// PE3 default is "true", "Right"
			pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

			this.PeGrid.WorkingAxis = 0;
			this.PeGrid.Option.CustomGridNumbersY = true;
			this.PeGrid.Option.CustomGridNumbersX = true;
        }
	}  // class MyPesgo
}  // namespace RaldaVan
