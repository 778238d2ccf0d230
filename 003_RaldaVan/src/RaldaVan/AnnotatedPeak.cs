/*
 * Pairs an integer value with a long frequency and sorts instances by value from largest to
 * smallest.
 */
using System;

namespace RaldaVan
{
    public class AnnotatedPeak : IComparable
    {
        /// <summary>
        /// Returns -1 when this value is larger, so sorting puts larger values first. The cast
        /// throws InvalidCastException for an object that is not an AnnotatedPeak.
        /// </summary>
        int IComparable.CompareTo (object obj)
        {
            AnnotatedPeak oAnnotatedPeak = (AnnotatedPeak)obj;

            if (m_iValue > oAnnotatedPeak.m_iValue)
                return -1;

            if (m_iValue < oAnnotatedPeak.m_iValue)
                return 1;

            return 0;
        }

        private int m_iValue;
        public int Value
        {
            get { return m_iValue; }
            set { m_iValue = value; }
        }

        private long m_i64Frequency;
        public long Frequency
        {
            get { return m_i64Frequency; }
            set { m_i64Frequency = value; }
        }
    }
}
