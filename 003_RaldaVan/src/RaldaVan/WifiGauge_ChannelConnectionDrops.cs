/*
 * Plots connection drops over time as a line chart with one subset per device. The constructor
 * sets titles and calls CreateChart, which applies the shared setup, fixes y at -1 to 20, and
 * zero-fills through the base UpdateData_Zero. Recreate copies values from InitialProperties
 * (skipping the "<empty>", -99 and Unknown markers), relabels the subsets and rebuilds.
 * UpdateData_Real reads the shared ping results, appends one timestamped value per subset,
 * thickens the selected channel's line and lifts the y maximum above the largest count.
 */
using System;
using System.Linq;
using CalvaTro;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
    public class WifiGauge_ChannelConnectionDrops : BasicChannelTimecourse
    {
        /// <summary>
        /// Used as subset labels when the subset count equals MAX_EAGLE5x_CHANNELS; ElementAt needs
        /// that count to be at most 19.
        /// </summary>
        private static int[] s_aiAvailabelChannels_5x = new int[] { 36, 40, 44, 48, 52, 56, 60, 64, 100, 104, 108, 112, 116, 120, 124, 128, 132, 136, 140 };

        public WifiGauge_ChannelConnectionDrops()
		{
            PeString.MainTitle = BRAVATIX_ChartTitle = "802.11 Adapter Connection Drops";
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "Connection Drops";
            this.BRAVATIX_NSubsets = CalvaTro.DataGlobals.MAX_WIFIGAUGE_DEVICES;
            PeString.XAxisLabel  = BRAVATIX_XAxisLabel = "Real-Time (Hour:Min:Sec)";
            PeString.YAxisLabel = BRAVATIX_YAxisLabel = "# Connection Drops";

            MaxYCoordinate = 20;
            
			CreateChart();
		}
        
        // for the case where we are changing the mode and need to recreate from scratch
        public virtual void Recreate(InitialProperties props)
        {
            // "<empty>" (in any case), -99 and ChartingMode.Unknown all mean: keep the current
            // value.
            if (props.PropChartingMode != ChartingMode.Unknown)
            { ThisChartingMode = props.PropChartingMode; }

            if (props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase) == false)
            { BRAVATIX_ChartTitle = props.PropChartTitle; }

            if (props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase) == false)
            { BRAVATIX_ChartSubtitle = props.PropChartSubtitle; }

            if (props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase) == false)
            { BRAVATIX_XAxisLabel = props.PropXAxisLabel; }

            if (props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase) == false)
            { BRAVATIX_YAxisLabel = props.PropYAxisLabel; }

            if (props.PropNDataPoints != -99)
            { BRAVATIX_NDataPoints = props.PropNDataPoints; }

            if (props.PropNSubsets != -99)
            {
                // PeData.Subsets is set at once, so the labelling loops below use the new count.
                // Labels stay unchanged when the count matches neither constant.
                PeData.Subsets = BRAVATIX_NSubsets = props.PropNSubsets;
                if (BRAVATIX_NSubsets == CalvaTro.DataGlobals.MAX_WIFIGAUGE_DEVICES)
                {
                    for (int i = 0; i < PeData.Subsets; i++)
                    {
                        PeString.SubsetLabels[i] = "Device " + (i + 1).ToString();
                    }
                }
                else if (BRAVATIX_NSubsets == CalvaTro.DataGlobals.MAX_EAGLE5x_CHANNELS)
                {
                    for (int i = 0; i < PeData.Subsets; i++)
                    {
                        PeString.SubsetLabels[i] = "Device " + s_aiAvailabelChannels_5x.ElementAt(i);
                    }
                }

            }
            
            // Rebuilds the chart with the new settings and zero-fills it.
            CreateChart();
        }

        public override bool UpdateData_Test()
		{
            bool bSuccess =  base.UpdateData_Test();
			return (bSuccess);
		}

		public override bool UpdateData_Zero()
		{
            bool bSuccess = base.UpdateData_Zero();
			return (bSuccess);
		}

        /// <summary>
        /// Resets every subset line to thin, then thickens the selected one. An index outside
        /// 0..Subsets-1, such as -1, leaves all lines thin. CommitProperties applies the change.
        /// </summary>
        public void UpdateLineStyles(int iCurrentEagleSelectedChannel)
        {
            PeLegend.Style = LegendStyle.OneLine;
            for (int j = 0; j < PeData.Subsets; j++)
            {
                PeLegend.SubsetLineTypes[j] = LineType.ThinSolid;
            }
            if (iCurrentEagleSelectedChannel >= 0 && iCurrentEagleSelectedChannel < PeData.Subsets)
            {
                PeLegend.SubsetLineTypes[iCurrentEagleSelectedChannel] = LineType.ExtraThickSolid;
            }
            CommitProperties();
        }


        public override bool UpdateData_Real()
        {
            try
            {
                if (IsDisposed == true)
                { return (false); }

                // Appends nothing and returns false unless results exist, at least
                // MAX_WIFIGAUGE_DEVICES connections are reported, and one or more samples have
                // been taken.
                if (DataGlobals.GaugePingResults_Charts == null)
                    return (false);
                if (DataGlobals.GaugePingResults_Charts.NumberOfConnections < DataGlobals.MAX_WIFIGAUGE_DEVICES)
                    return (false);
                if (DataGlobals.GaugePingResults_Charts.TotalSamples < 1)
                    return (false);

                // get timestamp
                String strTimeStamp = System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second;

                // update y axis
                float[] afConnectionDrops;
                afConnectionDrops = new float[PeData.Subsets];
                // Ends as the largest drop count across subsets; it starts at 0, so all-negative
                // counts leave it at 0.
                float fMinYVal = 0;
                for (int i = 0; i < PeData.Subsets; i++)
                {
                    afConnectionDrops[i] = DataGlobals.GaugePingResults_Charts.Current_ConnectionDrops(i);
                    if (afConnectionDrops[i] > fMinYVal)
                    { fMinYVal = afConnectionDrops[i]; }
                }

                PeLegend.Style = LegendStyle.OneLine;
                for (int j = 0; j < PeData.Subsets; j++)
                {
                    PeLegend.SubsetLineTypes[j] = LineType.ThinSolid;
                }
                // Same highlighting as UpdateLineStyles, but the index comes from the shared
                // selected channel and there is no CommitProperties call.
                if (CalvaTro.DataGlobals.CurrentEagleSelectedChannel >= 0 && CalvaTro.DataGlobals.CurrentEagleSelectedChannel < PeData.Subsets)
                {
                    PeLegend.SubsetLineTypes[CalvaTro.DataGlobals.CurrentEagleSelectedChannel] = LineType.ExtraThickSolid;
                }
                // Appends one point per subset, labelled with the timestamp.
                PeSpecial.AppendWithNoUpdate = true;
                Api.PEvset(PeSpecial.HObject, (int)PEP.szaAppendedPointLabels, strTimeStamp, 1);
                Api.PEvset(PeSpecial.HObject, (int)PEP.faAppendedPointValues, afConnectionDrops, 1);
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMinY = -1;
                // The maximum works out to the largest count plus 20. For example, a largest count
                // of 7 gives an increment of 2.7 and a maximum of 27; a count of 0 gives 20.
                float fIncrement = ((fMinYVal + 20) / 10);
                PeGrid.Configure.ManualMaxY =  (10 * fIncrement); // a multiple of 10
            }
            catch (Exception e)
            { return (false); }
            finally
            { }

            return (true);
        }

        /// <summary>
        /// Does nothing once disposed. Otherwise it applies the shared setup, fixes y at -1 to 20,
        /// and zero-fills the subsets.
        /// </summary>
        public void CreateChart()
        {
            if (IsDisposed == true)
            { return; }

            CreateChartCommon_I();

            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
            PeGrid.Configure.ManualMinY = -1;
            PeGrid.Configure.ManualMaxY = 20;

            UpdateData_Zero();
        }
	}
}
