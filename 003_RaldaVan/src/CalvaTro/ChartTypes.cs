using System;
using System.Collections;

namespace CalvaTro
{
    /// <summary>
    /// Which view a trace or heatmap chart draws.
    /// </summary>
    public enum SpectrumType
    {
        FullSpectrum,
        RoiSpectrum,
        WhiteSpectrum,
        IntermodTransmitters,
        FavoriteFrequencies,
        WhitespaceSpans,
        Heatmap_Realtime,
        Heatmap_History
    }

    /// <summary>
    /// A contour map is either seeded from scratch or given the next sweep.
    /// </summary>
    public enum ContourData
    {
        InitialHeatMap,
        AddNextSweep
    }

    /// <summary>
    /// Intermod strictness classes, strictest first; Unknown means none has been chosen.
    /// </summary>
    public enum IntermodStrictness
    {
        Unknown,
        Strictest,
        Strict,
        Moderate,
        Lenient,
        Weak,
        Weaker,
        Weakest
    }

    /// <summary>
    /// Where the intermod candidate frequencies come from.
    /// </summary>
    public enum CalcMode
    {
        CandidatesFromPAWS4400XmlFile,
        GenerateProgrammatically_SmartSet,
        GenerateFromSmartSpectrumTrace,
        GenerateFromSmartImport
    }

    /// <summary>
    /// Units of the data-stream throughput charts.
    /// </summary>
    public enum DisplayUnits
    {
        KBps,
        Kbps,
        Mbps,
        MBps,
        Pps
    }

    /// <summary>
    /// Subset index of each statistic in the high/low/close charts.
    /// </summary>
    public enum zHiLoClose
    {
        Low,
        High,
        Average
    }

    /// <summary>
    /// One coordinated frequency and the channel bands (indices into DataGlobals.OurChannelBands)
    /// it falls in.
    /// </summary>
    public class SmartFreq
    {
        public long m_i64FreqHz;
        public string m_strDescription = "";
        public bool m_bIsReservedFrequency;
        public bool m_bIsReservedConflicted;
        public ArrayList m_arrWhichChannelBands = new ArrayList();

        public SmartFreq(long i64FreqHz, string strDescription)
        {
            m_i64FreqHz = i64FreqHz;
            m_strDescription = strDescription;
        }
    }

    /// <summary>
    /// A named channel band, shown in the transmitter grid.
    /// </summary>
    public class ChannelBand
    {
        public string Label;

        public ChannelBand(string strLabel)
        {
            Label = strLabel;
        }
    }

    /// <summary>
    /// A free span of spectrum, in Hz.
    /// </summary>
    public class WhiteSpaceRegion
    {
        public long StartFreqHz;
        public long EndFreqHz;

        public WhiteSpaceRegion(long i64StartFreqHz, long i64EndFreqHz)
        {
            StartFreqHz = i64StartFreqHz;
            EndFreqHz = i64EndFreqHz;
        }
    }

    /// <summary>
    /// A span the user has locked out of coordination, in MHz.
    /// </summary>
    public class LockoutRange
    {
        public decimal StartFreqMHz;
        public decimal EndFreqMHz;
    }

    /// <summary>
    /// An occupied TV channel, in MHz.
    /// </summary>
    public class DTVChannel
    {
        public decimal StartFreqMHz;
        public decimal EndFreqMHz;
    }

    /// <summary>
    /// List of frequencies (Hz) that grows as intermod-compatible frequencies are found.
    /// </summary>
    public class GrowingList
    {
        private ArrayList m_oList = new ArrayList();

        public void Add(long i64FreqHz)
        {
            m_oList.Add(i64FreqHz);
        }

        public int Count()
        {
            return m_oList.Count;
        }

        /// <summary>
        /// A copy of the frequencies, in ascending order when bSorted is true, else in the order
        /// they were found.
        /// </summary>
        public long[] GetArray(bool bSorted)
        {
            long[] ai64Freqs = (long[])m_oList.ToArray(typeof(long));
            if (bSorted)
                Array.Sort(ai64Freqs);
            return ai64Freqs;
        }
    }

    /// <summary>
    /// Thrown when a chart update fails so badly that the data-acquisition session must be reset.
    /// </summary>
    public class ResetSessionException : Exception
    {
        public ResetSessionException(string strWhere) : base(strWhere)
        {
        }
    }
}
