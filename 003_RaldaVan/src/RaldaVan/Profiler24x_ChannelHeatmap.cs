using System;
using System.Drawing;
using System.Windows.Forms;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;

using CalvaTro;
using CalvaTro.Charts;

namespace RaldaVan
{
    /// <summary>
    /// Heatmap of bandwidth use. Each subset is one sweep, and each point is one frequency step,
    /// with POINTS_PER_CHANNEL steps per channel plus one trailing dummy channel.
    /// </summary>
    public class Profiler24x_ChannelHeatmap : BasicChannelHeatmap
    {
        #region Public Methods

        public Profiler24x_ChannelHeatmap(ChartingMode eChartingMode) : base(eChartingMode)
        {
            // Set the external chart type so that we can act accordingly
            this.ThisChartingMode = eChartingMode;
            
            #region Chart-Specific Options

            PeString.MainTitle = BRAVATIX_ChartTitle = "Channel Heatmap View";
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "% Maximal Bandwidth";
            PeString.XAxisLabel = BRAVATIX_XAxisLabel = "Channel";
            PeString.YAxisLabel = BRAVATIX_YAxisLabel = "Sweep";

            NCHANNELS = DataGlobals.MAX_EAGLE24x_CHANNELS;
            // With 11 channels at 10 points each this gives (11 + 1) * 10 = 120 columns.
            MAX_FREQUENCIES = (NCHANNELS + 1) * POINTS_PER_CHANNEL; // account for the dummy column at the end
            // Keeps the last 60 sweeps as rows.
            this.BRAVATIX_NSubsets = 60;
            this.BRAVATIX_NDataPoints = (NCHANNELS + 1) * POINTS_PER_CHANNEL;
            #endregion Chart-Specific Options

            CreateChart();
        } // Profiler24x_ChannelHeatmap constructor
        
        /// <summary>
        /// The text "&lt;empty&gt;" and -99 mean "keep the current value". A new channel count
        /// picks points per channel from the radio mode: 10 for Radio24x, 8 for Radio5x, and any
        /// other mode keeps the previous value. The column counts are then recomputed before the
        /// rebuild.
        /// </summary>
        public virtual void Recreate(InitialProperties props)
        {
            if (props.PropChartingMode != ChartingMode.Unknown)
                ThisChartingMode = props.PropChartingMode;
            
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                BRAVATIX_ChartTitle = props.PropChartTitle;
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                BRAVATIX_ChartSubtitle = props.PropChartSubtitle;
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                BRAVATIX_XAxisLabel = props.PropXAxisLabel;
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                BRAVATIX_YAxisLabel = props.PropYAxisLabel;
            
            if (props.PropNDataPoints != -99)
                BRAVATIX_NDataPoints = props.PropNDataPoints;
            if (props.PropNSubsets != -99)
                BRAVATIX_NSubsets = props.PropNSubsets;
            
            if (props.PropNChannels != -99)
            {
                switch (DataGlobals.CurrentRadioMode)
                {
                    case RadioMode.Radio24x:
                        POINTS_PER_CHANNEL = 10;
                        break;
                    case RadioMode.Radio5x:
                        POINTS_PER_CHANNEL = 8;
                        break;
                } // switch (DataGlobals.CurrentRadioMode)
                NCHANNELS = props.PropNChannels;
                MAX_FREQUENCIES = (NCHANNELS + 1) * POINTS_PER_CHANNEL; // account for the dummy column at the end
                BRAVATIX_NDataPoints = (NCHANNELS + 1) * POINTS_PER_CHANNEL;
            }
            CreateChart();
        } // Recreate

        /// <summary>
        /// Builds one sweep row and adds it to the circular queue. Each channel's current value
        /// fills its points except the first and last DUMMY_DATA points, which are 0 to leave gaps
        /// between channels. With 10 points, steps 2..7 carry the value and 0, 1, 8 and 9 stay 0.
        /// The trailing dummy channel is never filled, so it stays 0.
        /// </summary>
        protected bool UpdateData_CircQ_I()
        {
            try
            {
                const int DUMMY_DATA = 2;
                float[] fAllPtValuesSS = new float[MAX_FREQUENCIES];

                // For each channel in the current chart
                for (int iChStartPt = 0; iChStartPt < this.PeData.Points / POINTS_PER_CHANNEL; iChStartPt++)
                {
                    int iBWUtilSS = DataGlobals.BrizoBucketResults_Charts.Current(iChStartPt); // current value
                    int iCurrentChSS = iChStartPt + 1; // current channel, make it non-zero-based
                    if (iCurrentChSS >= 1 && iCurrentChSS <= NCHANNELS)
                    {
                        // For each frequency point in the current channel
                        for (int iF = 0; iF < POINTS_PER_CHANNEL; iF++)
                        {
                            fAllPtValuesSS[(iCurrentChSS - 1) * POINTS_PER_CHANNEL + iF] = (float)iBWUtilSS;
                            if (iF <= (DUMMY_DATA - 1) ||
                                iF >= (POINTS_PER_CHANNEL - DUMMY_DATA))
                                fAllPtValuesSS[(iCurrentChSS - 1) * POINTS_PER_CHANNEL + iF] = 0.0f;
                        } // for (int iF = 0; iF < POINTS_PER_CHANNEL; iF++)
                    } // if (iCurrentChSS >= 1 && iCurrentChSS <= NCHANNELS)
                } // for (int iChStartPt = 0; iChStartPt < this.PeData.Points / POINTS_PER_CHANNEL; iChStartPt++)
                
                CircQData.Add(fAllPtValuesSS);
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        } // protected bool UpdateData_CircQ_I()

		/// <summary>
		/// Adds a new row, then rebuilds the whole grid from the queued rows, oldest first. It
		/// stops at the first empty slot while the queue is still filling. Returns false if
		/// disposed, if the row cannot be added, or on any exception.
		/// </summary>
		public bool UpdateData_Real(Form frmBestChannel)
		{
            object[] allSamples = null;

            float[] fAllPtValues = new float[MAX_FREQUENCIES];

            try
            {
                // Local variables
                if (IsDisposed)
                    return false;

                if (UpdateData_CircQ_I() == false)
                    return false;
                
			    // Update the chart's X axis (wifi frequency) data
                double dMinX = this.PeGrid.Configure.ManualMinX;
                double dMaxX = this.PeGrid.Configure.ManualMaxX;
                // With an X range of 0..120 and 120 columns, each column step is 1.0.
                double dIncX = (dMaxX - dMinX) / (MAX_FREQUENCIES);
                
                // Get the samples from the circular queue
                allSamples = CircQData.GetSamplesInOrder();
                
                ((float[])allSamples[0]).CopyTo(fAllPtValues, 0);
                // Runs across all rows, so the X, Y and Z arrays are filled row after row at the
                // same index.
                int iIndex = 0;
                for (int ii = 0; ii < this.PeData.Subsets; ii++)
                {
                    // Break out if we have gone through the valid data
                    if (allSamples[ii] == null)
                        break;

                    ((float[])allSamples[ii]).CopyTo(fAllPtValues, 0);
                    
                    // Rescale each sample for the chart
                    PeCommon.RescaleScanRowForHeatmapChartF(ThisChartingMode, this.HeatmapSliderScalingFactor, 255f, ref fAllPtValues, MAX_FREQUENCIES);

                    for (int iChartYData = 0; iChartYData < MAX_FREQUENCIES; iChartYData++)
                    {
                        // X-AXIS IS WIFI FREQUENCY
                        this.MyXData[iIndex] = (float)(((double)dMinX) + (iChartYData * (dIncX * 1.01))) + (POINTS_PER_CHANNEL * .9f); // work-around for PE bug

                        // Z-AXIS IS SWEEP NUMBER
                        this.MyZData[iIndex] = ii + 1;
                        
                        // Y-AXIS IS INTERPOLATED RSSI
                        this.MyYData[iIndex] = fAllPtValues[iChartYData];
                        
                        // Advance the global X, Y, and Z arrays index (so we stay parallel with each other and don't overrun the bounds)
                        iIndex++;
                    } // for (int iChartYData = 0; iChartYData < MAX_FREQUENCIES; iChartYData++)
                } // for (int ii = 0; ii < this.PeData.Subsets; ii++)
                // Each array is pushed Subsets * MAX_FREQUENCIES long, matching the grid size.
                Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.XDATA, this.MyXData, this.PeData.Subsets * MAX_FREQUENCIES);
                Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.ZDATA, this.MyYData, this.PeData.Subsets * MAX_FREQUENCIES);
                Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.YDATA, this.MyZData, this.PeData.Subsets * MAX_FREQUENCIES);
				
                uint iHours = 0; uint iMins = 0; uint iSecs = 0;
                // The elapsed time is shown only in the form title. A null form skips the title
                // but still counts as success.
                Helpers.ConvertMSecs_To_HoursMinsSecs(DataGlobals.BestChannelElapsedTimeMSecs, ref iHours, ref iMins, ref iSecs);
                string sElapsedTime = "Elapsed Time: " + iHours.ToString() + " hrs, " + iMins.ToString() + " mins, " + iSecs.ToString() + " secs";

                if (frmBestChannel != null)
                    frmBestChannel.Text = "Best Wi-Fi Channel:   " + sElapsedTime;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
		} // public bool UpdateData_Real(Form frmBestChannel)
        
		/// <summary>
		/// Positions the channel number labels. Each starts at 10.2% of the X range and steps by
		/// range / (n * 0.98). Radio5x moves the start to 80% of that value. With 11 channels the
		/// 11.8% / 0.9959 values are used instead, replacing the Radio5x shift. For a range of
		/// 0..120 with 11 channels, the start is 14 and the step is 10.
		/// </summary>
		public override void DrawChannelAnnotations(int iNChannels)
		{
			double dMinWifiFreq = PeGrid.Configure.ManualMinX;
			double dMaxWifiFreq = PeGrid.Configure.ManualMaxX;
            PeFont.GraphAnnotationTextSize = 90;
            int iStart = (int)(dMinWifiFreq + ((dMaxWifiFreq - dMinWifiFreq) * .102)); // where does the left side of the first channel annotation start?
            int iInc = (int)((dMaxWifiFreq - dMinWifiFreq) / (iNChannels * .980)); // how wide is one channel annotation channel?
            if (DataGlobals.CurrentRadioMode == RadioMode.Radio5x)
                iStart = (int)(iStart * .8); // The 5 GHz numbers need to be further to the left
            switch (iNChannels)
            {
                case 11: // 2.4 GHz
                    iStart = (int)(dMinWifiFreq + ((dMaxWifiFreq - dMinWifiFreq) * .118)); // start a little further to the right
                    iInc = (int)((dMaxWifiFreq - dMinWifiFreq) / (iNChannels * .9959)); // make all channels a little wider
                    break;
            }
            

			// Initialize the Graph Annotations since they have the wrong values by default
			// (each is an X, Y pair of where the marker is drawn, the type of the marker,
			// its color, and the marker's text
            for (int ii = 0; ii < DataGlobals.MAX_EAGLE5x_CHANNELS; ii++)
            {
                // Every slot up to MAX_EAGLE5x_CHANNELS is reset first, so labels left from a
                // larger channel count don't remain.
                PeAnnotation.Graph.X[ii] = iStart + (ii * iInc);
                PeAnnotation.Graph.Y[ii] = -8.0; // zero on the y axis would be just above the wifi legend, so -8.0 is near the bottom of the chart
                PeAnnotation.Graph.Type[ii] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[ii] = Color.Black;
                PeAnnotation.Graph.Text[ii] = "";
            } // for (int ii = 0; ii < DataGlobals.MAX_EAGLE5x_CHANNELS; ii++)

            for (int ii = 0; ii < iNChannels; ii++)
            {
                PeAnnotation.Graph.X[ii] = iStart + (ii * iInc);
                PeAnnotation.Graph.Y[ii] = -8.0; // zero on the y axis would be just above the wifi legend, so -8.0 is near the bottom of the chart
                PeAnnotation.Graph.Type[ii] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[ii] = Color.FromArgb(255, 255, 255);

                // Radio5x labels come from the channel table, so ii must stay within that table.
                if (DataGlobals.CurrentRadioMode == RadioMode.Radio5x)
                    PeAnnotation.Graph.Text[ii] = s_aiAvailabelChannels_5x[ii].ToString();
                else
                    PeAnnotation.Graph.Text[ii] = (ii + 1).ToString();
            } // for (int ii = 0; ii < iNChannels; ii++)
		} // public override void DrawChannelAnnotations(int iNChannels)

        /// <summary>
        /// The X range is fixed at 0..MAX_FREQUENCIES. Annotation text is cleared before the
        /// channels are redrawn, and zeroed data is loaded last.
        /// </summary>
        public void CreateChart()
        {
            if (IsDisposed)
                return;

            #region Pe Set Options

            CreateChartCommon_I();
            
            // Scaling: for the X axis data we can have the Pe manually scale per our settings
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, 0.0, MAX_FREQUENCIES);

            // ANNOTATIONS
            for (int iC = 0; iC < this.NCHANNELS; iC++)
                this.PeAnnotation.Graph.Text[iC] = "";
            DrawChannelAnnotations(this.NCHANNELS);
            UpdateData_Zero();

            #endregion Pe Set Options
        } // CreateChart


        #endregion Public Methods
    } // public class Profiler24x_ChannelHeatmap : BasicChannelHeatmap
} // namespace RaldaVan
