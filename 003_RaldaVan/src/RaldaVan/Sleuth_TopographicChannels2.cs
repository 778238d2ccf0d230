/*
 * Builds a stacked topographic view of signal strength per channel. On each live update, raw bin
 * strengths are summed into the channels each bin maps to and divided by 18. The whole-number part
 * picks a row in m_aiTopoData, and that cell is raised by 12. The color rankings are then
 * recomputed, and every non-zero cell is drawn as a horizontal run of points on its row, colored
 * by its ranking. CreateChart sets the X scale from the same segment width the update uses and
 * writes the channel number labels below the plot. The topo counts, rankings, color table and
 * MyYData are shared with the base class.
 */
using System;
using System.Linq;
using System.Drawing;


using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using Pridetix.ProEssentials.Properties;

using CalvaTro;
using My;

namespace RaldaVan
{
    #region CLASS -- Stacked Topographic Channel -- Grid-fixed 18-segment
    public class Sleuth_TopographicChannels2 : BasicTopographicChannels
    {
        #region ***Constructor
        public Sleuth_TopographicChannels2()
        {
            PeString.MainTitle = BRAVATIX_ChartTitle = "Topographic Channel View";
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "";
            BRAVATIX_XAxisLabel = "Channel";
            BRAVATIX_YAxisLabel = "Signal Strength (dBm)";
            BRAVATIX_NDataPoints = DataGlobals.PointsPerScan;

            CreateChart();
        }
        #endregion

        #region ***Save / recreate to disk
        public virtual void Recreate(InitialProperties props)
        {
            if (props.PropChartingMode != ChartingMode.Unknown)
                this.ThisChartingMode = props.PropChartingMode;

            if (!props.PropChartTitle.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_ChartTitle = props.PropChartTitle;

            if (!props.PropChartSubtitle.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_ChartSubtitle = props.PropChartSubtitle;

            if (!props.PropXAxisLabel.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_XAxisLabel = props.PropXAxisLabel;

            if (!props.PropYAxisLabel.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_YAxisLabel = props.PropYAxisLabel;

            if (props.PropNDataPoints != -99)
                BRAVATIX_NDataPoints = props.PropNDataPoints;

            if (props.PropNSubsets != -99)
                BRAVATIX_NSubsets = props.PropNSubsets;

            CreateChart();
        }
        #endregion

        #region ***LIVE UPDATE DATA
        public override bool UpdateData_Real()
        {
            try
            {
                if (IsDisposed)
                    return false;

                // Both buffers are new on every call, so the sums start at zero each scan.
                float[] pfAmplitudeSummations = new float[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
                int[] iaTempChans = new int[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];

                Array.Clear(pfAmplitudeSummations, 0, DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS);
                Array.Clear(iaTempChans, 0, DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS);
                for (int i = 0; i < DataGlobals.PointsPerScan; i++)
                {
                    // Only the first MAX_EAGLE24x_CHANNELS entries are cleared per bin, which are
                    // the only ones the loop below reads.
                    Array.Clear(iaTempChans, 0, DataGlobals.MAX_EAGLE24x_CHANNELS);

                    // A positive result means the bin maps to at least one channel; its strength
                    // is added to every channel whose flag is non-zero, so one bin can feed
                    // several channels.
                    int iResults = Helpers.BinToWifiChannels(i, ref iaTempChans);
                    if (iResults > 0)
                    {
                        for (int j = 0; j < DataGlobals.MAX_EAGLE24x_CHANNELS; j++)
                            if (iaTempChans[j] != 0)
                                pfAmplitudeSummations[j] += DataGlobals.RawSignalStrengths[i];
                    }
                }
                float fTotal = (float)18f;  //may not be exact!
                for (int i = 0; i < DataGlobals.MAX_EAGLE24x_CHANNELS; i++)
                    pfAmplitudeSummations[i] /= (float)fTotal;

                for (int i = 0; i < DataGlobals.MAX_EAGLE24x_CHANNELS; i++)  //each channel
                {
                    // The cast drops the fraction, e.g. 18 bins of 90 sum to 1620, /18 gives row
                    // 90, and 90.9 would also give 90. Rows of 200 or more are skipped.
                    int iLoc = (int)pfAmplitudeSummations[i];
                    if (iLoc < 200)
                        m_aiTopoData[iLoc, i]+=12; //changed from +1 to darken colors
                }
                // Runs after this scan's counts are added, so the rankings include them.
                this.UpdateColorRankings_I();

                int iIntelligentPadding = 1;  //can be changed from 0 to 3
                // Example with 500 points and 18 channels: 500/18 = 27 in integer division, minus
                // 1 padding gives 26 drawn points per channel, with a stride of 27.
                int iPointsPerSegment = (this.PeData.Points / DataGlobals.MAX_EAGLE24x_CHANNELS) - iIntelligentPadding;

                int iStartingOffset = 4;   //for 18-seg, 500 pts
                // Subsets are rows (signal levels), and iPoint is the channel column written
                // above.
                for (int iSubset = 0; iSubset < this.PeData.Subsets; iSubset++)
                    for (int iPoint = 0; iPoint < this.PeData.Points; iPoint++)
                    {
                        if (m_aiTopoData[iSubset, iPoint] >= 1) //anything worth drawing?
                        {
                            for (int iSegPoint = 0; iSegPoint < iPointsPerSegment; iSegPoint++)
                            {
                                // The Y buffer is laid out subset by subset, Points entries each.
                                // With the example numbers, channel 2's run starts at 2*27 + 4 =
                                // 58.
                                int iXLoc = (iPoint * (iPointsPerSegment + iIntelligentPadding)) + iSegPoint;
                                this.MyYData[(iSubset * this.PeData.Points) + iXLoc + iStartingOffset] = iSubset;   //AKA position in the "Y" axes
                                int iRanking = m_aiTopoColorRanking[iSubset, iPoint];

                                // Rankings above 11 fall back to color table entry 0.
                                if (iRanking > 11)
                                    iRanking = 0;
                                PeColor.PointColors[iSubset, iXLoc + iStartingOffset] = (Color)m_aoColorTable[iRanking];  //active color
                            }
                        }
                    }
                // Sends the whole Y buffer, Subsets*Points values, to the chart in one call.
                Api.PEvset(PeSpecial.HObject, PEP.dYData, MyYData, PeData.Subsets * PeData.Points);
            }
            catch (Exception e)
            {
                // Any exception ends the update and reports false, leaving the partly written
                // buffers as they are.
                return false;
            }
            return true;
        }
        #endregion

        #region ***Manually drawn channel lines (separators)
        /// <summary>
        /// Places labels 1..n below the plot at Y = -8, starting 7.137% into the manual X range and
        /// spaced range/(n*1.0475). For X from 0 to 494 and 18 channels: start (int)35.26 = 35,
        /// step (int)(494/18.855) = 26.
        /// </summary>
        public override void DrawChannelAnnotations(int iNChannels)
        {
            double dMinY = PeGrid.Configure.ManualMinY;
            double dMaxY = PeGrid.Configure.ManualMaxY;
            double dMinX = PeGrid.Configure.ManualMinX;
            double dMaxX = PeGrid.Configure.ManualMaxX;
            PeFont.GraphAnnotationTextSize = 100;

            int iXLabelStart = (int)((double)dMinX + (double)((dMaxX - dMinX) * 0.07137));
            int iXLabelIncrement = (int)((double)(dMaxX - dMinX) / ((double)iNChannels * 1.0475));

            for (int i = 0; i < iNChannels; i++)
            {
                PeAnnotation.Graph.X[i] = iXLabelStart + (i * iXLabelIncrement);
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.FromArgb(255, 255, 255);
                PeAnnotation.Graph.Text[i] = (i + 1).ToString();  //zero-based to 1-based
            }
        }
        #endregion

        public void CreateChart()
        {
            if (IsDisposed)
                return;

            CreateChartCommon_I();

            int iIntelligentPadding = 1;  //can be changed from 0 to 3
            // This matches the segment width in UpdateData_Real, so the X range fits the drawn
            // runs.
            int iWidthOrLengthOfDataset = (this.PeData.Points / DataGlobals.MAX_EAGLE24x_CHANNELS) - iIntelligentPadding;

            // With 500 points and 18 channels: (18+1)*26 = 494.
            int iMax = (DataGlobals.MAX_EAGLE24x_CHANNELS + 1) * iWidthOrLengthOfDataset;
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, 0, iMax);

            //annotation clear then enter modified
            for (int i = 0; i < DataGlobals.MAX_EAGLE24x_CHANNELS; i++)
                PeAnnotation.Graph.Text[i] = "";
            DrawChannelAnnotations(DataGlobals.MAX_EAGLE24x_CHANNELS);

            //Not automatic for topo (no prompt)
            UpdateData_Zero();
        }
    }
    #endregion CLASS -- Stacked Topographic Channel -- Grid-fixed 18-segment
}
