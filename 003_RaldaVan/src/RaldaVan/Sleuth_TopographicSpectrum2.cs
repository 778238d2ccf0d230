/*
 * Builds a stacked topographic spectrum. Each point's raw signal strength is used directly as the
 * row index, and that cell in m_aiTopoData is raised by 12. Every non-zero cell is then plotted
 * with an X taken from the manual X range, shifted by a fixed offset, and a Y equal to its row,
 * colored by its ranking. After each update the X and Y buffers are pushed to the chart and the
 * channel lines are redrawn. Recreate applies saved properties, skipping their "not saved"
 * markers, and then rebuilds through CreateChart.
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
    #region Stacked Topographic Spectrum

    public class Sleuth_TopographicSpectrum2 : BasicTopographicSpectrum
    {
        #region ***Constructor
        public Sleuth_TopographicSpectrum2()
        {
            PeString.MainTitle = BRAVATIX_ChartTitle = "Topographic Spectrum View";  //<-- change wording (example)
            PeString.SubTitle = BRAVATIX_ChartSubtitle = ""; //ditto  
            BRAVATIX_NDataPoints = DataGlobals.PointsPerScan;

            CreateChart();
        }
        #endregion

        #region ***Save / recreate to disk
        public virtual void Recreate(InitialProperties props)
        {
            //MODIFY AS NEEDED, but standardize carefully --------------------^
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


        #region ***Manually drawn channel lines (separators)
        public void ShowChannelLines()  //manual only
        {
            // ShowChannelLines follows the draw with CommitProperties, which UpdateData_Real does
            // not do after its own draw.
            PeCommon.DrawChannelLines(this, 1, Color.FromArgb(255, 255, 255), 38, this.IsChannelLinesVisible, 1);//91%-ish
            this.CommitProperties();
        }
        #endregion

        #region ***LIVE UPDATE DATA                
        public override bool UpdateData_Real()
        {
            try
            {
                if (IsDisposed)
                    return false;

                //FIRST, do some math for faster calcs and simplicity
                double dTotalXAxisWidth = PeGrid.Configure.ManualMaxX - PeGrid.Configure.ManualMinX;
                // One X step per point, e.g. a range of 1000 over 500 points gives 2.
                double dIndividualChannelStepWidth = dTotalXAxisWidth / (double)this.PeData.Points;
                // Subtracting this offset from each X gives CalibStartFreq + 1000000 +
                // iPoint*step, so point 0 lands at CalibStartFreq + 1000000 whatever the manual
                // minimum is.
                double dKHzDiff = PeGrid.Configure.ManualMinX - (DataGlobals.CalibStartFreq + 1000000);

                for (int i = 0; i < this.PeData.Points; i++)
                {
                    // Unlike the channel view, there is no averaging here: each point's strength
                    // is its row, and values of 200 or more are skipped.
                    int iLoc = DataGlobals.RawSignalStrengths[i];
                    if (iLoc < 200)
                        m_aiTopoData[iLoc, i] += 12; //changed from +1 to darken colors
                }
                // Recomputed after this scan's counts are added.
                this.UpdateColorRankings_I();

                for (int iSubset = 0; iSubset < this.PeData.Subsets; iSubset++)
                    for (int iPoint = 0; iPoint < this.PeData.Points; iPoint++)
                    {
                        if (m_aiTopoData[iSubset, iPoint] >= 1)
                        {
                            double dXVal = PeGrid.Configure.ManualMinX + ((double)iPoint * dIndividualChannelStepWidth);
                            // Both terms are cast to float before subtracting, so the stored X is
                            // single precision.
                            MyXData[(iSubset * this.PeData.Points) + iPoint] = (float)dXVal - (float)dKHzDiff;
                            MyYData[(iSubset * this.PeData.Points) + iPoint] = iSubset;
                            int iRanking = m_aiTopoColorRanking[iSubset, iPoint];
                            // Rankings above 11 fall back to color table entry 0.
                            if (iRanking > 11)
                                iRanking = 0;
                            PeColor.PointColors[iSubset, iPoint] = (Color)m_aoColorTable[iRanking];
                        }
                    }

                // X and Y use the same subset-major layout, Subsets*Points values each.
                Api.PEvset(PeSpecial.HObject, PEP.dXData, MyXData, PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, PEP.dYData, MyYData, PeData.Subsets * PeData.Points);
                //AND SET THE CHANNEL DEMARCATION LINES

                PeCommon.DrawChannelLines(this, 1, Color.FromArgb(255, 255, 255), 38, this.IsChannelLinesVisible, 1);//~91%-ish
            }
            catch (Exception e)
            {
                // Any exception ends the update and reports false.
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Does nothing if the control is disposed; otherwise runs the common creation and then
        /// loads zero data.
        /// </summary>
        public void CreateChart()
        {
            if (IsDisposed)
                return;

            CreateChartCommon_I();

            UpdateData_Zero();
        }
    }
    #endregion CLASS -- Stacked Topographic Spectrum
}
