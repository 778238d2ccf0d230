using System.IO;
using Pridetix.ProEssentials;

namespace RaldaVan
{
    /// <summary>
    /// Base of the 3-D spectrograms: one subset per channel (or band), one point per sweep. The
    /// derived charts save the built chart to m_MemoryStream and restore it before each update.
    /// </summary>
    public abstract class BasicChannelSpectrogram : MyPe3do
    {
        protected MemoryStream m_MemoryStream;

        private int m_iViewingHeight = 25;
        private int m_iDegreeOfRotation = 300;

        public BasicChannelSpectrogram()
        {
            BRAVATIX_XAxisLabel = "Sweep";
            BRAVATIX_YAxisLabel = "Signal Strength (dBm)";
            BRAVATIX_ZAxisLabel = "Channel";
        }

        /// <summary>
        /// Height the 3-D view is seen from.
        /// </summary>
        public int ViewingHeight
        {
            get { return m_iViewingHeight; }
            set { m_iViewingHeight = value; }
        }

        /// <summary>
        /// 0 to 90 shows bar styles, 270 to 360 a waterfall.
        /// </summary>
        public int DegreeOfRotation
        {
            get { return m_iDegreeOfRotation; }
            set { m_iDegreeOfRotation = value; }
        }

        /// <summary>
        /// Fills every cell with the level iWhichMode (0, or e.g. -130 for the dBm floor); X is
        /// the sweep number and Z the subset number, both from 1.
        /// </summary>
        public override bool UpdateData_Zero(int iWhichMode)
        {
            if (IsDisposed)
                return false;
            for (int s = 0; s < PeData.Subsets; s++)
            {
                for (int p = 0; p < PeData.Points; p++)
                {
                    MyXData[s * PeData.Points + p] = p + 1;
                    MyZData[s * PeData.Points + p] = s + 1;
                    MyYData[s * PeData.Points + p] = iWhichMode;
                }
            }
            Api.PEvset(PeSpecial.HObject, 2135, MyXData, PeData.Subsets * PeData.Points);
            Api.PEvset(PeSpecial.HObject, 2140, MyYData, PeData.Subsets * PeData.Points);
            Api.PEvset(PeSpecial.HObject, 2900, MyZData, PeData.Subsets * PeData.Points);
            return true;
        }
    }
}
