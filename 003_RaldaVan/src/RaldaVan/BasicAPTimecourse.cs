/*
 * Animates a date-time line chart with generated test data inside a sliding three-minute window.
 * CreateChart puts the control into date-time X mode, starts the zoom window at the current time,
 * fixes Y at 0–100 and then zeroes the data. Each UpdateData_Test call writes one timestamped
 * sample per subset at column m_nRealTimeCounter and advances the counter. When the clock passes
 * the window end, it slides the zoom window and the manual X maximum forward. The public zoom
 * fields are shared state: CreateChart seeds them and UpdateData_Test moves them.
 */
using System;
using System.Windows.Forms;

using DataCommonBRAVATIX;
using CalvaTro;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
    /// <summary>
    /// Custom chart for viewing large amounts of data (e.g. hours)
    /// </summary>
    public class BasicAPTimecourse : MyPesgo
    {
        /// <summary>
        /// 2000 is eight steps of SHIFT_DATA_POINTS.
        /// </summary>
        protected const int MAX_DATA_POINTS = 2000;		// keep this is increments of 250
        protected const int SHIFT_DATA_POINTS = 250;
        /// <summary>
        /// Seeded from the clock ticks; unchecked keeps only the low 32 bits, so the cast cannot
        /// throw.
        /// </summary>
        protected System.Random Rand_Num = new System.Random(unchecked((int)System.DateTime.Now.Ticks));
        /// <summary>
        /// Next column to write. It starts at 1, so UpdateData_Test never fills column 0.
        /// </summary>
        protected int m_nRealTimeCounter = 1;
        /// <summary>
        /// Chart start time as an OLE Automation date (days as a double), set in CreateChart.
        /// </summary>
        public double m_dStartOleDateTime;
        public double m_dZoomStart;
        public double m_dZoomEnd;
        public double m_dZoomInterval;
        public double m_dZoomSmallInterval;

        // construction/destruction
        public BasicAPTimecourse()
        {
            BRAVATIX_ChartTitle = "BasicAPTimecourse -- Title";
            BRAVATIX_ChartSubtitle = "BasicAPTimecourse -- SubTitle";
            BRAVATIX_NSubsets = 25;
            BRAVATIX_NDataPoints = BasicAPTimecourse.MAX_DATA_POINTS;
            BRAVATIX_XAxisLabel = "Current-Time (Hour:Min:Sec)";
            BRAVATIX_YAxisLabel = "Beacon Quality (%)";

            MinYCoordinate = 0;
            MaxYCoordinate = -1;

            m_dStartOleDateTime = 0;
            m_dZoomStart = 0;
            m_dZoomEnd = 0;
            m_dZoomInterval = 0;
            m_dZoomSmallInterval = 0;

            CreateChart();
        }   // BasicAPTimecourse

        // operations
        public override bool UpdateData_Test()
        {
            System.DateTime dtNow = System.DateTime.Now;
            // OLE date: whole days plus a fraction of a day, the same unit as the zoom intervals.
            double dOle = dtNow.ToOADate();

            int nSubsets = PeData.Subsets;
            try
            {
                if (IsDisposed)
                    return false;

                float[] MyRandNum = new float[nSubsets];
                for (int i = 0; i < nSubsets; i++)
                {
                    // Values range from 20 to 95: 50 ± 30 from the sine plus 0–15 of noise. The
                    // sine phase comes from the counter, so within one call all subsets share it
                    // and differ only by the noise.
                    MyRandNum[i] = (float)(50.0 + Math.Sin(m_nRealTimeCounter * 0.075) * 30.0 + Rand_Num.NextDouble() * 15.0);
                }
                // Worked case: when the counter reaches 1999 it drops by 250 to 1749, so writes
                // stay below column 1999. Two all-zero arrays of SHIFT_DATA_POINTS × nSubsets
                // doubles (6250 for 25 subsets) are then passed to the control with a count of
                // SHIFT_DATA_POINTS.
                if (m_nRealTimeCounter >= (MAX_DATA_POINTS - 1))
                {
                    m_nRealTimeCounter -= SHIFT_DATA_POINTS;
                    int i64LargePoints = SHIFT_DATA_POINTS * nSubsets;
                    double[] dNewXAxisDates = new double[i64LargePoints];
                    double[] dNewYAxisDates = new double[i64LargePoints];
                    Api.PEvset(PeSpecial.HObject, 3276, dNewXAxisDates, SHIFT_DATA_POINTS);
                    Api.PEvset(PeSpecial.HObject, 3659, dNewYAxisDates, SHIFT_DATA_POINTS);
                }

                for (int i = 0; i < nSubsets; i++)
                {
                    PeData.Xii[i, m_nRealTimeCounter] = dOle;   // date is same for all subsets
                    PeData.Y[i, m_nRealTimeCounter] = MyRandNum[i]; 
                }
                m_nRealTimeCounter++;
                // The window moves by only one small step per call. With a 3-minute window and a
                // 30-second step, the end moves 30 s later and the start becomes end − 3 min. If
                // more than 30 s have passed, the window catches up over later calls.
                if (dOle > m_dZoomEnd)
                {
                    m_dZoomEnd += m_dZoomSmallInterval;
                    m_dZoomStart = m_dZoomEnd - m_dZoomInterval;
                    PeGrid.Zoom.MinX = m_dZoomStart;
                    PeGrid.Zoom.MaxX = m_dZoomEnd;
                    // The manual X range starts at the column-1 timestamp, the first column
                    // UpdateData_Test writes.
                    PeGrid.Configure.ManualMinX = PeData.Xii[0, 1];
                    PeGrid.Configure.ManualMaxX = m_dZoomEnd;
                }
            }
            catch (System.Exception)
            {
                // Any failure inside the chart calls is reported as false instead of being thrown.
                return false;
            }
            return true;
        }

        public override bool UpdateData_Zero(int iWhichMode)
        {
            // The mode argument is ignored.
            return UpdateData_Zero();
        }
        public override bool UpdateData_Zero()
        {
            try
            {
                if (IsDisposed)
                    return false;
                // Fills subset-major flat arrays, where element i * Points + j holds subset i,
                // point j. X gets the point index and Y gets 0; for example, subset 1, point 5 of
                // 2000 lands at element 2005.
                for (int i = 0; i < PeData.Subsets; i++)
                    for (int j = 0; j < PeData.Points; j++)
                    {
                        MyXData[i * PeData.Points + j] = j;
                        MyYData[i * PeData.Points + j] = 0;
                    }
                // Transfer data to PE
                Api.PEvset(PeSpecial.HObject, 2135, MyXData, PeData.Subsets * PeData.Points);
                // Both arrays are handed over with a count of Subsets × Points elements.
                Api.PEvset(PeSpecial.HObject, 2140, MyYData, PeData.Subsets * PeData.Points);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public override bool UpdateData_Real()
        {
            // Reports success without touching the chart.
            return true;
        }
        public void CreateChart()
        {
            if (IsDisposed)
                return;
            CreateChartCommon_I();

            // Create Pego  using the 2D X-Axis Numeric method ( lots of individual X Axi placement )
            // (see help file section on plotting data) 

            m_dStartOleDateTime = System.DateTime.Now.ToOADate();

            PeData.DateTimeMode = true;
            PeData.UsingXDataii = true;

            m_dZoomInterval = 1.0 / 480.0;  // three minutes of time
            // A sixth of the three-minute window (1440 min / 480 = 3 min), so 30 seconds: the step
            // UpdateData_Test slides the window by.
            m_dZoomSmallInterval = m_dZoomInterval / 6.0;
            m_dZoomStart = m_dStartOleDateTime;
            m_dZoomEnd = m_dZoomStart + m_dZoomInterval;

            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            // The manual X range starts out equal to the zoom window; UpdateData_Test later keeps
            // its maximum at the zoom end.
            PeGrid.Configure.ManualMinX = m_dStartOleDateTime;
            PeGrid.Configure.ManualMaxX = PeGrid.Configure.ManualMinX + m_dZoomInterval;

            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinY = 0;
            PeGrid.Configure.ManualMaxY = 100;

            PeGrid.Zoom.MinX = m_dZoomStart;
            PeGrid.Zoom.MaxX = m_dZoomEnd;
            PeGrid.Zoom.MinY = 0.0;
            PeGrid.Zoom.MaxY = 100;
            PeGrid.Zoom.Mode = true;

            for (int i = 0; i < PeData.Subsets; i++)
                PeLegend.SubsetLineTypes[i] = LineType.ExtraThinSolid;
            // Zeroing runs last, after the subset line types and axis modes are set.
            UpdateData_Zero();
        }   // CreateChart()
    }   // class BasicAPTimecourse 
} // namespace RaldaVan 
