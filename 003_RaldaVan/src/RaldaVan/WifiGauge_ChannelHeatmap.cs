/*
 * Renders a per-channel throughput heatmap. Each sweep builds one row of percentages from the
 * shared ping results and pushes it into the circular queue CircQData. The queued rows then become
 * the chart's subsets, with sweep number on one axis and channel position on the other. The
 * constructor and Recreate size the grid from NCHANNELS and POINTS_PER_CHANNEL and then call
 * CreateChart, which clears labels, draws channel annotations and zeroes the data. UpdateData_Real
 * runs UpdateData_CircQ_I first in the same call and relies on MAX_FREQUENCIES matching the sizes
 * set before CreateChart.
 */
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using System;
using System.Windows.Forms;
using System.Drawing;
using CalvaTro;

namespace RaldaVan
{
    public class WifiGauge_ChannelHeatmap : BasicChannelHeatmap2
    {
        public WifiGauge_ChannelHeatmap(ChartingMode eChartingMode)
            : base(eChartingMode)
        {
            ThisChartingMode = eChartingMode;

            PeString.MainTitle = BRAVATIX_ChartTitle = "Channel Heatmap View";
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "% Maximal Throughput";
            PeString.XAxisLabel = BRAVATIX_XAxisLabel = "Channel";
            PeString.YAxisLabel = BRAVATIX_YAxisLabel = "Sweep";

            NCHANNELS = DataGlobals.MAX_WIFIGAUGE_DEVICES;
            // One extra block of POINTS_PER_CHANNEL points is reserved beyond the last channel;
            // with 13 channels and 10 points per channel this gives (13 + 1) * 10 = 140
            // frequencies.
            MAX_FREQUENCIES = (NCHANNELS + 1) * POINTS_PER_CHANNEL;
            // The chart holds 60 subsets, one per sweep row drawn by UpdateData_Real.
            BRAVATIX_NSubsets = 60;
            BRAVATIX_NDataPoints = (NCHANNELS + 1) * POINTS_PER_CHANNEL;
            // CreateChart must run after the sizes above, because it sets the X scale from
            // MAX_FREQUENCIES and draws NCHANNELS labels.
            CreateChart();
        }

        /// <summary>
        /// The string "&lt;empty&gt;" and the number -99 mean "keep the current value", so only
        /// properties the caller actually filled in replace existing ones before the chart is
        /// rebuilt.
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

            // A new channel count also refreshes POINTS_PER_CHANNEL from the current radio mode:
            // 10 for Radio24x, 8 for Radio5x, and unchanged for any other mode. Its derived point
            // count overrides any PropNDataPoints applied just above; for example, 19 channels in
            // Radio5x gives (19 + 1) * 8 = 160 points.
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
                }
                NCHANNELS = props.PropNChannels;
                MAX_FREQUENCIES = (NCHANNELS + 1) * POINTS_PER_CHANNEL;
                BRAVATIX_NDataPoints = (NCHANNELS + 1) * POINTS_PER_CHANNEL;
            }
            CreateChart();
        }

        /// <summary>
        /// Builds one sweep row of MAX_FREQUENCIES values and appends it to CircQData; if anything
        /// throws it returns false, and UpdateData_Real then stops without redrawing.
        /// </summary>
        protected bool UpdateData_CircQ_I()
        {
            try
            {
                // Number of points trimmed from each side of a channel block, so neighbouring
                // channels are separated by zeroed gaps.
                int iNZeroBasedOffsetFromEdge = 2;
                float[] fRowData = new float[MAX_FREQUENCIES];
                // PeData.Points includes the spare block, so i runs one past the last channel. The
                // range check below skips that extra index before its results are read.
                for (int i = 0; i < PeData.Points / POINTS_PER_CHANNEL; i++)
                {
                    int iHostInUseCounter = i + 1;
                    if (iHostInUseCounter >= 1 && iHostInUseCounter <= NCHANNELS)
                    {
                        float fDataValue = DataGlobals.GaugePingResults_Charts.Current_Percent(i);
                        // A channel whose connection status is 0 is drawn as 0 whatever its stored
                        // percentage is.
                        if (DataGlobals.GaugePingResults_Charts.Current_ConnectionStatuses(i) == 0)
                            fDataValue = 0;

                        for (int j = 0; j < POINTS_PER_CHANNEL; j++)
                        {
                            fRowData[(iHostInUseCounter - 1) * POINTS_PER_CHANNEL + j] = fDataValue;

                            // With 10 points per channel and an offset of 2, j = 0, 1, 8 and 9 are
                            // zeroed and j = 2 to 7 carry the value; the channel at index 2 fills
                            // row slots 20 to 29.
                            if (j <= iNZeroBasedOffsetFromEdge - 1 || j >= POINTS_PER_CHANNEL - (iNZeroBasedOffsetFromEdge))
                            {
                                fRowData[(iHostInUseCounter - 1) * POINTS_PER_CHANNEL + j] = 0;
                            }
                        }
                    }
                }
                // The spare block after the last channel is never written here, so it keeps the 0
                // values of the new array.
                CircQData.Add(fRowData);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends the current sweep, then rewrites the whole heatmap from every queued row and
        /// puts the elapsed best-channel time in the caption of frmBestChannel. Returns false if
        /// the control is disposed, the row could not be built, or any step throws.
        /// </summary>
        public bool UpdateData_Real(Form frmBestChannel)
        {
            float[] fRowData = new float[MAX_FREQUENCIES];
            try
            {
                if (IsDisposed)
                    return false;

                if (!UpdateData_CircQ_I())
                    return false;

                double fMinX = PeGrid.Configure.ManualMinX;
                double fMaxX = PeGrid.Configure.ManualMaxX;
                // Example: if ManualMinX is 0, ManualMaxX is 60 and MAX_FREQUENCIES is 60, the
                // increment is 1.
                double fXIncrement = (fMaxX - fMinX) / (MAX_FREQUENCIES);
                // The first row is copied out straight away; a null first entry throws here and
                // the method returns false.
                object[] arrRows = CircQData.GetSamplesInOrder() as object[];
                (arrRows[0] as float[]).CopyTo(fRowData, 0);

                int iCounter = 0;
                for (int iSubsetCounter = 0; iSubsetCounter < PeData.Subsets; iSubsetCounter++)
                {
                    // A null entry ends the filled rows, so fewer than PeData.Subsets rows are
                    // drawn while the queue is still filling.
                    if (arrRows[iSubsetCounter] == null)
                        break;
                    (arrRows[iSubsetCounter] as float[]).CopyTo(fRowData, 0);
                    // The row is rescaled in place by the shared helper, using the current
                    // charting mode and HeatmapSliderScalingFactor, before it is copied into the
                    // flat arrays.
                    PeCommon.RescaleScanRowForHeatmapChartF(ThisChartingMode, HeatmapSliderScalingFactor, 100f, ref fRowData, MAX_FREQUENCIES);
                    for (int iPointCounter = 0; iPointCounter < MAX_FREQUENCIES; iPointCounter++)
                    {
                        // X positions are written only for 5 and 13 channels; for any other count
                        // MyXData keeps its previous contents. Example with 5 channels, an
                        // increment of 1 and 10 points per channel: point 10 lands at 10 * 1.18 +
                        // 10 * 0.07 = 12.5.
                        switch (NCHANNELS)
                        {
                            case 5:
                                MyXData[iCounter] = (float)(fMinX + iPointCounter * (fXIncrement * 1.18)) + POINTS_PER_CHANNEL * 0.07f;
                                break;
                            case 13:
                                MyXData[iCounter] = (float)(fMinX + iPointCounter * (fXIncrement * 1.010)) + POINTS_PER_CHANNEL * 0.9f;
                                break;
                            default:
                                break;
                        }


                        // The flat index iCounter equals subset * MAX_FREQUENCIES + point; MyZData
                        // gets the 1-based sweep number and MyYData gets the rescaled value.
                        MyZData[iCounter] = iSubsetCounter + 1;
                        MyYData[iCounter] = fRowData[iPointCounter];
                        iCounter++;
                    }
                }

                // MyYData is sent as the Z values and MyZData as the Y values, so the heat value
                // is the colour dimension and the sweep number runs along the Y axis.
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_X_ALL, MyXData, PeData.Subsets * MAX_FREQUENCIES);
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_Z_ALL, MyYData, PeData.Subsets * MAX_FREQUENCIES);
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_Y_ALL, MyZData, PeData.Subsets * MAX_FREQUENCIES);

                uint nElapsedTimeHours = 0;
                uint nElapsedTimeMins = 0;
                uint nElapsedTimeSecs = 0;
                Helpers.ConvertMSecs_To_HoursMinsSecs(DataGlobals.BestChannelElapsedTimeMSecs, ref nElapsedTimeHours, ref nElapsedTimeMins, ref nElapsedTimeSecs);
                string strElapsedTimeText = "Elapsed Time: " + nElapsedTimeHours.ToString() + " hrs, " + nElapsedTimeMins.ToString() + " mins, " + nElapsedTimeSecs.ToString() + " secs";
                // The caption is updated only when a form is supplied; the chart data has already
                // been set either way.
                if (frmBestChannel != null)
                    frmBestChannel.Text = "Best Wi-Fi Channel:   " + strElapsedTimeText;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Places one text label per channel below the plot at Y = -8, spaced evenly across the
        /// manual X range. Example with X from 0 to 140 and 13 channels in Radio24x: the offset is
        /// (int)14.28 = 14 and the spacing is (int)(140 / 12.74) = 10, so labels sit at 14, 24, 34
        /// and so on.
        /// </summary>
        public override void DrawChannelAnnotations(int iNChannels)
        {
            double iMinX = PeGrid.Configure.ManualMinX;
            double iMaxX = PeGrid.Configure.ManualMaxX;

            PeFont.GraphAnnotationTextSize = 90;
            int iOffset = (int)(iMinX + (iMaxX - iMinX) * 0.102);
            int iSpacing = (int)((iMaxX - iMinX) / (iNChannels * 0.98));
            if (DataGlobals.CurrentRadioMode == RadioMode.Radio5x)
                iOffset = (int)(iOffset * 0.8);
            // Eleven channels replace both offset and spacing, which also discards the Radio5x 0.8
            // scaling applied above.
            switch (iNChannels)
            {
                case 11:
                    iOffset = (int)(iMinX + (iMaxX - iMinX) * 0.118);
                    iSpacing = (int)((iMaxX - iMinX) / (iNChannels * 0.9959));
                    break;
                default:
                    break;
            }
            // Every slot up to MAX_EAGLE5x_CHANNELS is first reset to an empty black label, so
            // labels left over from a larger channel count are blanked. The second loop then
            // writes the live labels in white.
            for (int i = 0; i < DataGlobals.MAX_EAGLE5x_CHANNELS; i++)
            {
                PeAnnotation.Graph.X[i] = iOffset + (i * iSpacing);
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.Black;
                PeAnnotation.Graph.Text[i] = "";
            }
            for (int i = 0; i < iNChannels; i++)
            {
                {
                    PeAnnotation.Graph.X[i] = iOffset + (i*iSpacing);
                    PeAnnotation.Graph.Y[i] = -8;
                    PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                    PeAnnotation.Graph.Color[i] = Color.FromArgb(255, 255, 255);
                    // In Radio5x mode labels come from the channel-number table; otherwise
                    // channels are numbered 1 to iNChannels.
                    if (DataGlobals.CurrentRadioMode == RadioMode.Radio5x)
                        PeAnnotation.Graph.Text[i] = s_aiAvailabelChannels_5x[i].ToString();
                    else
                        PeAnnotation.Graph.Text[i] = (i+1).ToString();
                }
            }
        }

        /// <summary>
        /// Does nothing once the control is disposed. Otherwise it runs the shared setup, passes 0
        /// and MAX_FREQUENCIES to the X scaling, clears and redraws the channel labels and zeroes
        /// the data, so a rebuilt chart starts blank until UpdateData_Real runs.
        /// </summary>
        public void CreateChart()
        {
            if (IsDisposed)
                return;

            CreateChartCommon_I();
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, 0, MAX_FREQUENCIES);
            for (int i = 0; i < NCHANNELS; i++)
                PeAnnotation.Graph.Text[i] = "";

            DrawChannelAnnotations(NCHANNELS);
            UpdateData_Zero();
        }
    }
}
