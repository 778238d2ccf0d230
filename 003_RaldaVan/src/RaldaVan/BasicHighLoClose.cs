/*
 * Draws a three-subset high-low-close chart with one column per DataGlobals.MAX_EAGLE24x_CHANNELS,
 * labelled % Optimal Throughput. The constructor sets sizes and colours, and CreateChart applies
 * the shared and HighLowClose settings and zero-fills. UpdateData_Test writes random close values
 * into the flat MyXData and MyYData arrays, derives low and high values from them, and sends both
 * arrays with Api.PEvset. Both UpdateData_Real overloads leave the data unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Summary description for BasicHighLoClose.
    /// </summary>
    public class BasicHighLoClose : MyPego
    {

        #region Variables

        /// <summary>
        /// Property ids for the X and Y data arrays passed to Api.PEvset.
        /// </summary>
        private const int PEP_faXDATA = 2135;
        private const int PEP_faYDATA = 2140;

        protected System.Random Rand_Num = new System.Random(unchecked((int)DateTime.Now.Ticks));
        protected int m_nSinCounter = 1;

        #endregion variables

        #region Constructor

        public BasicHighLoClose()
        {
            this.BRAVATIX_ChartTitle = "BasicHighLoClose -- Title";
            this.BRAVATIX_ChartSubtitle = "BasicHighLoClose -- SubTitle";
            this.BRAVATIX_NSubsets = 3;
            this.BRAVATIX_NDataPoints = DataGlobals.MAX_EAGLE24x_CHANNELS;
            this.BRAVATIX_XAxisLabel = "";
            this.BRAVATIX_YAxisLabel = "% Optimal Throughput";
            // Colours for subsets 0, 1 and 2, which UpdateData_Test fills with the 90%, 110% and
            // close values.
            PeColor.SubsetColors[0] = System.Drawing.Color.FromArgb(100, 150, 200);
            PeColor.SubsetColors[1] = System.Drawing.Color.FromArgb(0, 198, 198);
            PeColor.SubsetColors[2] = System.Drawing.Color.FromArgb(198, 0, 0);
            this.CreateChart();
        }
        #endregion

        #region Overidden Generic Methods

        /// <summary>
        /// Writes subsets 0 to 2 for every column, so PeData.Subsets must be at least 3. Returns
        /// false if the control is disposed or on any exception.
        /// </summary>
        public override bool UpdateData_Test()
        {
            try
            {
                if (this.IsDisposed)
                {
                    return (false);
                }

                // The inner body rewrites all three Y subsets whatever s is, each time with a new
                // random close, so only the last pass reaches the chart. The outer loop only adds
                // the X write for subset s.
                for (int s = 0; s < this.PeData.Subsets; s++)
                {
                    for (int p = 0; p < this.PeData.Points; p++)
                    {
                        this.MyXData[(s * this.PeData.Points) + p] = (float)p;
                        // Close = 50 + 30·sin(m_nSinCounter·0.075) + a random 0 to 15. With the
                        // counter at 1, sin(0.075) ≈ 0.075, giving about 52.25 to 67.25.
                        this.MyYData[(2 * this.PeData.Points) + p] = (float)(50 + (Math.Sin(this.m_nSinCounter * 0.075) * 30) + Rand_Num.NextDouble() * 15);
                        // Subset 0 is 90% and subset 1 is 110% of the close; a close of 60 gives
                        // 54 and 66.
                        this.MyYData[(0 * this.PeData.Points) + p] = MyYData[(2 * this.PeData.Points) + p] * 0.9f;
                        this.MyYData[(1 * this.PeData.Points) + p] = MyYData[(2 * this.PeData.Points) + p] * 1.1f;
                    }
                }

                // Both arrays are sent whole, Subsets * Points values each.
                Api.PEvset(PeSpecial.HObject, PEP_faXDATA, MyXData, (PeData.Subsets * PeData.Points));
                Api.PEvset(PeSpecial.HObject, PEP_faYDATA, MyYData, (PeData.Subsets * PeData.Points));
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);

        } // UpdateData_Test

        /// <summary>
        /// Zeroes X and Y for every cell and resends both arrays; returns false if disposed or on
        /// an exception.
        /// </summary>
        public override bool UpdateData_Zero()
        {
            try
            {
                if (this.IsDisposed)
                {
                    return (false);
                }

                for (int s = 0; s < this.PeData.Subsets; s++)
                {
                    for (int p = 0; p < this.PeData.Points; p++)
                    {
                        this.MyXData[(s * this.PeData.Points) + p] = 0;
                        this.MyYData[(s * this.PeData.Points) + p] = 0;
                    }
                }

                Api.PEvset(PeSpecial.HObject, PEP_faXDATA, MyXData, (PeData.Subsets * PeData.Points));
                Api.PEvset(PeSpecial.HObject, PEP_faYDATA, MyYData, (PeData.Subsets * PeData.Points));
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);

        } // UpdateData_Zero

        /// <summary>
        /// Ignores NewData and returns the no-argument overload's true.
        /// </summary>
        public override bool UpdateData_Real(float[] NewData)
        {
            return UpdateData_Real();
        }// UpdateData_Real

        /* override with NOP because this class is supposed to
         * only generate test data.
         */
        public override bool UpdateData_Real()
        {
            return (true);
        }// UpdateData_Real

       #endregion

        public void CreateChart()
        {
            #region Bullet 19 pdf spreadsheet
            if (this.IsDisposed)
            {
                return;
            }

            this.CreateChartCommon_I();

            Annotations Annotate = new Annotations(this);
            Annotate.RemoveAllBarAnnotations();

            this.PeUserInterface.Allow.FocalRect = false;
            // Replaced by the SpecificPlotMode assignment further down; the later value is the one
            // in effect.
            this.PePlot.Method = GraphPlottingMethod.Bar;
            this.PeGrid.LineControl = Pridetix.ProEssentials.Enums.GridLineControl.None;
            this.PePlot.Allow.Ribbon = true;
            this.PeUserInterface.Allow.Zooming = Pridetix.ProEssentials.Enums.AllowZooming.HorzAndVert;
            this.PeUserInterface.Allow.ZoomStyle = Pridetix.ProEssentials.Enums.ZoomStyle.Ro2Not;

            this.pecommon.SetQuickStyle(PeCommon.BackgroundStyle.SimpleBars);
            this.pecommon.PlotOptions(true);
            this.pecommon.SetFonts();
            this.pecommon.SetLegendStyle(LegendStyle.OneLine);
            this.pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            this.pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
            this.PeLegend.SimplePoint = true;
            this.PeLegend.SimpleLine = true;
            this.PeLegend.Style = Pridetix.ProEssentials.Enums.LegendStyle.OneLine;

            // HighLowClose Mode chart settings
            this.PePlot.Allow.StackedData = true;
            
            this.PePlot.Method = GraphPlottingMethod.SpecificPlotMode;	
            this.PePlot.SpecificPlotMode = SpecificPlotMode.HighLowClose;
            this.PePlot.Option.SpecificPlotModeColor = true;

            // Y is drawn from 0 to 100 to match the percentage label.
            this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Max;
            this.PeGrid.Configure.ManualMinY = 0;
            this.PeGrid.Configure.ManualMaxY = 100;

            // Starts the chart zero-filled; the return value is ignored.
            this.UpdateData_Zero();
            #endregion Bullet 19 pdf spreadsheet
        }

    }
}
