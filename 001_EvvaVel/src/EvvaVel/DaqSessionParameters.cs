/*
 * Holds the settings for one acquisition session: a bucket count, overall and region-of-interest
 * start and end frequencies, and a favorites array with a separate count of how many entries are
 * used. IpcWREngine.ResetThisSession reads the four frequencies, the array and the count from this
 * object.
 */
using System;

namespace EvvaVel
{
    public class DaqSessionParameters
    {
        // Constructor
        public DaqSessionParameters()
        {
            // The favorites array starts with 20 zero entries, but MaxFavoriteFrequencies stays 0
            // until it is set, so the IpcWREngine loops driven by that count send no favorites by
            // default.
            if (m_aiFavoriteFrequencies == null)
            {
                m_aiFavoriteFrequencies = new long[20];
            }
        }

        private Int32 m_iNBuckets;
        private Int64 m_iStartFrequency;
        private Int64 m_iEndFrequency;
        private Int64 m_iRoiStartFrequency;
        private Int64 m_iRoiEndFrequency;
        private Int64[] m_aiFavoriteFrequencies;
        private Int32 m_iMaxFavoriteFrequencies;

        // Accessors 
        public Int32 NBuckets
        {
            get { return m_iNBuckets; }
            set { m_iNBuckets = value; }
        }
        public Int64 StartFrequency
        {
            get { return m_iStartFrequency; }
            set { m_iStartFrequency = value; }
        }
        public Int64 EndFrequency
        {
            get { return m_iEndFrequency; }
            set { m_iEndFrequency = value; }
        }
        public Int64 RoiStartFrequency
        {
            get { return m_iRoiStartFrequency; }
            set { m_iRoiStartFrequency = value; }
        }
        public Int64 RoiEndFrequency
        {
            get { return m_iRoiEndFrequency; }
            set { m_iRoiEndFrequency = value; }
        }
        public Int64[] FavoriteFrequencies
        {
            get { return m_aiFavoriteFrequencies; }
            set { m_aiFavoriteFrequencies = value; }
        }
        /// <summary>
        /// Used as the loop bound in IpcWREngine.SetFavoriteFrequencies, so it must not exceed
        /// FavoriteFrequencies.Length, or that loop throws IndexOutOfRangeException.
        /// </summary>
        public Int32 MaxFavoriteFrequencies
        {
            get { return m_iMaxFavoriteFrequencies; }
            set { m_iMaxFavoriteFrequencies = value; }
        }
    }
}
