/*
 * Draws seven stacked bar subsets over fourteen points. Values go straight into PeData.Y by subset
 * and point, not through flat arrays sent with Api.PEvset. CreateChart applies the shared setup
 * and the stacked-bar settings, then zero-fills. UpdateData_Test zeroes the data and then writes
 * random values.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;

using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Summary description for BasicStackedBars.
    /// </summary>
    public class BasicStackedBars : MyPego
    {

        #region Variables

        protected System.Random Rand_Num = new System.Random(unchecked((int)DateTime.Now.Ticks));
        protected int m_nSinCounter = 1;

        #endregion variables

        #region Constructor

        public BasicStackedBars()
        {
            this.BRAVATIX_ChartTitle = "BasicStackedBars -- Title";
            this.BRAVATIX_ChartSubtitle = "BasicStackedBars -- SubTitle";
            this.BRAVATIX_NSubsets = 7;
            this.BRAVATIX_NDataPoints = 14;
            this.BRAVATIX_XAxisLabel = "BasicTraces -- XAxisLabel";
            this.BRAVATIX_YAxisLabel = "BasicTraces -- YAxisLabel";
            // Set to 0 and 255 before CreateChart runs, which later sets ManualMaxY to 100.
            this.MinYCoordinate = 0.0;
            this.MaxYCoordinate = 255.0;
            this.CreateChart();
        }
        #endregion Constructor

        #region Overidden Generic Methods

        /// <summary>
        /// Writes values into PeData.Y cell by cell instead of through PEvset, after zeroing them.
        /// </summary>
        public override bool UpdateData_Test()
        {
            try
            {
                if (this.IsDisposed)
                {
                    return (false);
                }
              // The zeroing result is ignored; the loop below overwrites every cell anyway.
              this.UpdateData_Zero();
              for (int s = 0; s < this.PeData.Subsets; s++)
                {
                    for (int p = 0; p < this.PeData.Points; p++)
                    {
                        // Same formula as the other test charts, about 52.25 to 67.25 with
                        // m_nSinCounter at 1. Seven stacked values of that size sum to roughly 366
                        // to 471 per point.
                        float nValue = (float)(50 + (Math.Sin(this.m_nSinCounter * 0.075) * 30) + Rand_Num.NextDouble() * 15);

                       this.PeData.Y[s, p] = nValue;
                    }
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);

        } // UpdateData_Test

        public override bool UpdateData_Zero()
        {
            try
            {
                if (this.IsDisposed)
                {
                    return (false);
                }

                // With no subsets, row 0 is still cleared for every point; otherwise every subset
                // and point is set to 0.
                if (this.PeData.Subsets == 0)
                {
                    for (int sp = 0; sp < this.PeData.Points; sp++)
                    {
                        this.PeData.Y[0, sp] = 0;
                    }
                }
                else
                {
                    for (int s = 0; s < this.PeData.Subsets; s++)
                    {
                        for (int p = 0; p < this.PeData.Points; p++)
                        {
                            this.PeData.Y[s, p] = 0;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);

        } // UpdateData_Zero

        /// <summary>
        /// Rejects external data by returning false, while the no-argument overload returns true.
        /// </summary>
        public override bool UpdateData_Real(float[] NewData)
        {
            return (false);
        }// UpdateData_Real

        /* override with NOP because this class is supposed to
         * only generate test data.
         */
        public override bool UpdateData_Real()
        {
            return (true);
        }// UpdateData_Real

        #endregion		// Overiden Generic Methods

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
            this.PePlot.Method = GraphPlottingMethod.BarStacked;
            this.PeGrid.LineControl = Pridetix.ProEssentials.Enums.GridLineControl.None;
            this.PePlot.Allow.Ribbon = true;
            this.PeUserInterface.Allow.Zooming = Pridetix.ProEssentials.Enums.AllowZooming.HorzAndVert;
            this.PeUserInterface.Allow.ZoomStyle = Pridetix.ProEssentials.Enums.ZoomStyle.Ro2Not;
            
            this.PeGrid.Configure.ManualMaxY = 100;
            this.PePlot.Option.GradientBars = 0;
            this.PePlot.Allow.StackedData = true;
            this.PePlot.Allow.HorzBarStacked = true;
            // Values are shown to two decimal places.
            this.PeData.Precision = DataPrecision.TwoDecimals;
            // Zero-fills every cell so the bars start empty; the return value is ignored.
            this.UpdateData_Zero();

            #endregion Bullet 19 pdf spreadsheet
        }


    }
}
