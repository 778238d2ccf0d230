/*
 * Draws a single-subset pie with one slice per DataGlobals.MAX_EAGLE24x_CHANNELS point. Slice
 * values live in MyXData and reach the chart through Api.PEvset under the X id. CreateChart
 * applies the shared setup and then gives every slice the value 20, so the pie starts as equal
 * slices.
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
    /// Summary description for BasicPieChart.
    /// </summary>
    public class BasicPieChart : MyPepco
    {
        #region Variables
        /// <summary>
        /// Property id under which the slice values in MyXData are sent.
        /// </summary>
        private const int PEP_faXDATA = 2135;

        protected System.Random Rand_Num = new System.Random(unchecked((int)DateTime.Now.Ticks));
        protected int m_nSinCounter = 1;
        #endregion variables

        #region Constructor

        public BasicPieChart()
        {
            this.BRAVATIX_ChartTitle = "BasicPiechart -- Title";
            this.BRAVATIX_ChartSubtitle = "BasicPiechart -- SubTitle";
            this.BRAVATIX_NSubsets = 1;
            this.BRAVATIX_NDataPoints = DataGlobals.MAX_EAGLE24x_CHANNELS;
            this.CreateChart();
        }
        #endregion

        #region Overidden Generic Methods

        public override bool UpdateData_Test()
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
                        // Each slice gets 50 + 30·sin(m_nSinCounter·0.075) plus a random 0 to 15.
                        // With the counter at 1 that is about 52.25 to 67.25, so the slices differ
                        // only slightly.
                        this.MyXData[(s * this.PeData.Points) + p] = (float)(50 + (Math.Sin(this.m_nSinCounter * 0.075) * 30) + Rand_Num.NextDouble() * 15);
                    }
                }

                Api.PEvset(PeSpecial.HObject, PEP_faXDATA, MyXData, (PeData.Subsets * PeData.Points));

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

                for (int s = 0; s < this.PeData.Subsets; s++)
                {
                    for (int p = 0; p < this.PeData.Points; p++)
                    {
                        // The same value for every slice keeps the slices equal in size.
                        this.MyXData[(s * this.PeData.Points) + p] = 20;
                    }
                }


                Api.PEvset(PeSpecial.HObject, PEP_faXDATA, MyXData, (PeData.Subsets * PeData.Points));

            }
            catch (Exception)
            {
                return (false);
            }

            return (true);

        } // UpdateData_Zero

        /* override with NOP because this class is supposed to
         * only generate test data.
         */
        public override bool UpdateData_Real()
        {
            // Returns true without changing any slice.
            return (true);
        }// UpdateData_Real

        #endregion		// Overriden Generic Methods

        public void CreateChart()
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.CreateChartCommon_I();
            // The return value is ignored, so a failed fill leaves the slices unset.
            UpdateData_Zero();
        } // CreateChart

    }//class BasicPiechart
}
