/*
 * Keeps the last N float arrays in a fixed ring of slots. Add copies each one in, and the arrays
 * are handed back as copies, either in slot order through GetSamples or newest first through
 * GetSamplesInOrder. Add writes at m_iNextPos, advances it and wraps it to 0 at capacity, while
 * m_iCount climbs to capacity and then stays there. Both Get methods fill and return the same
 * m_aoShadow array, so each call overwrites what an earlier call of either method returned. Reset,
 * both constructors and the MaxSamples setter all empty the queue.
 */
using System;

namespace CalvaTro
{
    [Serializable]
    public class CircQ
    {
        /// <summary>
        /// Default capacity used by the parameterless constructor.
        /// </summary>
        public const int MAX_SWEEPS = 1000;

        //Private vars
        private int m_iCount = 0;
        /// <summary>
        /// Slot the next Add writes into; after Add returns it is always in 0..m_iMaxSamples-1.
        /// </summary>
        private int m_iNextPos = 0;
        /// <summary>
        /// Holds private copies of the added arrays, so callers may reuse their buffers after Add.
        /// </summary>
        private object[] m_aoSamples = null;
        /// <summary>
        /// Output buffer shared by both Get methods; Add gives its slot a new array of matching
        /// length, so the Get loops never find a null entry below m_iCount.
        /// </summary>
        private object[] m_aoShadow = null;
        /// <summary>
        /// Holds references into m_aoSamples, not copies, put in newest-first order by
        /// GetSamplesInOrder.
        /// </summary>
        private object[] m_aoSamples_In_Order = null;
        private int m_iMaxSamples = MAX_SWEEPS;

        /// <summary>
        /// Reset, Add and both Get methods index by this value. Setting it makes new arrays of that
        /// size, as the constructor does, and empties the queue.
        /// </summary>
        public int MaxSamples
        {
            get { return this.m_iMaxSamples; }
            set
            {
                this.m_iMaxSamples = value;
                this.m_aoSamples = new object[value];
                this.m_aoShadow = new object[value];
                this.m_aoSamples_In_Order = new object[value];
                Reset();
            }
        }

        public CircQ()
        {
            this.m_iMaxSamples = MAX_SWEEPS;
            this.m_iCount = 0;
            this.m_iNextPos = 0;

            this.m_aoSamples = new object[MAX_SWEEPS];
            this.m_aoShadow = new object[MAX_SWEEPS];
            this.m_aoSamples_In_Order = new object[MAX_SWEEPS];

            Reset();
        }

        /////

        public CircQ(int iMaxElems)
        {
            // iMaxElems must be at least 1: a negative value makes the array allocation throw, and
            // zero leaves Add no slot to write.
            this.m_iMaxSamples = iMaxElems;
            this.m_iCount = 0;
            this.m_iNextPos = 0;

            this.m_aoSamples = new object[m_iMaxSamples];
            this.m_aoShadow = new object[m_iMaxSamples];
            this.m_aoSamples_In_Order = new object[m_iMaxSamples];

            Reset();
        }

        public void Reset()
        {
            int iIndex;

            this.m_iCount = 0;
            this.m_iNextPos = 0;

            for (iIndex = 0; iIndex < this.m_iMaxSamples; iIndex++)
            {
                this.m_aoSamples[iIndex] = null;
                this.m_aoShadow[iIndex] = null;
                this.m_aoSamples_In_Order[iIndex] = null;
            }
        }

        public void SanityCheck()
        {
        }

        public void Add(float[] newobj)
        {
            if (this.m_aoSamples == null || this.m_aoShadow == null)
            {
                return;
            }

            // newobj must be non-null, since its Length is read here.
            this.m_aoSamples[this.m_iNextPos] = new float[newobj.Length];
            this.m_aoShadow[this.m_iNextPos] = new float[newobj.Length];

            if (this.m_aoSamples[this.m_iNextPos] == null)
            {
                return;
            }
            newobj.CopyTo((float[])this.m_aoSamples[this.m_iNextPos], 0);

            SanityCheck();

            // Before the first wrap m_iNextPos equals the number of adds, so it doubles as the
            // count; with capacity 3, the second Add leaves both at 2.
            this.m_iNextPos++;

            if (this.m_iCount < this.m_iMaxSamples)
            {
                this.m_iCount = this.m_iNextPos;
            }

            // Continuing the example, the third Add moves m_iNextPos to 3, which wraps to 0 with
            // m_iCount fixed at 3; the fourth Add then overwrites slot 0, the oldest.
            if (this.m_iNextPos >= this.m_iMaxSamples)
            {
                this.m_iNextPos = 0;
                this.m_iCount = this.m_iMaxSamples;
            }

            SanityCheck();
        }

        /////

        public object[] GetSamples()
        {
            // Copies the first m_iCount slots in storage order, which after a wrap is not arrival
            // order.
            int iIndex, iMaxIndex;
            SanityCheck();

            iMaxIndex = GetCount();

            for (iIndex = 0; iIndex < iMaxIndex; iIndex++)
            {
                // A shadow entry is reallocated only when its length differs from the sample it
                // mirrors.
                if (((float[])this.m_aoShadow[iIndex]).Length != ((float[])this.m_aoSamples[iIndex]).Length)
                {
                    this.m_aoShadow[iIndex] = new float[((float[])this.m_aoSamples[iIndex]).Length];
                }
                ((float[])this.m_aoSamples[iIndex]).CopyTo((float[])this.m_aoShadow[iIndex], 0);
            }

            return this.m_aoShadow;
        }

        public int GetCount()
        {
            SanityCheck();
            return this.m_iCount;
        }

        public object[] GetSamplesInOrder()
        {
            int iIndex, iMaxIndex;
            SanityCheck();

            iMaxIndex = GetCount();
            // m_iNextPos - 1 is the newest slot; with capacity 3 after four adds it is 0, so the
            // walk visits slots 0, 2, 1, which hold the fourth, third and second arrays.
            int iNewest = this.m_iNextPos - 1;

            //Dump most recent at the head of the series, 
            //oldest setting will end up at the end of the series
            for (iIndex = 0; iIndex < iMaxIndex; iIndex++)
            {
                // Wraps the backward walk from slot 0 to the last slot.
                if (iNewest < 0)
                {
                    iNewest = (this.m_iMaxSamples - 1);
                }
                this.m_aoSamples_In_Order[iIndex] = this.m_aoSamples[iNewest];
                iNewest--;
            }

            //Get copy of that series
            for (iIndex = 0; iIndex < iMaxIndex; iIndex++)
            {
                // Same length-matching copy as GetSamples, but into positions ordered newest
                // first.
                if (((float[])this.m_aoShadow[iIndex]).Length != ((float[])this.m_aoSamples_In_Order[iIndex]).Length)
                {
                    this.m_aoShadow[iIndex] = new float[((float[])this.m_aoSamples_In_Order[iIndex]).Length];
                }
                ((float[])this.m_aoSamples_In_Order[iIndex]).CopyTo((float[])this.m_aoShadow[iIndex], 0);
            }

            SanityCheck();
            return m_aoShadow;
        }
    }
}
