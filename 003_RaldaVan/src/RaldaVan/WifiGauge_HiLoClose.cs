/*
 * Shows, for each channel, the low, high and average throughput from the shared ping results as a
 * high-low-close chart. Three subsets, indexed by the zHiLoClose values, share flat X and Y arrays
 * laid out as subset * Points + point. Each update method fills these arrays and then pushes each
 * one to the chart in a single call. The constructor and Recreate set titles and sizes before
 * calling CreateChart, which applies the plot styling and finishes with UpdateData_Zero.
 * UpdateData_Real later replaces the zeros and resizes the Y axis, while UpdateData_Test fills the
 * same arrays with synthetic values.
 */
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using System;
using System.Windows.Forms;
using System.Drawing;
using CalvaTro;

namespace RaldaVan
{
    public class WifiGauge_HiLoClose : MyPego
    {
        /// <summary>
        /// Label values used when the chart has MAX_EAGLE5x_CHANNELS points; the table has 19
        /// entries, so that count must not exceed 19.
        /// </summary>
        private static int[] s_aiAvailabelChannels_5x = new int[] { 36, 40, 44, 48, 52, 56, 60, 64, 100, 104, 108, 112, 116, 120, 124, 128, 132, 136, 140 };
        /// <summary>
        /// Seeded from the clock ticks, so each run produces different noise in UpdateData_Test.
        /// </summary>
        protected Random Rand_Num = new Random(unchecked((int)DateTime.Now.Ticks));
        /// <summary>
        /// Phase input for the sine wave in UpdateData_Test; at 1, sin(0.075) adds about 2.25 to
        /// the base of 50.
        /// </summary>
        protected int m_nSinCounter = 1;
        public WifiGauge_HiLoClose()
        {
            BRAVATIX_ChartTitle = "Channel Statistical View (High,Low,Average)";
            BRAVATIX_ChartSubtitle = "% Maximal Throughput";
            BRAVATIX_NSubsets = 3;
            BRAVATIX_NDataPoints = DataGlobals.MAX_WIFIGAUGE_DEVICES;
            BRAVATIX_XAxisLabel = "Channel";
            BRAVATIX_YAxisLabel = "% Maximal Throughput";

            // Each subset gets its own colour by its zHiLoClose index, set before CreateChart
            // runs.
            PeColor.SubsetColors[(int)zHiLoClose.Low] = Color.FromArgb(100, 150, 200);
            PeColor.SubsetColors[(int)zHiLoClose.High] = Color.FromArgb(0, 198, 198);
            PeColor.SubsetColors[(int)zHiLoClose.Average] = Color.FromArgb(198, 0, 0);
            CreateChart();
        }

        /// <summary>
        /// Uses the same markers as the heatmap: "&lt;empty&gt;" and -99 leave a property
        /// unchanged.
        /// </summary>
        public virtual void Recreate(InitialProperties props)
        {
            if (props.PropChartingMode != ChartingMode.Unknown)
                ThisChartingMode = props.PropChartingMode;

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
            {
                // The point count goes to the chart directly as well as to the BRAVATIX field.
                // Point labels are rebuilt only for the two known sizes; any other count keeps the
                // existing labels.
                PeData.Points = BRAVATIX_NDataPoints = props.PropNDataPoints;
                if (BRAVATIX_NDataPoints == DataGlobals.MAX_WIFIGAUGE_DEVICES)
                {
                    PointLabels.Clear();
                    for (int i = 0; i < PeData.Points; i++)
                    {
                        // The device-count layout labels its points 1, 2, 3 and so on.
                        PointLabels.Add((i + 1).ToString());
                    }
                }
                else if (BRAVATIX_NDataPoints == DataGlobals.MAX_EAGLE5x_CHANNELS)
                {
                    PointLabels.Clear();
                    for (int i = 0; i < PeData.Points; i++)
                    {
                        PointLabels.Add(s_aiAvailabelChannels_5x[i].ToString());
                    }
                }
            }

            if (props.PropNSubsets != -99)
                BRAVATIX_NSubsets = props.PropNSubsets;

            CreateChart();
        }

        /// <summary>
        /// Fills every point with a synthetic average of 50 + 30 * sin(0.075 * m_nSinCounter) plus
        /// up to 15 of noise, with low at 90% and high at 110% of it. Example at m_nSinCounter = 1:
        /// the average lies between about 52.25 and 67.25, so low lies between about 47.0 and 60.5.
        /// </summary>
        public override bool UpdateData_Test()
        {
            try
            {
                if (IsDisposed)
                    return false;

                for (int i = 0; i < PeData.Subsets; i++)
                {
                    for (int j = 0; j < PeData.Points; j++)
                    {
                        // X is the point index in every subset, so all three values of a channel
                        // share one X position.
                        MyXData[i * PeData.Points + j] = j * 1;
                        MyYData[(int)zHiLoClose.Average * PeData.Points + j] = (float)(50 + Math.Sin(m_nSinCounter * .075) * 30 + Rand_Num.NextDouble() * 15);
                        MyYData[(int)zHiLoClose.Low * PeData.Points + j] = MyYData[(int)zHiLoClose.Average * PeData.Points + j] * .90f;
                        MyYData[(int)zHiLoClose.High * PeData.Points + j] = MyYData[(int)zHiLoClose.Average * PeData.Points + j] * 1.1f;
                    }
                }
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_X_ALL, MyXData, PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_Y_ALL, MyYData, PeData.Subsets * PeData.Points);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears Subsets * Points entries of both arrays and sends them to the chart, so the bars
        /// stay empty until data arrives; returns false if the control is disposed or a call
        /// throws.
        /// </summary>
        public override bool UpdateData_Zero()
        {
            try
            {
                if (IsDisposed)
                    return false;

                for (int i = 0; i < PeData.Subsets; i++)
                {
                    for (int j = 0; j < PeData.Points; j++)
                    {
                        MyXData[i * PeData.Points + j] = 0;
                        MyYData[i * PeData.Points + j] = 0;
                    }
                }
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_X_ALL, MyXData, PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_Y_ALL, MyYData, PeData.Subsets * PeData.Points);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The supplied array is ignored; values are read from the shared ping results instead.
        /// </summary>
        public override bool UpdateData_Real(float[] NewData) { return (UpdateData_Real()); }
        /// <summary>
        /// Reads the lowest, highest and average raw rate of each channel, converts them to
        /// megabits per second, and sets the Y axis from 0 to the largest high value plus 15.
        /// </summary>
        public override bool UpdateData_Real()
        {
            float fMaxY = 0;
            try
            {
                if (IsDisposed)
                    return false;

                // Draws nothing until results exist for at least MAX_WIFIGAUGE_DEVICES connections
                // and at least one sample has been taken; in that case the chart keeps its
                // previous data.
                if (DataGlobals.GaugePingResults_Charts == null ||
                    DataGlobals.GaugePingResults_Charts.NumberOfConnections < DataGlobals.MAX_WIFIGAUGE_DEVICES ||
                    DataGlobals.GaugePingResults_Charts.TotalSamples < 1)
                    return false;

                for (int iSubsetCounter = 0; iSubsetCounter < PeData.Subsets; iSubsetCounter++)
                {
                    for (int iPointCounter = 0; iPointCounter < PeData.Points; iPointCounter++)
                    {
                        float fRawData = 0;
                        float fLowToHigh1 = 0;
                        float fLowToHigh2 = 0;
                        switch (iSubsetCounter)
                        {
                            case (int)zHiLoClose.Low:
                                MyXData[iSubsetCounter * PeData.Points + iPointCounter] = iPointCounter;
                                fLowToHigh1 = DataGlobals.GaugePingResults_Charts.Lowest_Raw(iPointCounter);
                                // Each rate is clamped to between 1 and OptimalPingRateBytesPerSec
                                // bytes per second, multiplied by 8 for bits and divided by
                                // 1,000,000 for Mbps. Example: 2,500,000 B/s gives 20 Mbps if the
                                // optimal rate is at least that, and a zero reading becomes
                                // 0.000008.
                                fLowToHigh1 = Math.Max(fLowToHigh1, 1.0f);
                                fLowToHigh1 = Math.Min(fLowToHigh1, (float)DataGlobals.OptimalPingRateBytesPerSec);  //clip on the "fast" side
                                fLowToHigh1 *= 8.0f;
                                fLowToHigh1 = fLowToHigh1 / 1000000;
                                MyYData[iSubsetCounter * PeData.Points + iPointCounter] = fLowToHigh1;
                                break;
                            case (int)zHiLoClose.High:
                                MyXData[iSubsetCounter * PeData.Points + iPointCounter] = iPointCounter;
                                fLowToHigh2 = DataGlobals.GaugePingResults_Charts.Highest_Raw(iPointCounter);
                                fLowToHigh2 = Math.Max(fLowToHigh2, 1.0f);
                                fLowToHigh2 = Math.Min(fLowToHigh2, (float)DataGlobals.OptimalPingRateBytesPerSec);  //clip on the "fast" side
                                fLowToHigh2 *= 8.0f;
                                fLowToHigh2 = fLowToHigh2 / 1000000;
                                MyYData[iSubsetCounter * PeData.Points + iPointCounter] = fLowToHigh2;
                                // Only High values update fMaxY, so the Y range is sized from the
                                // largest high reading.
                                if (fLowToHigh2 > fMaxY)
                                    fMaxY = fLowToHigh2;
                                break;
                            case (int)zHiLoClose.Average:
                                MyXData[iSubsetCounter * PeData.Points + iPointCounter] = iPointCounter;
                                fRawData = DataGlobals.GaugePingResults_Charts.Average_Raw(iPointCounter);
                                fRawData = Math.Max(fRawData, 1.0f);
                                fRawData = Math.Min(fRawData, (float)DataGlobals.OptimalPingRateBytesPerSec);  //clip on the "fast" side
                                fRawData *= 8.0f;
                                fRawData = fRawData / 1000000;
                                MyYData[iSubsetCounter * PeData.Points + iPointCounter] = fRawData;
                                break;
                            default:
                                break;
                        }
                    }
                }
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMinY = 0;
                // Example: a largest high of 20 Mbps gives a Y axis from 0 to 35.
                PeGrid.Configure.ManualMaxY = fMaxY + 15;
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_X_ALL, MyXData, PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, (int)zPEvalue.SUBSET_Y_ALL, MyYData, PeData.Subsets * PeData.Points);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Skips a disposed control. Otherwise it applies the shared setup, removes bar
        /// annotations, sets zoom, legend and styling options, and finally switches to the
        /// high-low-close plot mode.
        /// </summary>
        public void CreateChart()
        {
            if (IsDisposed)
                return;

            CreateChartCommon_I();
            Annotations pa = new Annotations(this);
            pa.RemoveAllBarAnnotations();
            PeUserInterface.Allow.FocalRect = false;
            // Bar is set first, ahead of the styling calls that follow; the later SpecificPlotMode
            // assignment is the one that stays.
            PePlot.Method = GraphPlottingMethod.Bar;
            PeGrid.LineControl = GridLineControl.None;
            PePlot.Allow.Ribbon = true;
            PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
            PeUserInterface.Allow.ZoomStyle = ZoomStyle.Ro2Not;
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.SimpleBars);
            pecommon.PlotOptions((true));
            pecommon.SetFonts();
            pecommon.SetLegendStyle(Pridetix.ProEssentials.Enums.LegendStyle.OneLine);
            pecommon.SetCursorPrompting(false, Pridetix.ProEssentials.Enums.CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
            PeLegend.SimplePoint = true;
            PeLegend.SimpleLine = true;
            PeLegend.Style = LegendStyle.OneLine;

            PePlot.Allow.StackedData = true;
            PePlot.Method = GraphPlottingMethod.SpecificPlotMode;
            PePlot.SpecificPlotMode = SpecificPlotMode.HighLowClose;
            PePlot.Option.SpecificPlotModeColor = true;

            // The Y axis starts fixed at 0 to MaxYScaleMbps; UpdateData_Real replaces the maximum
            // with its own value.
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinY = 0;
            PeGrid.Configure.ManualMaxY = DataGlobals.MaxYScaleMbps;
            // Ends with zeroed data, so the chart shows empty bars until the first update.
            UpdateData_Zero();
        }
    }
}
