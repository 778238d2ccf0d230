using System;

namespace CalvaTro
{
    /// <summary>
    /// Signal-strength conversions and small numeric helpers shared by the charts and the apps.
    /// Three raw scales are in use: the IW1800 scale (0..100 = -130..-30 dBm, 1 dB a step), the
    /// baseline scale (0..N from DataGlobals.ScanBaselineValue_dBm up to -30 dBm) and the Sleuth
    /// RSSI scale (0..MaximumRssi = -115..MaximumSignalStrength dBm).
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Weakest and strongest dBm the user can pick as the top of a Sleuth chart.
        /// </summary>
        public const int MinimumSignalStrength = -95;
        public const int MaximumSignalStrength = -20;
        /// <summary>
        /// Top of the Sleuth raw (RSSI) scale; raw 0 is SLEUTH_FLOOR_DBM.
        /// </summary>
        public const int MaximumRssi = 180;
        private const int SLEUTH_FLOOR_DBM = -115;
        /// <summary>
        /// Strongest level the scanning receivers report.
        /// </summary>
        private const int MAX_AMPLITUDE_DBM = -30;
        private const int IW1800_FLOOR_DBM = -130;
        private const int IW1800_MAX_RAW = 100;
        /// <summary>
        /// Rows of the Sleuth topographic spectrum.
        /// </summary>
        private const int SLEUTH_TOPO_ROWS = 100;
        /// <summary>
        /// Columns a contour map is reduced to.
        /// </summary>
        private const int SUGGESTED_HEATMAP_COLS = 64;
        /// <summary>
        /// 2.4 GHz channel 1 centre, channel spacing and the width taken as one channel's share of
        /// the band (about 18 one-MHz bins).
        /// </summary>
        private const double WIFI_CH1_CENTER_HZ = 2412000000.0;
        private const double WIFI_CH_SPACING_HZ = 5000000.0;
        private const double WIFI_CH_WIDTH_HZ = 18000000.0;
        private const double WIFI_CH14_CENTER_HZ = 2484000000.0;

        /// <summary>
        /// Maps v from [dInLo..dInHi] onto [dOutLo..dOutHi], clamped to the output range.
        /// </summary>
        private static double Rescale_I(double v, double dInLo, double dInHi, double dOutLo, double dOutHi)
        {
            double d = dOutLo + (v - dInLo) * (dOutHi - dOutLo) / (dInHi - dInLo);
            return Math.Max(Math.Min(dOutLo, dOutHi), Math.Min(Math.Max(dOutLo, dOutHi), d));
        }

        /// <summary>
        /// dBm from the scan baseline up to -30 dBm onto iMinOutput..iMaxOutput, e.g. with a -130
        /// baseline -80 dBm on 0..100 gives 50.
        /// </summary>
        public static int SignalStrength_DbmToRaw_Baseline_Generic(int iDbm, int iMinOutput, int iMaxOutput)
        {
            return (int)Rescale_I(iDbm, DataGlobals.ScanBaselineValue_dBm, MAX_AMPLITUDE_DBM, iMinOutput, iMaxOutput);
        }

        /// <summary>
        /// dBm onto the 0..100 baseline scale.
        /// </summary>
        public static int SignalStrength_DbmToRaw_WithBaseline(int iDbm)
        {
            return SignalStrength_DbmToRaw_Baseline_Generic(iDbm, 0, 100);
        }

        public static int SignalStrength_DbmToRaw_IW1800(int iDbm)
        {
            return (int)Rescale_I(iDbm, IW1800_FLOOR_DBM, IW1800_FLOOR_DBM + IW1800_MAX_RAW, 0, IW1800_MAX_RAW);
        }

        public static double SignalStrength_RawToDbm_IW1800(float fRaw)
        {
            return Rescale_I(fRaw, 0, IW1800_MAX_RAW, IW1800_FLOOR_DBM, IW1800_FLOOR_DBM + IW1800_MAX_RAW);
        }

        /// <summary>
        /// Raw 0..iRawSpan onto dBm iFloorDbm..iTopDbm, e.g. (90, -20, -115, 180) gives -67.5.
        /// </summary>
        public static double SignalStrength_RawToDbm_Generic(float fRaw, int iTopDbm, int iFloorDbm, int iRawSpan)
        {
            return Rescale_I(fRaw, 0, iRawSpan, iFloorDbm, iTopDbm);
        }

        public static double SignalStrength_RawToDbm_Sleuth(float fRaw)
        {
            return SignalStrength_RawToDbm_Generic(fRaw, MaximumSignalStrength, SLEUTH_FLOOR_DBM, MaximumRssi);
        }

        public static double SignalStrength_DbmToRaw_Sleuth(int iDbm)
        {
            return Rescale_I(iDbm, SLEUTH_FLOOR_DBM, MaximumSignalStrength, 0, MaximumRssi);
        }

        /// <summary>
        /// dBm onto a row of the Sleuth topographic spectrum (0..SLEUTH_TOPO_ROWS).
        /// </summary>
        public static int SignalStrength_DbmToRaw_Sleuth_Topo(int iDbm)
        {
            return (int)Rescale_I(iDbm, SLEUTH_FLOOR_DBM, MaximumSignalStrength, 0, SLEUTH_TOPO_ROWS);
        }

        /// <summary>
        /// E.g. (470.125m, 1000000) gives 470125000.
        /// </summary>
        public static long ConvertDecimalToLongUsingScalingFactor(decimal decValue, int iScalingFactor)
        {
            return (long)(decValue * iScalingFactor);
        }

        /// <summary>
        /// Median of the first iCount values (mean of the middle two for an even count).
        /// </summary>
        public static float ComputeMedian(float[] afValues, int iCount)
        {
            float[] afSorted = new float[iCount];
            Array.Copy(afValues, afSorted, iCount);
            Array.Sort(afSorted);
            if (iCount % 2 == 1)
                return afSorted[iCount / 2];
            return (afSorted[iCount / 2 - 1] + afSorted[iCount / 2]) / 2;
        }

        public static int ComputeMaximum(int[] aiValues)
        {
            int iMax = aiValues[0];
            foreach (int i in aiValues)
                iMax = Math.Max(iMax, i);
            return iMax;
        }

        /// <summary>
        /// Frequency of bin iBin when iNBins bins run evenly from dStartHz to dEndHz inclusive.
        /// </summary>
        public static double BinToHz_I(int iBin, int iNBins, double dStartHz, double dEndHz)
        {
            if (iNBins < 2)
                return dStartHz;
            return dStartHz + iBin * (dEndHz - dStartHz) / (iNBins - 1);
        }

        /// <summary>
        /// Marks (1) in aiChannels[c-1] each 2.4 GHz channel c whose share of the band holds bin
        /// iBin of the Sleuth scan (DataGlobals.PointsPerScan bins from CalibStartFreq to
        /// CalibEndFreq); returns how many were marked. Channels overlap, so a bin can be in up to
        /// four.
        /// </summary>
        public static int BinToWifiChannels(int iBin, ref int[] aiChannels)
        {
            double dHz = BinToHz_I(iBin, DataGlobals.PointsPerScan, DataGlobals.CalibStartFreq, DataGlobals.CalibEndFreq);
            int iCount = 0;
            for (int c = 0; c < aiChannels.Length; c++)
            {
                double dCenterHz = WifiChannelCenterHz(c + 1);
                if (dHz >= dCenterHz - WIFI_CH_WIDTH_HZ / 2 && dHz < dCenterHz + WIFI_CH_WIDTH_HZ / 2)
                {
                    aiChannels[c] = 1;
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// Centre of 2.4 GHz channel iChannel (1..14).
        /// </summary>
        public static double WifiChannelCenterHz(int iChannel)
        {
            return (iChannel == 14) ? WIFI_CH14_CENTER_HZ : WIFI_CH1_CENTER_HZ + (iChannel - 1) * WIFI_CH_SPACING_HZ;
        }

        /// <summary>
        /// How many adjacent scan bins make one contour-map column, so that a scan of
        /// DataGlobals.PointsPerScan bins gives about SUGGESTED_HEATMAP_COLS columns (512 bins: 8).
        /// </summary>
        public static void SuggestedCountTargetCols(ref int iBinsPerCol)
        {
            iBinsPerCol = Math.Max(1, DataGlobals.PointsPerScan / SUGGESTED_HEATMAP_COLS);
        }

        public static void ConvertMSecs_To_HoursMinsSecs(uint uiMSecs, ref uint uiHours, ref uint uiMins, ref uint uiSecs)
        {
            uint uiTotalSecs = uiMSecs / 1000;
            uiHours = uiTotalSecs / 3600;
            uiMins = (uiTotalSecs % 3600) / 60;
            uiSecs = uiTotalSecs % 60;
        }

        /// <summary>
        /// The text right-aligned in exactly iLength characters: padded with leading blanks, or cut
        /// to its first iLength characters.
        /// </summary>
        public static string FixedStringLength(string strText, int iLength)
        {
            strText = strText.PadLeft(iLength);
            return strText.Substring(0, iLength);
        }
    }
}
