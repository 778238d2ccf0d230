using System;
using System.Drawing;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Base of the Sleuth topographic (density) charts: one subset per signal-strength row, one
    /// point per column. m_aiTopoData[row, column] collects weight from each scan, and
    /// UpdateColorRankings_I ranks every cell against the heaviest one into 12 colours, so older
    /// cells fade as newer ones grow. Cells never hit stay in the background colour.
    /// </summary>
    public abstract class BasicTopographicChannels : MyPesgo
    {
        /// <summary>
        /// Rows of the map; rows at or past this are dropped by the updates.
        /// </summary>
        protected const int TOPO_ROWS = 200;

        protected int[,] m_aiTopoData = new int[0, 0];
        protected int[,] m_aiTopoColorRanking = new int[0, 0];
        /// <summary>
        /// Rank 0 (least weight) to rank 11 (most), dark blue through green and yellow to red.
        /// </summary>
        protected Color[] m_aoColorTable = new Color[] {
            Color.FromArgb(0, 0, 128), Color.FromArgb(0, 0, 255), Color.FromArgb(0, 96, 255),
            Color.FromArgb(0, 192, 255), Color.FromArgb(0, 255, 192), Color.FromArgb(0, 255, 96),
            Color.FromArgb(96, 255, 0), Color.FromArgb(192, 255, 0), Color.FromArgb(255, 255, 0),
            Color.FromArgb(255, 192, 0), Color.FromArgb(255, 96, 0), Color.FromArgb(255, 0, 0) };

        protected System.Random Rand_Num = new System.Random(unchecked((int)DateTime.Now.Ticks));

        public BasicTopographicChannels()
        {
            BRAVATIX_NSubsets = TOPO_ROWS;
            PePlot.Method = SGraphPlottingMethod.Point;
            PePlot.PointSize = PointSize.Small;
            // Below row 0 there is room for the channel labels at Y = -8.
            pecommon.SetYScalingMode(ManualScaleControl.MinMax, -10, TOPO_ROWS);
        }

        /// <summary>
        /// Ranks each cell that has weight: rank = (weight * 12 - 1) / heaviest weight, so the
        /// heaviest cell gets 11 and one with a twelfth of its weight or less gets 0.
        /// </summary>
        protected void UpdateColorRankings_I()
        {
            int iMax = 1;
            foreach (int i in m_aiTopoData)
                iMax = Math.Max(iMax, i);
            for (int r = 0; r < m_aiTopoData.GetLength(0); r++)
                for (int c = 0; c < m_aiTopoData.GetLength(1); c++)
                    m_aiTopoColorRanking[r, c] = (int)(((long)m_aiTopoData[r, c] * 12 - 1) / iMax);
        }

        /// <summary>
        /// Puts the channel numbers under the plot, spread evenly over the X range.
        /// </summary>
        public virtual void DrawChannelAnnotations(int iNChannels)
        {
            double dMinX = PeGrid.Configure.ManualMinX;
            double dStep = (PeGrid.Configure.ManualMaxX - dMinX) / iNChannels;
            for (int i = 0; i < iNChannels; i++)
            {
                PeAnnotation.Graph.X[i] = dMinX + (i + 0.5) * dStep;
                PeAnnotation.Graph.Y[i] = -8;
                PeAnnotation.Graph.Type[i] = Convert.ToInt32(GraphAnnotationType.NoSymbol);
                PeAnnotation.Graph.Color[i] = Color.FromArgb(255, 255, 255);
                PeAnnotation.Graph.Text[i] = (i + 1).ToString();
            }
        }

        /// <summary>
        /// X of point p: its index here, a frequency in the spectrum chart.
        /// </summary>
        protected virtual float PointX_I(int iPoint)
        {
            return iPoint;
        }

        /// <summary>
        /// Colours each cell that has weight by its rank (its row and X are set by UpdateData_Zero).
        /// </summary>
        protected bool PlotTopoData_I()
        {
            try
            {
                if (IsDisposed)
                    return false;
                UpdateColorRankings_I();
                for (int r = 0; r < PeData.Subsets; r++)
                    for (int p = 0; p < PeData.Points; p++)
                        if (m_aiTopoData[r, p] >= 1)
                            PeColor.PointColors[r, p] = m_aoColorTable[m_aiTopoColorRanking[r, p]];
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds weight 12 at the row of each point of a synthetic scan (a sine across the columns
        /// plus noise), then plots.
        /// </summary>
        public override bool UpdateData_Test()
        {
            for (int p = 0; p < m_aiTopoData.GetLength(1); p++)
                m_aiTopoData[(int)(50 + Math.Sin(p * 0.075) * 30 + Rand_Num.NextDouble() * 15), p] += 12;
            return PlotTopoData_I();
        }

        public override bool UpdateData_Zero()
        {
            return UpdateData_Zero(0);
        }

        /// <summary>
        /// Clears the weights and puts every cell at its row in the background colour (black).
        /// </summary>
        public override bool UpdateData_Zero(int iWhichMode)
        {
            try
            {
                if (IsDisposed)
                    return false;
                m_aiTopoData = new int[PeData.Subsets, PeData.Points];
                m_aiTopoColorRanking = new int[PeData.Subsets, PeData.Points];
                for (int r = 0; r < PeData.Subsets; r++)
                {
                    for (int p = 0; p < PeData.Points; p++)
                    {
                        MyXData[r * PeData.Points + p] = PointX_I(p);
                        MyYData[r * PeData.Points + p] = r;
                        PeColor.PointColors[r, p] = Color.Black;
                    }
                }
                Api.PEvset(PeSpecial.HObject, 2135, MyXData, PeData.Subsets * PeData.Points);
                Api.PEvset(PeSpecial.HObject, 2140, MyYData, PeData.Subsets * PeData.Points);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
