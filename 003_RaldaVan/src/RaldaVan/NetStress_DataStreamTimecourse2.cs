/*
 * Plots per-stream network throughput against wall-clock time as a timecourse chart. The
 * constructor and Recreate set titles, labels and the subset count, then call CreateChart, which
 * zeroes the data and anchors the Y axis at 0. Each UpdateData_Real call with a
 * DataStreamResults_ThreadSafe appends one time point labeled with the current time. That point
 * holds each stream's current rate, converted into the units in CurrentDisplayUnits. Y scaling
 * follows the largest value seen, which m_fAllTimeMaxYValue carries across calls; only a new
 * instance resets it.
 */
using System;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;
using CalvaTro.Charts;

namespace RaldaVan
{
    public class NetStress_DataStreamTimecourse2: BasicChannelTimecourse
    {
        #region Public Members

        // The units to use when displaying real-time network statistics, default is KBps (KiloBytes per second)
        public DisplayUnits CurrentDisplayUnits
        {
            get { return m_eCurrentDisplayUnits; }
            // A change applies from the next UpdateData_Real call; points already appended keep
            // the converted values they were drawn with.
            set { m_eCurrentDisplayUnits = value;  }
        }
        private DisplayUnits m_eCurrentDisplayUnits = DisplayUnits.KBps;

        #endregion Public Members

        #region Private Members

        /// <summary>
        /// Starts at 10 and only rises, so the manual Y maximum used for small readings is never
        /// below 10.
        /// </summary>
        private float m_fAllTimeMaxYValue = 10;

        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// The PeString and BRAVATIX_ fields are set together, so the displayed text and the stored
        /// properties agree.
        /// </summary>
        public NetStress_DataStreamTimecourse2()
		{
            #region Chart-Specific Options

            PeString.MainTitle = BRAVATIX_ChartTitle = "Data Stream Timecourse View";
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "KBytes per Second";

            this.BRAVATIX_NSubsets = DataGlobals.MAX_DATA_STREAMS;

            PeString.XAxisLabel = this.BRAVATIX_XAxisLabel = "Real-Time (Hour:Min:Sec)";
            PeString.YAxisLabel = this.BRAVATIX_YAxisLabel = "KBytes per Second";

            #endregion Chart-Specific Options

            #region Other Options

            MaxYCoordinate = 100.0;

            #endregion Other Options

            this.CreateChart();
		} // NetStress_DataStreamTimecourse2 constructor
        public virtual void Recreate(InitialProperties props)
        {
            // Unknown leaves the mode alone, just as "<empty>" does for text and -99 does for
            // counts.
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

            // Only the stored point count changes; PeData.Points is not touched, unlike the subset
            // count below.
            if (props.PropNDataPoints != -99)
                this.BRAVATIX_NDataPoints = props.PropNDataPoints;
            if (props.PropNSubsets != -99)
            {
                // PeData.Subsets is set first because the label loop below runs up to it.
                this.PeData.Subsets = BRAVATIX_NSubsets = props.PropNSubsets;
                // LABELS
                if (this.BRAVATIX_NSubsets == DataGlobals.MAX_DATA_STREAMS)
                {
                    for (int i = 0; i < this.PeData.Subsets; i++)
                        this.PeString.SubsetLabels[i] = "DataStream " + (i + 1).ToString();
                }
                else if (this.BRAVATIX_NSubsets == 3)
                {
                    this.PeString.SubsetLabels[0] = "Total (TCP + UDP)";
                    this.PeString.SubsetLabels[1] = "TCP-only";
                    this.PeString.SubsetLabels[2] = "UDP-only";
                }
            } // if (props.PropNSubsets != -99)

            this.CreateChart();
        } // Recreate
		
		public override bool UpdateData_Test()
		{
            bool bRet = base.UpdateData_Test();
			return bRet;
		} // public override bool UpdateData_Test()
		
		public override bool UpdateData_Zero()
		{
            bool bRet = base.UpdateData_Zero();
            return bRet;
		} // public override bool UpdateData_Zero()
		
		/// <summary>
		/// Always false, so callers must use the overload that takes results.
		/// </summary>
		public override bool UpdateData_Real()
		{
			// This class does not take this parameterless form
			return false;
		} // public override bool UpdateData_Real()

        public bool UpdateData_Real(DataStreamResults_ThreadSafe oDataStreamResults)
        {
            float fMaxYValue_Local = (float)10.0;

            try
            {
                if (IsDisposed)
                    return false;
                if (oDataStreamResults == null)
                    return false;
                // Fewer streams than MAX_DATA_STREAMS makes the call return false before anything
                // is appended.
                if (oDataStreamResults.NumberOfDataStreams < DataGlobals.MAX_DATA_STREAMS)
                    return false;

                // Stuff these data stream results into the main data array
                string sHour = DateTime.Now.Hour.ToString();
                string sMin = DateTime.Now.Minute.ToString();
                string sSec = DateTime.Now.Second.ToString();
                // Fields are not zero-padded, so 9:05:07 becomes the label 9:5:7.
                string sLabel = sHour + ":" + sMin + ":" + sSec;

                float[] fDataLocal = new float[this.PeData.Subsets];
                float fDataPoint_KBps = (float)0.0;
                float fDataPoint_Kbps = (float)0.0;
                float fDataPoint_Mbps = (float)0.0;
                float fDataPoint_MBps = (float)0.0;
                float fDataPoint_Pps = (float)0.0;
                // Current is read for indexes 0 to Subsets - 1, so the results must cover that
                // many entries.
                for (int iI = 0; iI < this.PeData.Subsets; iI++)
                {
                    fDataPoint_KBps = oDataStreamResults.Current(iI);
                    fDataPoint_Kbps = fDataPoint_KBps * 8;
                    fDataPoint_Mbps = fDataPoint_Kbps / 1024;
                    fDataPoint_MBps = fDataPoint_Mbps / 8;
                    // From 1500 KBps: 12000 Kbps, 12000 / 1024 = 11.71875 Mbps, 11.71875 / 8 =
                    // 1.46484375 MBps, and 1500 * 1024 / 1500 = 1024 Pps.
                    fDataPoint_Pps = (fDataPoint_KBps * 1024) / 1500;

                    fDataLocal[iI] = oDataStreamResults.Current(iI);
                    switch(m_eCurrentDisplayUnits)
                    {
                        case DisplayUnits.KBps:
                            fDataLocal[iI] = fDataPoint_KBps;
                            break;
                        case DisplayUnits.Kbps:
                            fDataLocal[iI] = fDataPoint_Kbps;
                            break;
                        case DisplayUnits.Mbps:
                            fDataLocal[iI] = fDataPoint_Mbps;
                            break;
                        case DisplayUnits.MBps:
                            fDataLocal[iI] = fDataPoint_MBps;
                            break;
                        case DisplayUnits.Pps:
                            fDataLocal[iI] = fDataPoint_Pps;
                            break;
                        // An unlisted unit leaves the raw KBps reading from Current in place.
                        default:
                            break;
                    } // switch(m_eCurrentDisplayUnits)

                    // Negative readings are lifted to 0.001 as well as zero.
                    if (fDataLocal[iI] <= 0)
                        fDataLocal[iI] = (float)0.001; // so logarithmic/semilogarithmic charts won't break (represent zero as some kind of very small number)
                    // The local maximum starts at 10, so it moves only when some stream exceeds 10
                    // in the chosen units.
                    if (fDataLocal[iI] > fMaxYValue_Local)
                        fMaxYValue_Local = fDataLocal[iI];
                    if (fMaxYValue_Local > m_fAllTimeMaxYValue)
                        m_fAllTimeMaxYValue = fMaxYValue_Local;
                } // for (int iI = 0; iI < this.PeData.Subsets; iI++)
                
                // Set before the two appends below; each append adds one point, one as a time
                // label and one as a Y array holding a value per subset.
                this.PeSpecial.AppendWithNoUpdate = true;
                Pridetix.ProEssentials.Api.PEvset(PeSpecial.HObject, (int)ePEAPI.APPENDPOINTLABELDATA, sLabel, 1);
                Pridetix.ProEssentials.Api.PEvset(this.PeSpecial.HObject, (int)ePEAPI.APPENDYDATA, fDataLocal, 1);

                // Above 10, only the minimum is fixed at 0 and the top is left open; at or below
                // 10 the axis runs from 0 to the all-time maximum. For example, readings of 3
                // first give 0 to 10, but after one reading of 25 a later reading of 3 gives 0 to
                // 25.
                if (fMaxYValue_Local > (float)10.0)
                {
                    this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
                    this.PeGrid.Configure.ManualMinY = 0.0;
                }
                else
                {
                    this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                    this.PeGrid.Configure.ManualMinY = 0.0;
                    this.PeGrid.Configure.ManualMaxY = m_fAllTimeMaxYValue;
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported only as false.
                return false;
            }
            return true;
        } // public bool UpdateData_Real(DataStreamResults_ThreadSafe oDataStreamResults)

        public void CreateChart()
        {
            if (IsDisposed)
                return;

            #region Pe Set Options

            CreateChartCommon_I();
            // Scaling: for the Y(first) axis data is scaled so that zero is the lowest point
            this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
            this.PeGrid.Configure.ManualMinY = 0.0;
            // Zeroing reaches the base UpdateData_Zero, because the override here only delegates.
            this.UpdateData_Zero();

            #endregion Pe Set Options
        } // CreateChart


        #endregion Public Methods
	} // public class NetStress_DataStreamTimecourse2: BasicChannelTimecourse
} // namespace RaldaVan
