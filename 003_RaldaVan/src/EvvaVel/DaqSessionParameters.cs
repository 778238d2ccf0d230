/*
 * Holds the settings for one acquisition session: the bucket count, the full and
 * region-of-interest frequency ranges as longs, and a favorite-frequency table with the number of
 * slots to use. IpcWREngine.ResetThisSession reads these values and sends them to the engine.
 */
namespace EvvaVel
{
    public class DaqSessionParameters
    {
        private int m_iNBuckets;
        private long m_iStartFrequency;
        private long m_iEndFrequency;
        private long m_iRoiStartFrequency;
        private long m_iRoiEndFrequency;
        private long[] m_aiFavoriteFrequencies;
        private int m_iMaxFavoriteFrequencies;

        public int NBuckets { get { return m_iNBuckets; } set { m_iNBuckets = value; } }
        public long StartFrequency { get { return m_iStartFrequency; } set { m_iStartFrequency = value; } }
        public long EndFrequency { get { return m_iEndFrequency; } set { m_iEndFrequency = value; } }
        public long RoiStartFrequency { get { return m_iRoiStartFrequency; } set { m_iRoiStartFrequency = value; } }
        public long RoiEndFrequency { get { return m_iRoiEndFrequency; } set { m_iRoiEndFrequency = value; } }
        public long[] FavoriteFrequencies { get { return m_aiFavoriteFrequencies; } set { m_aiFavoriteFrequencies = value; } }
        public int MaxFavoriteFrequencies { get { return m_iMaxFavoriteFrequencies; } set { m_iMaxFavoriteFrequencies = value; } }

        public DaqSessionParameters()
        {
            if(m_aiFavoriteFrequencies == null) 
            {
                // A new instance always gets 20 zero slots here, while MaxFavoriteFrequencies
                // starts at 0. It must be set to at most 20 before the table is sent, because the
                // senders index slots 0 to MaxFavoriteFrequencies - 1.
                m_aiFavoriteFrequencies = new long[20];
            }
        }
    }
}
