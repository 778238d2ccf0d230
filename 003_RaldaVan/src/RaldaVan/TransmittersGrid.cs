/*
 * Fills GlacialList grids with frequency rows: the IMD-compatible frequency list, a regular
 * frequency set, or the four classed smart frequency sets. Each smart or regular row shows its
 * first channel band and how many frequencies fall in that band. Each public Update method skips a
 * disposed grid and, when called off the grid's thread, reposts itself with BeginInvoke and
 * returns. The queued run calls the private Fill method and then refreshes. Band counts are
 * computed once per fill from CalvaTro.DataGlobals and handed to AppendAdditionalChannelBands,
 * which adds a row for each further band under the frequency's row. Exceptions are logged in red
 * to the log form, not rethrown.
 */
using System;
using System.Collections;

using System.Drawing;

using GridCtrl;

namespace RaldaVan
{
    public class TransmittersGrid
    {
        /// <summary>
        /// Static, so one grid is shared by every caller. It is set only by Init, and
        /// IsCurrentlySelected dereferences it, so Init must run before any selection query.
        /// </summary>
        private static GlacialList m_oGrid = null;

        /// <summary>
        /// The ref parameter is only read. The grid is stored for IsCurrentlySelected, given an
        /// alternate row colour, emptied and repainted. The Fill methods do not use the stored
        /// grid; they work on whatever grid they are passed.
        /// </summary>
        public static void Init (ref GlacialList gridTransmitters)
        {
            m_oGrid = gridTransmitters;

            m_oGrid.AlternateBackground = System.Drawing.SystemColors.InactiveCaptionText;

            m_oGrid.Items.Clear ();
            
            m_oGrid.Refresh ();
        }

       /// <summary>
       /// Returns true only when iIndex is below the row count of the grid stored by Init and that
       /// row is selected. An index at or past the end yields false rather than throwing.
       /// </summary>
       public static bool IsCurrentlySelected (int iIndex)
        {
            int iCount = m_oGrid.Items.Count;

            if (iIndex < iCount)
            {
                GLItem gitem = (GLItem) m_oGrid.Items[iIndex];
                if (gitem.Selected == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same signature as UpdateGridIntermods, so that method can pass itself to BeginInvoke
        /// with the grid as its only argument.
        /// </summary>
        public delegate void Delegate_UpdateGridIntermods (GlacialList gl);

        /// <summary>
        /// Adds one row with a single column holding strText. There is no InvokeRequired check, so
        /// gl is touched on the calling thread. Any exception from the grid is logged, and the row
        /// is then not added.
        /// </summary>
        public static void AppendLine (GlacialList gl, 
            String strText)
        {
            GLItem oGLItem = new GLItem ();

            oGLItem.SubItems.Clear ();

            GLSubItem oGLSubItem = new GLSubItem ();

            try
            {
                oGLSubItem.Text = strText;

                oGLItem.SubItems.Add (oGLSubItem);

                gl.Items.Add (oGLItem);
            }
            catch (Exception exc)
            {
                // The exception is swallowed after logging, so callers never see a failure from
                // this method.
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }

        /// <summary>
        /// Counts how many frequencies in RegularFreqSet carry each of the six channel bands. A
        /// frequency listed under several bands counts once in each of them. Example: band lists
        /// {0}, {0,2} and {} give [2,0,1,0,0,0].
        /// </summary>
        public static int[] ComputeChannelBandCountsForRegularFreqSet ()
        {
            // Fixed at six. Band indices outside 0 to 5 are skipped below rather than enlarging
            // the array.
            int iBandCount = 6; // one for each channel band

            int[] aiCounts_ChannelBands = new int[iBandCount];

            // new int[] already starts at zero; this loop only makes that starting state explicit.
            for (int i = 0; i < iBandCount; i++)
            {
                aiCounts_ChannelBands[i] = 0; //init
            }

            // With no channel bands defined, counting is skipped and all six counts stay zero,
            // even if frequencies carry band indices.
            if (CalvaTro.DataGlobals.CountChannelBands > 0)
            {
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.RegularFreqSet)
                {
                    {
                        // An empty band list adds nothing; a frequency with no bands is simply not
                        // counted.
                        if (oSmartFreq.m_arrWhichChannelBands.Count >= 1)
                        {
                            foreach (int iChannelBand in oSmartFreq.m_arrWhichChannelBands)
                            {
                                // Out-of-range indices are ignored, so a bad band number cannot
                                // throw IndexOutOfRangeException here.
                                if ((iChannelBand >= 0) && (iChannelBand < iBandCount))
                                    aiCounts_ChannelBands[iChannelBand]++;
                            }
                        }
                    }
                }
            }

            return aiCounts_ChannelBands;
        }

        /// <summary>
        /// Does the same counting as the regular version, but adds all four smart classes A to D
        /// into one array, so each band's count is a total across classes. Example: band 1
        /// appearing once in ClassA and twice in ClassC gives 3 at index 1.
        /// </summary>
        public static int[] ComputeChannelBandCountsForSmartFreqSet ()
        {
            int iBandCount = 6; // one for each channel band

            int[] aiCounts_ChannelBands = new int[iBandCount];

            for (int i = 0; i < iBandCount; i++)
            {
                aiCounts_ChannelBands[i] = 0; //init
            }

            if (CalvaTro.DataGlobals.CountChannelBands > 0)
            {
                // ClassA is counted first. The other classes add to the same array without
                // resetting it.
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassA)
                {
                    {
                        if (oSmartFreq.m_arrWhichChannelBands.Count >= 1)
                        {
                            foreach (int iChannelBand in oSmartFreq.m_arrWhichChannelBands)
                            {
                                if ((iChannelBand >= 0) && (iChannelBand < iBandCount))
                                    aiCounts_ChannelBands[iChannelBand]++;
                            }
                        }
                    }
                }

                // ClassB adds onto the ClassA totals.
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassB)
                {
                    {
                        if (oSmartFreq.m_arrWhichChannelBands.Count >= 1)
                        {
                            foreach (int iChannelBand in oSmartFreq.m_arrWhichChannelBands)
                            {
                                if ((iChannelBand >= 0) && (iChannelBand < iBandCount))
                                    aiCounts_ChannelBands[iChannelBand]++;
                            }
                        }
                    }
                }

                // ClassC adds onto the running totals.
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassC)
                {
                    {
                        if (oSmartFreq.m_arrWhichChannelBands.Count >= 1)
                        {
                            foreach (int iChannelBand in oSmartFreq.m_arrWhichChannelBands)
                            {
                                if ((iChannelBand >= 0) && (iChannelBand < iBandCount))
                                    aiCounts_ChannelBands[iChannelBand]++;
                            }
                        }
                    }
                }

                // ClassD completes the cross-class totals that the smart-mode grids show as
                // "[count]".
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassD)
                {
                    {
                        if (oSmartFreq.m_arrWhichChannelBands.Count >= 1)
                        {
                            foreach (int iChannelBand in oSmartFreq.m_arrWhichChannelBands)
                            {
                                if ((iChannelBand >= 0) && (iChannelBand < iBandCount))
                                    aiCounts_ChannelBands[iChannelBand]++;
                            }
                        }
                    }
                }
            }

            // The array always has six entries, and callers index it directly by band number 0 to
            // 5.
            return aiCounts_ChannelBands;
        }

        /// <summary>
        /// Rebuilds gl from the growing list of IMD-compatible frequencies. Each value becomes one
        /// single-column row, numbered from 1 and shown in MHz.
        /// </summary>
        private static void FillGridIntermods (GlacialList gl)
        {
            // The loop bound comes from Count(), not from the length of the array fetched next, so
            // the two calls must agree.
            int iCountIntermodsAvailable =
                CalvaTro.DataGlobals.GrowingListOfIMDCompatibleFrequencies.Count ();

            long[] dIntermodsAvailable =
                CalvaTro.DataGlobals.GrowingListOfIMDCompatibleFrequencies.GetArray (true);

            int iCount = iCountIntermodsAvailable;

            // Clearing happens before the try. A failure part way through therefore leaves the
            // rows added so far in the grid.
            gl.Items.Clear ();

            try
            {
                // Row numbers start at 1 and follow the order of the returned array.
                for (int iIndex = 0; iIndex < iCount; iIndex++)
                {
                    GLItem gitem = new GLItem ();

                    gitem.SubItems.Clear ();

                    // Only column 0 is built. The switch keeps the same shape as the multi-column
                    // fills.
                    for (int iColumn = 0; iColumn < 1; iColumn++)
                    {
                        GLSubItem oGLSubItem = new GLSubItem ();

                        switch (iColumn)
                        {
                            case 0:
                                {
                                    // Example: 146520000 becomes 146.52 after the division and
                                    // prints as "[1] 146.52 MHz". The #.### format rounds to three
                                    // decimals, drops trailing zeros and omits a leading zero, so
                                    // 500000 shows as ".5 MHz".
                                    double dHz = dIntermodsAvailable[iIndex];

                                    dHz /= 1000000.0;

                                    string oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iIndex + 1, dHz);

                                    oGLSubItem.Text = oText;
                                }
                                break;
                        } // switch

                        // Each subitem becomes one column, in the order added.
                        gitem.SubItems.Add (oGLSubItem);
                    }

                    gl.Items.Add (gitem);
                } // for
            }
            catch (Exception exc)
            {
                // Logged and swallowed, so UpdateGridIntermods still refreshes and shows any
                // partial list.
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }
 
        /// <summary>
        /// Can be called from any thread. A disposed grid is skipped silently. Off the UI thread,
        /// the call is queued with BeginInvoke and returns at once, so the grid is filled later,
        /// not before this call returns.
        /// </summary>
        public static void UpdateGridIntermods (GlacialList gl)
        {
            if (gl.IsDisposed)
                return;

            try
            {
                // The queued call arrives on the grid's thread, where InvokeRequired is false, and
                // falls through to the fill.
                if (gl.InvokeRequired)
                {
                    gl.BeginInvoke (
                    new Delegate_UpdateGridIntermods (
                    UpdateGridIntermods), new object[] { gl });

                    // Returning keeps the fill from also running on the calling thread.
                    return;
                }

                try
                {
                    FillGridIntermods (gl);
                    // Refresh comes after all rows are added, so the grid repaints once with the
                    // finished list.
                    gl.Refresh ();
                }
                catch (Exception exc)
                {
                    CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
                }
            }
            catch (Exception exc)
            {
                // The outer catch also logs exceptions thrown by BeginInvoke itself, for example
                // when the grid has no window handle yet.
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }

        /// <summary>
        /// Adds one row for each band of oSmartFreq after its first, since the caller already shows
        /// the first band on the frequency's own row. Each added row is blank in columns 0 and 2
        /// and holds "Label [count]" in column 1. Returns the number of rows added. Example: bands
        /// {2,4,9} add one row for band 4 and return 1, because 9 is out of range.
        /// </summary>
        public static int AppendAdditionalChannelBands (CalvaTro.SmartFreq oSmartFreq, int[] aiCounts_ChannelBands, GlacialList gl, Color clrBack)
        {
            int iColCount_Added = 0;

            string strText = "";

            // Needs at least two bands, because element 0 is never shown here.
            if ((CalvaTro.DataGlobals.CountChannelBands > 0) &&
               (oSmartFreq.m_arrWhichChannelBands.Count >= 2))
            {
                // Starts at 1, skipping the band already shown on the main row.
                for (int i = 1; i < oSmartFreq.m_arrWhichChannelBands.Count; i++)
                {
                    int iIndex_ChannelBand = (int) oSmartFreq.m_arrWhichChannelBands[i];

                    // The same 0 to 5 range as the count array. OurChannelBands must hold a label
                    // for every index this lets through.
                    if ((iIndex_ChannelBand >= 0) && (iIndex_ChannelBand < 6))
                    {
                        GLItem gitem = new GLItem ();

                        gitem.SubItems.Clear ();

                        // Color.Transparent means the row keeps the grid's default background. The
                        // smart-set fill passes its class colour so extra rows match their
                        // frequency's row.
                        if (clrBack != Color.Transparent)
                        {
                            gitem.BackColor = clrBack;
                        }

                        GLSubItem oGLSubItem_0 = new GLSubItem ();

                        oGLSubItem_0.Text = "";

                        GLSubItem oGLSubItem_1 = new GLSubItem ();

                        // Counts come from the array passed in, not from a fresh computation, so
                        // extra rows show the same totals as main rows. Example: "Label [3]".
                        strText = String.Format ("{0} [{1}]",
                            CalvaTro.DataGlobals.OurChannelBands[iIndex_ChannelBand].Label,
                            (int) aiCounts_ChannelBands[iIndex_ChannelBand]);

                        oGLSubItem_1.Text = strText;

                        GLSubItem oGLSubItem_2 = new GLSubItem ();

                        oGLSubItem_2.Text = "";

                        // Three subitems keep the extra row aligned with the three-column main
                        // rows, with the label under the band column.
                        gitem.SubItems.Add (oGLSubItem_0);
                        gitem.SubItems.Add (oGLSubItem_1);
                        gitem.SubItems.Add (oGLSubItem_2);

                        gl.Items.Add (gitem);

                        iColCount_Added++;
                    }
                }
            }

            // Zero when no channel bands are defined or the frequency has fewer than two bands.
            return iColCount_Added;
        }

        /// <summary>
        /// Shows aoFreqSet as three-column rows: a numbered frequency in MHz, the first channel
        /// band with its count, and the description. In the three smart calc modes the band counts
        /// come from the smart sets; in any other mode they come from RegularFreqSet. The counts
        /// shown therefore need not be counts over aoFreqSet itself. With bAppend true, existing
        /// rows are kept but numbering still restarts at 1.
        /// </summary>
        private static void FillGridRegularFrequencySet (GlacialList gl, ArrayList aoFreqSet, bool bAppend)
        {
            // Numbers only main rows; extra band rows added afterwards take no number.
            int iExampleNumber = 1;

            // Assigned by the calc-mode switch before any row is built, and shared by every row.
            int[] aiCounts_ChannelBands = null;

            if (!bAppend)
            {
                // Cleared outside the try, so a failure part way through leaves a partial list.
                gl.Items.Clear ();
            }

            try
            {
                // The current calc mode picks which global sets the band totals are counted from.
                switch (CalvaTro.DataGlobals.OurCalcMode)
                {
                    case CalvaTro.CalcMode.GenerateProgrammatically_SmartSet:
                    case CalvaTro.CalcMode.GenerateFromSmartSpectrumTrace:
                    case CalvaTro.CalcMode.GenerateFromSmartImport:
                        {
                            // Smart modes total each band across classes A to D.
                            aiCounts_ChannelBands = ComputeChannelBandCountsForSmartFreqSet ();
                        }
                        break;

                    default:
                        {
                            // Every other calc mode totals RegularFreqSet.
                            aiCounts_ChannelBands = ComputeChannelBandCountsForRegularFreqSet ();
                        }
                        break;
                }

                // foreach casts each ArrayList element to SmartFreq. Any other element type throws
                // InvalidCastException, which the catch below logs, leaving the rows added before
                // it.
                foreach (CalvaTro.SmartFreq oSmartFreq in aoFreqSet)
                {
                    GLItem gitem = new GLItem ();

                    gitem.SubItems.Clear ();

                    gitem.ForeColor = Color.Black;

                    // Red text marks a frequency that is both reserved and flagged conflicted. A
                    // reserved frequency alone stays black.
                    if ((oSmartFreq.m_bIsReservedFrequency == true) &&
                        (oSmartFreq.m_bIsReservedConflicted == true))
                    {
                        gitem.ForeColor = Color.Red;
                    }

                    // Columns in order: frequency, first channel band, description.
                    for (int iColumn = 0; iColumn < 3; iColumn++)
                    {
                        GLSubItem oGLSubItem = new GLSubItem ();

                        switch (iColumn)
                        {
                            case 0:
                                {
                                    double dHz = oSmartFreq.m_i64FreqHz;

                                    // Example: 155340000 Hz becomes 155.34 and prints as "[n]
                                    // 155.34 MHz".
                                    dHz /= 1000000.0;

                                    string oText = "";

                                    // Both branches build the same text, so reserved frequencies
                                    // look no different in this column.
                                    if (oSmartFreq.m_bIsReservedFrequency == true)
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }
                                    else
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }

                                    oGLSubItem.Text = oText;
                                }
                                break;

                            case 1:
                                {
                                    // This default stays when the frequency has no bands or its
                                    // first band is outside 0 to 5.
                                    string oText = String.Format ("    - {0} -", 
                                        "N/A");

                                    oGLSubItem.Text = oText;

                                    if (oSmartFreq.m_arrWhichChannelBands.Count > 0)
                                    {
                                        // Only the first band goes on the main row; later bands
                                        // come from AppendAdditionalChannelBands.
                                        int iIndex_ChannelBand = (int) oSmartFreq.m_arrWhichChannelBands[0];

                                        if ((iIndex_ChannelBand >= 0) && (iIndex_ChannelBand < 6))
                                        {
                                            oText = String.Format ("{0} [{1}]",
                                                CalvaTro.DataGlobals.OurChannelBands[iIndex_ChannelBand].Label,
                                                (int) aiCounts_ChannelBands[iIndex_ChannelBand]);

                                            oGLSubItem.Text = oText;
                                        }
                                    }                                     
                                }
                                break;

                            case 2:
                                {
                                    // String.Format prints a null description as an empty string.
                                    string oText = String.Format ("{0}", oSmartFreq.m_strDescription);

                                    oGLSubItem.Text = oText;
                                }
                                break;
                        } // switch

                        gitem.SubItems.Add (oGLSubItem);
                    }

                    gl.Items.Add (gitem);

                    // Extra band rows go directly under their frequency's row. The returned count
                    // is not used.
                    int iColCount_Added =
                        AppendAdditionalChannelBands (oSmartFreq, aiCounts_ChannelBands, gl, Color.Transparent);
                }
            }
            catch (Exception exc)
            {
                // Logged and swallowed, so UpdateGridRegularFrequencySet still refreshes and shows
                // the rows added before the failure.
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }

        /// <summary>
        /// Matches UpdateGridRegularFrequencySet so BeginInvoke can repost it with all three
        /// arguments.
        /// </summary>
        public delegate void Delegate_UpdateGridRegularFrequencySet (GlacialList gl, ArrayList aoFreqSet, bool bAppend);

        /// <summary>
        /// Works like UpdateGridIntermods, except that the disposal and thread checks sit outside
        /// the try, so an exception from BeginInvoke reaches the caller. The queued call holds the
        /// same ArrayList reference, so it shows the list's contents at the time the call runs.
        /// </summary>
        public static void UpdateGridRegularFrequencySet (GlacialList gl, ArrayList aoFreqSet, bool bAppend)
        {
            if (gl.IsDisposed)
                return;

            if (gl.InvokeRequired)
            {
                gl.BeginInvoke (
                    new Delegate_UpdateGridRegularFrequencySet (
                    UpdateGridRegularFrequencySet), new object[] { gl, aoFreqSet, bAppend });

                return;
            }

            try
            {
                FillGridRegularFrequencySet (gl, aoFreqSet, bAppend);
                // Repaints once after the fill; with bAppend the new rows appear below the kept
                // ones.
                gl.Refresh ();
            }
            catch (Exception exc)
            {
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }

        /// <summary>
        /// Shows all four smart sets in the order A, B, C, D, using the same three columns as the
        /// regular fill. Each class gets its own row background from
        /// IWIntermodTrace.GetStrictnessColor: Strictest for A, Strict for B, Moderate for C and
        /// Lenient for D. The class's extra band rows get the same background.
        /// </summary>
        private static void FillGridSmartFrequencySet (GlacialList gl, bool bAppend)
        {
            // Shared by all four class loops, so numbering carries on across classes. Example:
            // with two ClassA rows, the first ClassB row is "[3]".
            int iExampleNumber = 1;

            int[] aiCounts_ChannelBands = null;

            // Without bAppend the grid is emptied first; this happens outside the try.
            if (!bAppend)
            {
                gl.Items.Clear ();
            }

            try
            {
                // Totals span all four classes, so a band's count on a ClassB row includes ClassA,
                // ClassC and ClassD frequencies.
                aiCounts_ChannelBands = ComputeChannelBandCountsForSmartFreqSet ();

                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassA)
                {
                    GLItem gitem = new GLItem ();

                    gitem.SubItems.Clear ();

                                            // ClassA rows get the Strictest colour.
                                            gitem.BackColor = IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Strictest);

                    gitem.ForeColor = Color.Black;

                    // The reserved-and-conflicted test overrides the black text with red.
                    if ((oSmartFreq.m_bIsReservedFrequency == true) &&
                        (oSmartFreq.m_bIsReservedConflicted == true))
                    {
                        gitem.ForeColor = Color.Red;
                    }

                    for (int iColumn = 0; iColumn < 3; iColumn++)
                    {
                        GLSubItem oGLSubItem = new GLSubItem ();

                        switch (iColumn)
                        {
                            case 0:
                                {
                                    double dHz = oSmartFreq.m_i64FreqHz;

                                    dHz /= 1000000.0;

                                    string oText = "";

                                    if (oSmartFreq.m_bIsReservedFrequency == true)
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }
                                    else
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }

                                    oGLSubItem.Text = oText;
                                }
                                break;

                            case 1:
                                {
                                    string oText = String.Format ("    - {0} -", 
                                        "N/A");

                                    oGLSubItem.Text = oText;

                                    if (oSmartFreq.m_arrWhichChannelBands.Count > 0)
                                    {
                                        int iIndex_ChannelBand = (int) oSmartFreq.m_arrWhichChannelBands[0];

                                        if ((iIndex_ChannelBand >= 0) && (iIndex_ChannelBand < 6))
                                        {
                                            oText = String.Format ("{0} [{1}]",
                                                CalvaTro.DataGlobals.OurChannelBands[iIndex_ChannelBand].Label,
                                                (int) aiCounts_ChannelBands[iIndex_ChannelBand]);

                                            oGLSubItem.Text = oText;
                                        }
                                    }                                    
                                }
                                break;

                            case 2:
                                {
                                    string oText = String.Format ("{0}", oSmartFreq.m_strDescription);

                                    oGLSubItem.Text = oText;
                                }
                                break;
                        } // switch

                        gitem.SubItems.Add (oGLSubItem);
                    }

                    gl.Items.Add (gitem);

                    // The same colour is passed on, so extra band rows match their ClassA
                    // frequency's row.
                    int iColCount_Added =
                        AppendAdditionalChannelBands (oSmartFreq, aiCounts_ChannelBands, gl, IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Strictest));
                }

                // Same row building as ClassA, with only the colour changed; iExampleNumber is not
                // reset.
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassB)
                {
                    GLItem gitem = new GLItem ();

                    gitem.SubItems.Clear ();

                                            // ClassB rows get the Strict colour.
                                            gitem.BackColor = IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Strict);

                    gitem.ForeColor = Color.Black;

                    if ((oSmartFreq.m_bIsReservedFrequency == true) &&
                        (oSmartFreq.m_bIsReservedConflicted == true))
                    {
                        gitem.ForeColor = Color.Red;
                    }

                    for (int iColumn = 0; iColumn < 3; iColumn++)
                    {
                        GLSubItem oGLSubItem = new GLSubItem ();

                        switch (iColumn)
                        {
                            case 0:
                                {
                                    double dHz = oSmartFreq.m_i64FreqHz;

                                    dHz /= 1000000.0;

                                    string oText = "";

                                    if (oSmartFreq.m_bIsReservedFrequency == true)
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }
                                    else
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }

                                    oGLSubItem.Text = oText;
                                }
                                break;

                            case 1:
                                {
                                    string oText = String.Format ("    - {0} -", 
                                        "N/A");

                                    oGLSubItem.Text = oText;

                                    if (oSmartFreq.m_arrWhichChannelBands.Count > 0)
                                    {
                                        int iIndex_ChannelBand = (int) oSmartFreq.m_arrWhichChannelBands[0];

                                        if ((iIndex_ChannelBand >= 0) && (iIndex_ChannelBand < 6))
                                        {
                                            oText = String.Format ("{0} [{1}]",
                                                CalvaTro.DataGlobals.OurChannelBands[iIndex_ChannelBand].Label,
                                                (int) aiCounts_ChannelBands[iIndex_ChannelBand]);

                                            oGLSubItem.Text = oText;
                                        }
                                    }                                    
                                }
                                break;

                            case 2:
                                {
                                    string oText = String.Format ("{0}", oSmartFreq.m_strDescription);

                                    oGLSubItem.Text = oText;
                                }
                                break;
                        } // switch

                        gitem.SubItems.Add (oGLSubItem);
                    }

                    gl.Items.Add (gitem);

                    int iColCount_Added =
                        AppendAdditionalChannelBands (oSmartFreq, aiCounts_ChannelBands, gl, IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Strict));
                }

                // Same row building again; numbering continues after ClassB.
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassC)
                {
                    GLItem gitem = new GLItem ();

                    gitem.SubItems.Clear ();

                                            // ClassC rows get the Moderate colour.
                                            gitem.BackColor = IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Moderate);

                    gitem.ForeColor = Color.Black;

                    if ((oSmartFreq.m_bIsReservedFrequency == true) &&
                        (oSmartFreq.m_bIsReservedConflicted == true))
                    {
                        gitem.ForeColor = Color.Red;
                    }

                    for (int iColumn = 0; iColumn < 3; iColumn++)
                    {
                        GLSubItem oGLSubItem = new GLSubItem ();

                        switch (iColumn)
                        {
                            case 0:
                                {
                                    double dHz = oSmartFreq.m_i64FreqHz;

                                    dHz /= 1000000.0;

                                    string oText = "";

                                    if (oSmartFreq.m_bIsReservedFrequency == true)
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }
                                    else
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }

                                    oGLSubItem.Text = oText;
                                }
                                break;

                            case 1:
                                {
                                    string oText = String.Format ("    - {0} -", 
                                        "N/A");

                                    oGLSubItem.Text = oText;

                                    if (oSmartFreq.m_arrWhichChannelBands.Count > 0)
                                    {
                                        int iIndex_ChannelBand = (int) oSmartFreq.m_arrWhichChannelBands[0];

                                        if ((iIndex_ChannelBand >= 0) && (iIndex_ChannelBand < 6))
                                        {
                                            oText = String.Format ("{0} [{1}]",
                                                CalvaTro.DataGlobals.OurChannelBands[iIndex_ChannelBand].Label,
                                                (int) aiCounts_ChannelBands[iIndex_ChannelBand]);

                                            oGLSubItem.Text = oText;
                                        }
                                    }
                                }
                                break;

                            case 2:
                                {
                                    string oText = String.Format ("{0}", oSmartFreq.m_strDescription);

                                    oGLSubItem.Text = oText;
                                }
                                break;
                        } // switch

                        gitem.SubItems.Add (oGLSubItem);
                    }

                    gl.Items.Add (gitem);

                    int iColCount_Added =
                        AppendAdditionalChannelBands (oSmartFreq, aiCounts_ChannelBands, gl, IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Moderate));
                }

                // The last class; numbering continues after ClassC.
                foreach (CalvaTro.SmartFreq oSmartFreq in CalvaTro.DataGlobals.SmartFreqSet_ClassD)
                {
                    GLItem gitem = new GLItem ();

                    gitem.SubItems.Clear ();

                                            // ClassD rows get the Lenient colour.
                                            gitem.BackColor = IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Lenient);

                    gitem.ForeColor = Color.Black;

                    if ((oSmartFreq.m_bIsReservedFrequency == true) &&
                        (oSmartFreq.m_bIsReservedConflicted == true))
                    {
                        gitem.ForeColor = Color.Red;
                    }

                    for (int iColumn = 0; iColumn < 3; iColumn++)
                    {
                        GLSubItem oGLSubItem = new GLSubItem ();

                        switch (iColumn)
                        {
                            case 0:
                                {
                                    double dHz = oSmartFreq.m_i64FreqHz;

                                    dHz /= 1000000.0;

                                    string oText = "";

                                    if (oSmartFreq.m_bIsReservedFrequency == true)
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }
                                    else
                                    {
                                        oText = String.Format (
                                        "[{0}] {1:#.###} MHz", iExampleNumber++, dHz);
                                    }

                                    oGLSubItem.Text = oText;
                                }
                                break;

                            case 1:
                                {
                                    string oText = String.Format ("    - {0} -", 
                                        "N/A");

                                    oGLSubItem.Text = oText;

                                    if (oSmartFreq.m_arrWhichChannelBands.Count > 0)
                                    {
                                        int iIndex_ChannelBand = (int) oSmartFreq.m_arrWhichChannelBands[0];

                                        if ((iIndex_ChannelBand >= 0) && (iIndex_ChannelBand < 6))
                                        {
                                            oText = String.Format ("{0} [{1}]",
                                                CalvaTro.DataGlobals.OurChannelBands[iIndex_ChannelBand].Label,
                                                (int) aiCounts_ChannelBands[iIndex_ChannelBand]);

                                            oGLSubItem.Text = oText;
                                        }
                                    }
                                }
                                break;

                            case 2:
                                {
                                    string oText = String.Format ("{0}", oSmartFreq.m_strDescription);

                                    oGLSubItem.Text = oText;
                                }
                                break;
                        } // switch

                        gitem.SubItems.Add (oGLSubItem);
                    }

                    gl.Items.Add (gitem);

                    int iColCount_Added =
                        AppendAdditionalChannelBands (oSmartFreq, aiCounts_ChannelBands, gl, IWIntermodTrace.GetStrictnessColor (CalvaTro.IntermodStrictness.Lenient));
                }
            }
            catch (Exception exc)
            {
                // An exception in any class also stops the remaining classes. Rows already added
                // stay and are then refreshed by the caller.
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }

        /// <summary>
        /// Matches UpdateGridSmartFrequencySet so BeginInvoke can repost it with the grid and
        /// append flag.
        /// </summary>
        public delegate void Delegate_UpdateGridSmartFrequencySet (GlacialList gl, bool bAppend);

        /// <summary>
        /// Follows the same disposal and BeginInvoke pattern as the regular set update. Only gl and
        /// bAppend travel with the queued call, so the smart sets are read from
        /// CalvaTro.DataGlobals when the fill runs on the UI thread, not when this call is made.
        /// </summary>
        public static void UpdateGridSmartFrequencySet (GlacialList gl, bool bAppend)
        {
            if (gl.IsDisposed)
                return;

            if (gl.InvokeRequired)
            {
                gl.BeginInvoke (
                    new Delegate_UpdateGridSmartFrequencySet (
                    UpdateGridSmartFrequencySet), new object[] { gl, bAppend });

                return;
            }

            try
            {
                FillGridSmartFrequencySet (gl, bAppend);
                gl.Refresh ();
            }
            catch (Exception exc)
            {
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }
    }
}
