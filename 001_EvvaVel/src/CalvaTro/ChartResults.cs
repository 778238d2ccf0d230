using System;
using System.Collections.Generic;

namespace CalvaTro.Charts
{
    /// <summary>
    /// One monitored frequency. PerceivedFrequency is the value shown to the user (the tuned
    /// frequency plus DataGlobals.PerceivedFreqCorrection); Frequency is the tuned one.
    /// </summary>
    public class Favorite
    {
        public float PerceivedFrequency { get; set; }
        public string FriendlyName { get; set; }
        public bool IsEnabled { get; set; }

        public float Frequency
        {
            get { return (PerceivedFrequency - DataGlobals.PerceivedFreqCorrection); }
        }
    }

    /// <summary>
    /// One channel's best-channel result, handed from the engine callback (deltype10) into
    /// DataGlobals.BestChannelResults.
    /// </summary>
    public class BestChannelResults
    {
        /// <summary>
        /// The mean of the channel's signal strength in dBm over the Scans scans since the
        /// best-channel run began.
        /// </summary>
        public double MeanDbm;
        public int Scans;
    }

    /// <summary>
    /// The scanner's live scan results (DataGlobals.EagleScanResults and its copies).
    /// </summary>
    public class ScanResults
    {
    }

    /// <summary>
    /// Per-stream throughput statistics in KBps: the latest sample of each stream and its lowest,
    /// highest and average value over every sample added.
    /// </summary>
    public class DataStreamResults
    {
        protected float[] m_afCurrent, m_afLowest, m_afHighest, m_afSum;
        protected int m_iTotalSamples = 0;

        public DataStreamResults(int iNumberOfDataStreams)
        {
            m_afCurrent = new float[iNumberOfDataStreams];
            m_afLowest = new float[iNumberOfDataStreams];
            m_afHighest = new float[iNumberOfDataStreams];
            m_afSum = new float[iNumberOfDataStreams];
        }

        public int NumberOfDataStreams { get { return (m_afCurrent.Length); } }
        public int TotalSamples { get { return (m_iTotalSamples); } }

        /// <summary>
        /// Adds one sample per stream; afValues holds NumberOfDataStreams values.
        /// </summary>
        public virtual void AddSample(float[] afValues)
        {
            for (int i = 0; i < m_afCurrent.Length; i++)
            {
                m_afCurrent[i] = afValues[i];
                m_afLowest[i] = (m_iTotalSamples == 0) ? afValues[i] : Math.Min(m_afLowest[i], afValues[i]);
                m_afHighest[i] = (m_iTotalSamples == 0) ? afValues[i] : Math.Max(m_afHighest[i], afValues[i]);
                m_afSum[i] += afValues[i];
            }
            m_iTotalSamples++;
        }

        public float Current(int i) { return (m_afCurrent[i]); }
        public float Lowest(int i) { return (m_afLowest[i]); }
        public float Highest(int i) { return (m_afHighest[i]); }
        public virtual float Average(int i) { return ((m_iTotalSamples == 0) ? 0 : m_afSum[i] / m_iTotalSamples); }
    }

    /// <summary>
    /// DataStreamResults written by the traffic threads while the charts read it: samples are
    /// added, and the average (a sum and a count) is read, under a lock.
    /// </summary>
    public class DataStreamResults_ThreadSafe : DataStreamResults
    {
        public DataStreamResults_ThreadSafe(int iNumberOfDataStreams) : base(iNumberOfDataStreams) { }

        public override void AddSample(float[] afValues)
        {
            lock (m_afSum)
            {
                base.AddSample(afValues);
            }
        }

        public override float Average(int i)
        {
            lock (m_afSum)
            {
                return base.Average(i);
            }
        }
    }

    /// <summary>
    /// Ping statistics of the gauge's adapters (one connection per DataGlobals.MAX_WIFIGAUGE_DEVICES):
    /// throughput in bytes/s, connection status (0 = down) and dropped-connection counts.
    /// </summary>
    public class PingResults : DataStreamResults
    {
        private int[] m_aiConnectionStatuses, m_aiConnectionDrops;

        public PingResults() : base(DataGlobals.MAX_WIFIGAUGE_DEVICES)
        {
            m_aiConnectionStatuses = new int[DataGlobals.MAX_WIFIGAUGE_DEVICES];
            m_aiConnectionDrops = new int[DataGlobals.MAX_WIFIGAUGE_DEVICES];
        }

        public int NumberOfConnections { get { return (NumberOfDataStreams); } }

        public void AddSample(float[] afBytesPerSec, int[] aiConnectionStatuses, int[] aiConnectionDrops)
        {
            AddSample(afBytesPerSec);
            aiConnectionStatuses.CopyTo(m_aiConnectionStatuses, 0);
            aiConnectionDrops.CopyTo(m_aiConnectionDrops, 0);
        }

        public float Lowest_Raw(int i) { return (Lowest(i)); }
        public float Highest_Raw(int i) { return (Highest(i)); }
        public float Average_Raw(int i) { return (Average(i)); }

        /// <summary>
        /// The latest throughput as a percentage of DataGlobals.OptimalPingRateBytesPerSec, at most 100.
        /// </summary>
        public float Current_Percent(int i)
        {
            return (Math.Min(100f, Current(i) * 100f / DataGlobals.OptimalPingRateBytesPerSec));
        }

        public int Current_ConnectionStatuses(int i) { return (m_aiConnectionStatuses[i]); }
        public int Current_ConnectionDrops(int i) { return (m_aiConnectionDrops[i]); }
    }

    /// <summary>
    /// Bandwidth utilisation of each of DataGlobals.MAX_BRIZO_BUCKETS buckets (channels).
    /// </summary>
    public class BrizoBucketResults
    {
        private int[] m_aiCurrent = new int[DataGlobals.MAX_BRIZO_BUCKETS];

        public void Update(int[] aiValues, int iNElems)
        {
            Array.Copy(aiValues, m_aiCurrent, Math.Min(iNElems, m_aiCurrent.Length));
        }

        public int Current(int i) { return (m_aiCurrent[i]); }
    }

    /// <summary>
    /// The spectrum analyser's bucket values in dBm, averaged over the last iSweepsAveraged
    /// sweeps (1 for the full span, 3 for the ROI).
    /// </summary>
    public class SignalHoundBucketResults
    {
        private int m_iSweepsAveraged;
        private Queue<int[]> m_qSweeps = new Queue<int[]>();

        public SignalHoundBucketResults(int iSweepsAveraged)
        {
            m_iSweepsAveraged = iSweepsAveraged;
            BucketValues_dBm = new int[0];
        }

        public int[] BucketValues_dBm { get; private set; }
        public int TotalSamples { get; private set; }

        public void AddSweep(int[] aiValues_dBm, int iNBuckets)
        {
            int[] aiSweep = new int[iNBuckets];
            Array.Copy(aiValues_dBm, aiSweep, iNBuckets);
            m_qSweeps.Enqueue(aiSweep);
            while (m_qSweeps.Count > m_iSweepsAveraged)
            {
                m_qSweeps.Dequeue();
            }
            int[] aiAverage = new int[iNBuckets];
            for (int i = 0; i < iNBuckets; i++)
            {
                int iSum = 0, iCount = 0;
                foreach (int[] ai in m_qSweeps)
                {
                    if (i < ai.Length) { iSum += ai[i]; iCount++; }
                }
                aiAverage[i] = iSum / iCount;
            }
            BucketValues_dBm = aiAverage;
            TotalSamples++;
        }
    }
}
