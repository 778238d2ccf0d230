using System;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using System.Drawing;
using CalvaTro;
using CalvaTro.Charts;

namespace RaldaVan
{
    /// <summary>
    /// High-low-close view of data-stream throughput. The three subsets hold the lowest, highest
    /// and average values, in the colours set below.
    /// </summary>
    public class NetStress_HiLoClose: MyPego
    {
        #region Private Members

        // Test variables/methods
        protected Random Rand_Num = new Random(unchecked((int)DateTime.Now.Ticks));
        /// <summary>
        /// Multiplied by 0.075 inside the sine used for the synthetic data.
        /// </summary>
        protected int m_nSinCounter = 1; // For Sine Testing (so data will reverse)

        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// Defaults give one point per data stream. The chart is built straight away, so the
        /// control is usable right after construction.
        /// </summary>
        public NetStress_HiLoClose()
		{
            this.BRAVATIX_ChartTitle = "Data Streams Statistical View -- Average, Std Deviation";
            this.BRAVATIX_ChartSubtitle = "KBytes per Second";
            this.BRAVATIX_NSubsets = 3;
            this.BRAVATIX_NDataPoints = DataGlobals.MAX_DATA_STREAMS;
            this.BRAVATIX_XAxisLabel = "";
            this.BRAVATIX_YAxisLabel = "KBytes per Second";

            // Set the standard chart colors
            this.PeColor.SubsetColors[0] = Color.FromArgb(100, 150, 200);
            this.PeColor.SubsetColors[1] = Color.FromArgb(0, 198, 198);
            this.PeColor.SubsetColors[2] = Color.FromArgb(198, 0, 0);
			
			// Builds the plot and loads zeros, so nothing is drawn before real data arrives.
			this.CreateChart();
		} // NetStress_HiLoClose constructor
        
        /// <summary>
        /// The text "&lt;empty&gt;" and -99 mean "keep the current value". A new point count also
        /// rebuilds the point labels. MAX_DATA_STREAMS gives labels "1".."N", and 3 gives
        /// Total/TCP/UDP. Any other count leaves the labels as they were.
        /// </summary>
        public virtual void Recreate(InitialProperties props)
        {
            if (props.PropChartingMode != ChartingMode.Unknown)
                this.ThisChartingMode = props.PropChartingMode;
            if (props.PropChartingMode != ChartingMode.Unknown)
                this.ThisChartingMode = props.PropChartingMode;
            
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                this.BRAVATIX_ChartTitle = props.PropChartTitle;
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                this.BRAVATIX_ChartSubtitle = props.PropChartSubtitle;
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                this.BRAVATIX_XAxisLabel = props.PropXAxisLabel;
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                this.BRAVATIX_YAxisLabel = props.PropYAxisLabel;
            
            // If the chart mode is changing, then we need to change the the number of data
            // points in our data arrays accordingly.
            // Change both the local and global versions of the variables
            if (props.PropNDataPoints != -99)
            {
                // PeData.Points is set before the labels are filled, so the label loop runs over
                // the new count.
                this.PeData.Points = this.BRAVATIX_NDataPoints = props.PropNDataPoints;
                // If this is the packet sizes chart
                if (this.BRAVATIX_NDataPoints == DataGlobals.MAX_DATA_STREAMS)
                {
                    BRAVATIX_XAxisLabel = "Data Streams"; // DataStream
                    this.PointLabels.Clear();
                    for (int iC = 0; iC < this.PeData.Points; iC++)
                        this.PointLabels.Add((iC + 1).ToString());
                } // if (this.BRAVATIX_NDataPoints == DataGlobals.MAX_DATA_STREAMS)
                else if (this.BRAVATIX_NDataPoints == 3)
                {
                    BRAVATIX_XAxisLabel = "Data Streams";
                    this.PointLabels.Clear();
                    this.PointLabels.Add("Total (TCP+UDP)");
                    this.PointLabels.Add("TCP-only");
                    this.PointLabels.Add("UDP-only");
                } // else if (this.BRAVATIX_NDataPoints == 3)
            } // if (props.PropNDataPoints != -99)
            if (props.PropNSubsets != -99)
                this.BRAVATIX_NSubsets = props.PropNSubsets;
            
            CreateChart();
        }

		/// <summary>
		/// Synthetic data for testing. The subset 2 value is 50 + 30*sin(counter*0.075) + 0..15
		/// random, so it ranges 20..95. Subset 0 is 0.9 times that value and subset 1 is 1.1 times
		/// it. At counter 1 this gives about 52.2 plus the random part. Returns false if disposed
		/// or on any exception.
		/// </summary>
		public override bool UpdateData_Test()
		{
			try
			{
				// Local variables
				if (IsDisposed)
					return false;

				// Update the data values
				for (int i = 0; i < this.PeData.Subsets; i++)
				{
					for (int ii= 0; ii < this.PeData.Points; ii++)
					{
						// Update the X values (point numbers)
						this.MyXData[i * this.PeData.Points + ii] = ii;
						
						// Update the data level (Y values) with some simple synthetic
						// data for testing/experimentation purposes.
						this.MyYData[2 * this.PeData.Points + ii] = (float)(50 + (Math.Sin((double)this.m_nSinCounter * .075) *30) + (Rand_Num.NextDouble() * 15));
						// Subset 2 is written first because subsets 0 and 1 are derived from it.
						this.MyYData[0 * this.PeData.Points + ii] = this.MyYData[2 * this.PeData.Points + ii] * 0.9F;
						this.MyYData[1 * this.PeData.Points + ii] = this.MyYData[2 * this.PeData.Points + ii] * 1.1F;
					} // for (int ii= 0; ii < this.PeData.Points; ii++)
				} // for (int i = 0; i < this.PeData.Subsets; i++)
				
				Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.XDATA, this.MyXData, this.PeData.Subsets * this.PeData.Points);
				Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.YDATA, this.MyYData, this.PeData.Subsets * this.PeData.Points);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		} // public bool UpdateData_Test()

		/// <summary>
		/// Clears every X and Y value to zero and pushes them. Returns false if disposed or on any
		/// exception.
		/// </summary>
		public override bool UpdateData_Zero()
		{
			try
			{
				// Local variables
				if (IsDisposed)
					return false;

				// Update the data values
				for (int i = 0; i < this.PeData.Subsets; i++)
				{
					for (int ii= 0; ii < this.PeData.Points; ii++)
					{
						// Update the X values (point numbers)
						this.MyXData[i * this.PeData.Points + ii] = 0;
						
						// Reset the data level (Y values) to zero
						this.MyYData[i * this.PeData.Points + ii] = (float)0;
					} // for (int ii= 0; ii < this.PeData.Points; ii++)
				} // for (int i = 0; i < this.PeData.Subsets; i++)
				
				Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.XDATA, this.MyXData, this.PeData.Subsets * this.PeData.Points);
				Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.YDATA, this.MyYData, this.PeData.Subsets * this.PeData.Points);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		} // public bool UpdateData_Zero()

		/// <summary>
		/// Always false, because the parameterless form it delegates to never updates data.
		/// </summary>
		public override bool UpdateData_Real(float[] NewData)
		{
			return this.UpdateData_Real();
		}

		public override bool UpdateData_Real()
		{
			// This method should never be called by this subclass
			// so if it's called, we'll return silently so that
			// no data is updated and the chart will not display
			// anything.
			return false;
		} // public bool UpdateData_Real()

		/// <summary>
		/// Loads lowest/highest/average values from one result set. Returns false, leaving the
		/// chart as it was, when the control is disposed, the results are null, there are fewer
		/// than MAX_DATA_STREAMS streams, or there are no samples.
		/// </summary>
		public bool UpdateData_Real(DataStreamResults oDataStreamResults)
		{
            float fMaxYValue_Local = (float)0.0;

			try
			{
				// Local variables
				if (IsDisposed)
					return false;
                if (oDataStreamResults == null)
                    return false;
                if (oDataStreamResults.NumberOfDataStreams < DataGlobals.MAX_DATA_STREAMS)
                    return false;
                if (oDataStreamResults.TotalSamples < 1)
                    return false;

                // If we are tracking only the TCP and UDP major packet sizes
                if (3 == this.PeData.Points)
                {
                    // Update the data values
                    for (int i = 0; i < this.PeData.Subsets; i++)
                    {
                        // In this layout the point number picks the statistic and the subset
                        // number is passed to the results.
                        for (int ii = 0; ii < this.PeData.Points; ii++)
                        {
                            switch(ii)
                            {
                                case (0)://Lowest
                                    // Update the X values (point numbers)
                                    this.MyXData[i * this.PeData.Points + ii] = ii;
                                    // Update the data level (Y values)
                                    this.MyYData[i * this.PeData.Points + ii] = oDataStreamResults.Lowest(i);
                                    break;
                                case (1): // Highest
                                    this.MyXData[i * this.PeData.Points + ii] = ii;
                                    this.MyYData[i * this.PeData.Points + ii] = oDataStreamResults.Highest(i);
                                    if (this.MyYData[i * this.PeData.Points + ii] > fMaxYValue_Local)
                                        fMaxYValue_Local = this.MyYData[i * this.PeData.Points + ii];
                                    break;
                                case (2): // Average
                                    this.MyXData[i * this.PeData.Points + ii] = ii;
                                    this.MyYData[i * this.PeData.Points + ii] = oDataStreamResults.Average(i);
                                    break;
                            } // switch(ii)
                        } // for (int ii = 0; ii < this.PeData.Points; ii++)
                    } // for (int i = 0; i < this.PeData.Subsets; i++)

                    this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                    this.PeGrid.Configure.ManualMinY = 0.0;
                    // The Y range is 0 to twice the largest high, giving headroom above the
                    // tallest bar. A top high of 40 gives 0..80.
                    this.PeGrid.Configure.ManualMaxY = fMaxYValue_Local + fMaxYValue_Local;
                } // if (3 == this.PeData.Points)

                // Else, we are tracking all detected packet sizes
                else
                {
                    for (int i = 0; i < this.PeData.Subsets; i++)
                    {
                        // For each subset, update the values for lowest, highest and average
                        for (int ii = 0; ii < this.PeData.Points; ii++)
                        {
                            // Update in the range
                            float fLocalMinimum = (float)0.0;
                            float fLocalMaximum = (float)0.0;
                            float fLocalAverage = (float)0.0;
                            // In this layout the subset picks the statistic (0 lowest, 1 highest,
                            // 2 average) and the point picks the stream. Subsets past 2 match no
                            // case and are left as they were.
                            switch (i)
                            {
                                case (0)://Lowest
                                    // Update the X values (point numbers)
                                    this.MyXData[i * this.PeData.Points + ii] = ii;
                                    // Update the data level (Y values)
                                    fLocalMinimum = oDataStreamResults.Lowest(ii);
                                    this.MyYData[i * this.PeData.Points + ii] = fLocalMinimum;
                                    break;
                                case (1): // Highest
                                    this.MyXData[i * this.PeData.Points + ii] = ii;
                                    fLocalMaximum = oDataStreamResults.Highest(ii);
                                    this.MyYData[i * this.PeData.Points + ii] = fLocalMaximum;
                                    if (fLocalMaximum > fMaxYValue_Local)
                                        fMaxYValue_Local = fLocalMaximum;
                                    break;
                                case (2): // Average
                                    this.MyXData[i * this.PeData.Points + ii] = ii;
                                    fLocalAverage = oDataStreamResults.Average(ii);
                                    this.MyYData[i * this.PeData.Points + ii] = fLocalAverage;
                                    break;
                            } // switch(i)
                        } // for (int ii = 0; ii < this.PeData.Points; ii++)
                    } // for (int i = 0; i < this.PeData.Subsets; i++)

                    this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                    this.PeGrid.Configure.ManualMinY = 0.0;
                    // Same headroom rule as above: the top of the range is twice the largest high
                    // seen in this update.
                    this.PeGrid.Configure.ManualMaxY = fMaxYValue_Local + fMaxYValue_Local;
                } // else

                // X and Y are pushed together, each Subsets * Points long, so they stay in step.
                Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.XDATA, this.MyXData, this.PeData.Subsets * this.PeData.Points);
                Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.YDATA, this.MyYData, this.PeData.Subsets * this.PeData.Points);
			}
			catch (Exception)
			{
				// Exceptions are swallowed here and the caller sees only false.
				return false;
			}
			return true;
		} // public bool UpdateData_Real(DataStreamResults oDataStreamResults)

		/// <summary>
		/// Order matters: common setup first, then any bar annotations removed, then styling. Plot
		/// method and scaling set later in this method replace earlier settings. The last step
		/// loads zeros.
		/// </summary>
		public void CreateChart()
		{
            if (IsDisposed)
                return;
            this.CreateChartCommon_I();

            Annotations oAnnotations = new Annotations(this);
            oAnnotations.RemoveAllBarAnnotations();

			this.PeUserInterface.Allow.FocalRect = false; // while not allowed, this is a useful tactile method to prevent all clicks accidently selecting a point
			// Replaced below by the high-low-close plot mode. The later setting is the one that
			// remains.
			this.PePlot.Method = GraphPlottingMethod.Bar;
			this.PeGrid.LineControl = GridLineControl.None;
			this.PePlot.Allow.Ribbon = true;
			this.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
			this.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Ro2Not;
			
			this.pecommon.SetQuickStyle(PeCommon.BackgroundStyle.SimpleBars);
			this.pecommon.PlotOptions(true);
            this.pecommon.SetFonts();
			this.pecommon.SetLegendStyle(LegendStyle.OneLine);
			this.pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
			this.pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
			
			// LEGEND
			this.PeLegend.SimplePoint = true;
			this.PeLegend.SimpleLine = true;
			this.PeLegend.Style = LegendStyle.OneLine;
			
			// HI-LO-CLOSE CHART MODE (common to all NetStress_HiLoClose charts)
			this.PePlot.Allow.StackedData = true;
			this.PePlot.Method = GraphPlottingMethod.SpecificPlotMode;
			this.PePlot.SpecificPlotMode = SpecificPlotMode.HighLowClose;
			this.PePlot.Option.SpecificPlotModeColor = true; // default colors with red up and green down.

			// SCALING
			this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
			// Only the minimum is pinned at zero here. UpdateData_Real later sets a manual maximum
			// from the data.
			this.PeGrid.Configure.ManualMinY = 0.0;
			
			this.UpdateData_Zero();
		} // CreateChart

        #endregion
	} // public class NetStress_HiLoClose: MyPego
} // namespace RaldaVan
