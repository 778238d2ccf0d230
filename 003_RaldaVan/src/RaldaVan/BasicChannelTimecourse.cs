/*
 * Shows one scrolling line per channel; each update adds one wall-clock time label and one value
 * per subset. The base MyPego constructor first builds a chart from its own defaults. This
 * constructor then sets the channel count, 200 points and the labels, and calls its own
 * CreateChart, which reshapes and restyles the control and zeroes it through UpdateData_Zero. Data
 * then arrives from UpdateData_Test, which generates a sine-plus-noise value per subset, or from
 * UpdateData_Real(float[]), which takes one value per subset from the caller. Both pass data to
 * the control the same way and then reapply Y scaling from MaxYCoordinate.
 */
using System;
using System.Windows.Forms;
using CalvaTro;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
    /// <summary>
    /// Custom chart for viewing large amounts of data (e.g. hours)
    /// </summary>
    public class BasicChannelTimecourse : MyPego
    {
        /// <summary>
        /// Seeded from the low 32 bits of the clock ticks.
        /// </summary>
        protected System.Random Rand_Num = new System.Random(unchecked((int)System.DateTime.Now.Ticks));
        /// <summary>
        /// Sets the sine phase of test samples. This class never changes it, so test values vary
        /// only by the noise term.
        /// </summary>
        protected int m_nSinCounter = 1;

        // construction/destruction
        public BasicChannelTimecourse()
        {
            BRAVATIX_ChartTitle = "BasicChannelTimecourse -- Title";
            BRAVATIX_ChartSubtitle = "BasicChannelTimecourse -- SubTitle";
            BRAVATIX_NSubsets = DataGlobals.MAX_EAGLE24x_CHANNELS;
            BRAVATIX_NDataPoints = 200;
            BRAVATIX_XAxisLabel = "Real-Time (Hour:Min:Sec)";
            BRAVATIX_YAxisLabel = "Signal Strength (dBm)";

            // -1 is the value both update methods check to leave Y on automatic scaling. The base
            // setter also applies its Min-only scaling to any value of zero or below.
            MaxYCoordinate = -1;

            // This CreateChart hides the base one and runs after the base constructor has already
            // built a default chart.
            CreateChart();
       }   // BasicChannelTimecourse

        public override bool UpdateData_Test()
        {
            int nSubsets = PeData.Subsets;
            try
            {
                if (IsDisposed)
                    return false;

                // The parts are not zero-padded, so 9:05:07 becomes "9:5:7". DateTime.Now is read
                // three times, so the parts can come from different instants.
                string str_streamingTime = "" + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second;

                float[] MyRandNum = new float[nSubsets];
                for (int i = 0; i < nSubsets; i++)
                {
                    // Values range from 20 to 95: 50 ± 30 from the sine plus 0–15 of noise.
                    MyRandNum[i] = (float)(50.0 + Math.Sin(m_nSinCounter * 0.075) * 30.0 + Rand_Num.NextDouble() * 15.0);
                }
                // A hidden chart takes the new data without repainting; a visible one repaints.
                PeSpecial.AppendWithNoUpdate = true;
                if (Visible)
                    PeSpecial.AppendWithNoUpdate = false;

                // One time label and one value per subset are handed over, each with a count of 1.
                Api.PEvset(PeSpecial.HObject, 3277, (object)str_streamingTime, 1);
                Api.PEvset(PeSpecial.HObject, 3276, MyRandNum, 1);

                // Any value other than -1, including 0, becomes a manual Y maximum; -1 puts Y back
                // on automatic scaling.
                if (MaxYCoordinate != -1)
                {
                    PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Max;
                    PeGrid.Configure.ManualMaxY = m_dMaxYCoordinate;
                }
                else
                {
                    PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }   // UpdateData_Test

        /// <summary>
        /// ReDimension re-applies the current Subsets and Points and replaces the flat arrays, but
        /// only when either array is too small for them.
        /// </summary>
        public override bool UpdateData_Zero()
        {
            // Make sure we are still as big as the limits
            if (MyXData.Length < PeData.Subsets * PeData.Points || MyYData.Length < PeData.Subsets * PeData.Points)
                ReDimension(PeData.Subsets, PeData.Points);

            try
            {
                if (IsDisposed)
                    return false;
                // Subset-major fill: element i * Points + j gets X = j and Y = 0. For example,
                // subset 2, point 7 of 200 is element 407.
                for (int i = 0; i < PeData.Subsets; i++)
                    for (int j = 0; j < PeData.Points; j++)
                    {
                        MyXData[i * PeData.Points + j] = j;
                        MyYData[i * PeData.Points + j] = 0;
                    }
                // Transfer data to PE
                Api.PEvset(PeSpecial.HObject, 2135, MyXData, PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, 2140, MyYData, PeData.Subsets * PeData.Points);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }   // UpdateData_Zero()

        public override bool UpdateData_Real()
        {
            // Returns false: this overload takes no data, and real values come in only through the
            // float[] overload.
            return false;
        }   // UpdateData_Real()

        public override bool UpdateData_Real(float[] NewData)
        {
            int nSubsets = PeData.Subsets;
            try
            {
                if (IsDisposed)
                    return false;

                // Fewer values than subsets are rejected. A null array throws inside the try and
                // also yields false.
                if (NewData.Length < nSubsets)
                    return false;

                // Same unpadded H:M:S label as the test path.
                string str_streamingTime = "" + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second;

                PeSpecial.AppendWithNoUpdate = true;
                if (Visible)
                    PeSpecial.AppendWithNoUpdate = false;

                Api.PEvset(PeSpecial.HObject, 3277, (object)str_streamingTime, 1);
                Api.PEvset(PeSpecial.HObject, 3276, NewData, 1);

                if (MaxYCoordinate != -1)
                {
                    PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Max;
                    PeGrid.Configure.ManualMaxY = m_dMaxYCoordinate;
                }
                else
                {
                    PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }   // UpdateData_Real()

        public void CreateChart()
        {
            if (IsDisposed)
                return;
            CreateChartCommon_I();

            // Create Pego  (see help file section on plotting data)
            PeUserInterface.Scrollbar.PointsToGraph = 60 ;
            // Shows 60 of the 200 points at a time, starting from the newest.
            PeUserInterface.Scrollbar.PointsToGraphInit = PointsToGraphInit.Last;
            PePlot.Method = GraphPlottingMethod.PointsPlusLine;
            PeGrid.Configure.ManualMinY = 0;
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMaxDataString = "000.000";
            PeGrid.Configure.ManualMaxPointLabel = "00:00:00xx";
            PePlot.Allow.StackedData = false;
            PeUserInterface.Dialog.PointsToGraph = false;
            PePlot.Allow.Histogram = false;
            PeUserInterface.Allow.FocalRect = false;
            PeGrid.LineControl = GridLineControl.None;
            PeData.Precision = DataPrecision.OneDecimal;
            PePlot.PointSize = PointSize.Small;
            // Index 199 is the last point of the 200 set in the constructor.
            PeString.PointLabels[199] = "";
            for (int i = 0; i < PeData.Subsets; i++)
            {
                // The "Ch 1", "Ch 2", … labels replace the "Sub" labels copied from the base list
                // in CreateChartCommon_I.
                PeString.SubsetLabels[i] = "Ch " + (i + 1);
                PeLegend.SubsetLineTypes[i] = LineType.ExtraThinSolid;
            }

            // Styling runs after the per-subset settings. It repeats the base CreateChart calls
            // with a different background style and with plotting options turned off.
            pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
            pecommon.PlotOptions(false);
            pecommon.SetFonts();
            pecommon.SetLegendStyle(LegendStyle.OneLine);
            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

            PeGrid.WorkingAxis = 0;
            PeGrid.Option.CustomGridNumbersY = true;
            // Zeroing comes last, once the dimensions are final.
            UpdateData_Zero();
        }   // CreateChart
    }   // class BasicChannelTimecourse 
} // namespace RaldaVan 
