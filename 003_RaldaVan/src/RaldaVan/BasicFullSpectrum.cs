using System;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Base of the Sleuth full-spectrum traces: X is the frequency of each scan bin from
    /// CalibStartFreq to CalibEndFreq, Y the raw signal strength. Subset 0 is the live trace,
    /// subset 1 the peak hold and any further subset the running average, all since the last zero.
    /// </summary>
    public class BasicFullSpectrum : MyPesgo
    {
        protected System.Random Rand_Num = new System.Random(unchecked((int)DateTime.Now.Ticks));
        protected int m_nSinCounter = 1;

        private float[] m_afPeakHold = new float[0];
        private float[] m_afSum = new float[0];
        private int m_nTraces;

        public BasicFullSpectrum()
        {
            BRAVATIX_XAxisLabel = "Frequency";
            BRAVATIX_YAxisLabel = "Signal Strength (dBm)";
            PePlot.Method = SGraphPlottingMethod.Line;
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.CalibStartFreq, DataGlobals.CalibEndFreq);
        }

        /// <summary>
        /// Plots DataGlobals.RawSignalStrengths.
        /// </summary>
        public override bool UpdateData_Real()
        {
            return UpdateTraces_I(DataGlobals.RawSignalStrengths);
        }

        /// <summary>
        /// Plots a synthetic scan: a sine across the band that drifts each call, plus noise.
        /// </summary>
        public override bool UpdateData_Test()
        {
            int[] aiScan = new int[PeData.Points];
            for (int i = 0; i < aiScan.Length; i++)
                aiScan[i] = (int)(50 + Math.Sin((m_nSinCounter + i) * 0.075) * 30 + Rand_Num.NextDouble() * 15);
            m_nSinCounter++;
            return UpdateTraces_I(aiScan);
        }

        public override bool UpdateData_Zero(int iWhichMode)
        {
            return UpdateData_Zero();
        }

        /// <summary>
        /// Puts every trace at zero and restarts the peak hold and the average.
        /// </summary>
        public override bool UpdateData_Zero()
        {
            m_afPeakHold = new float[PeData.Points];
            m_afSum = new float[PeData.Points];
            m_nTraces = 0;
            return UpdateTraces_I(null);
        }

        /// <summary>
        /// aiScan holds at least Points values; null only refreshes X and zeroes Y.
        /// </summary>
        protected bool UpdateTraces_I(int[] aiScan)
        {
            try
            {
                if (IsDisposed)
                    return false;
                if (aiScan != null)
                    m_nTraces++;
                for (int p = 0; p < PeData.Points; p++)
                {
                    float fX = (float)Helpers.BinToHz_I(p, PeData.Points, DataGlobals.CalibStartFreq, DataGlobals.CalibEndFreq);
                    if (aiScan != null)
                    {
                        m_afPeakHold[p] = Math.Max(m_afPeakHold[p], aiScan[p]);
                        m_afSum[p] += aiScan[p];
                    }
                    for (int s = 0; s < PeData.Subsets; s++)
                    {
                        MyXData[s * PeData.Points + p] = fX;
                        if (aiScan == null)
                            MyYData[s * PeData.Points + p] = 0;
                        else if (s == 0)
                            MyYData[s * PeData.Points + p] = aiScan[p];
                        else if (s == 1)
                            MyYData[s * PeData.Points + p] = m_afPeakHold[p];
                        else
                            MyYData[s * PeData.Points + p] = m_afSum[p] / m_nTraces;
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
