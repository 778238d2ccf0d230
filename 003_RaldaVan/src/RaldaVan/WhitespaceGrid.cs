/*
 * Lists whitespace regions in a GlacialList grid as start, end and span, all in MHz.
 * UpdateGridWhiteSpaces may be called from any thread: it skips a disposed grid, reposts itself
 * with BeginInvoke when needed, then clears, refills and refreshes the grid. Init keeps one grid
 * in a static field that IsCurrentlySelected reads, so Init must run before selection queries.
 */
using System;
using System.Collections;

using System.Drawing;

using GridCtrl;

namespace RaldaVan
{
    public class WhitespaceGrid
    {
        private static GlacialList m_oGrid = null;

        public static void Init(ref GlacialList gridWhitespaceSpans)
        {
            m_oGrid = gridWhitespaceSpans;

            m_oGrid.AlternateBackground = System.Drawing.SystemColors.InactiveCaptionText;

            m_oGrid.Items.Clear ();
            
            m_oGrid.Refresh();
        }

        /// <summary>
        /// Returns false for an index at or past the end of the stored grid's rows; true only for a
        /// selected row within range.
        /// </summary>
        public static bool IsCurrentlySelected(int iIndex)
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

        public delegate void Delegate_UpdateGridWhiteSpaces (GlacialList gl, ArrayList arrWhiteSpaceRegions);

        /// <summary>
        /// Rows follow the order of arrWhiteSpaceRegions. The grid is cleared outside the try, so
        /// an exception part way through leaves a partial list.
        /// </summary>
        private static void FillGridWhiteSpaces (GlacialList gl,
            ArrayList arrWhiteSpaceRegions)
        {
            gl.Items.Clear ();

            try
            {
                foreach (CalvaTro.WhiteSpaceRegion ws in arrWhiteSpaceRegions)
                {
                    GLItem gitem = new GLItem ();

                    gitem.SubItems.Clear ();

                    // Decimal division keeps the MHz value exact until #.### rounds it for
                    // display. Example: 470000000 Hz gives 470, which prints as "470 MHz" with no
                    // decimal point.
                    decimal decStartMHz = 
                        Convert.ToDecimal (ws.StartFreqHz) / 1000000;

                    decimal decEndMHz =
                        Convert.ToDecimal (ws.EndFreqHz) / 1000000;

                    // The span comes from the raw Hz difference, not from the two already divided
                    // MHz values.
                    decimal decSpanMHz =
                        Convert.ToDecimal (ws.EndFreqHz - ws.StartFreqHz) / 1000000;

                    // A zero or negative span, such as an end not after its start, is shown as
                    // 0.001 MHz instead. The start and end columns still show their raw values.
                    if (decSpanMHz <= 0)
                    {
                        decSpanMHz = Convert.ToDecimal (0.001);
                    }

                    for (int iColumn = 0; iColumn < 3; iColumn++)
                    {
                        GLSubItem oGLSubItem = new GLSubItem ();

                        switch (iColumn)
                        {
                            case 0:
                               {
                                    string strCol = 
                                        String.Format ("{0:#.###} MHz", decStartMHz);

                                    oGLSubItem.Text = strCol;
                                }
                                break;

                            case 1:
                                {
                                    string strCol =
                                        String.Format ("{0:#.###} MHz", decEndMHz);

                                    oGLSubItem.Text = strCol;
                                }
                                break;

                            case 2:
                                {
                                    string strCol =
                                        String.Format ("{0:#.###} MHz", decSpanMHz);

                                    oGLSubItem.Text = strCol;
                                }
                                break;
                        } // switch

                        gitem.SubItems.Add (oGLSubItem);
                    }

                    gl.Items.Add (gitem);
                } // foreach
            }
            catch (Exception exc)
            {
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }

        /// <summary>
        /// BeginInvoke queues the call and returns at once. The later fill reads the same list
        /// reference, so changes made to the list before it runs will appear.
        /// </summary>
        public static void UpdateGridWhiteSpaces (GlacialList gl, 
            ArrayList arrWhiteSpaceRegions)
        {
            if (gl.IsDisposed)
                return;

            if (gl.InvokeRequired)
            {
                gl.BeginInvoke (
                    new Delegate_UpdateGridWhiteSpaces (
                    UpdateGridWhiteSpaces), new object[] { gl, 
                    arrWhiteSpaceRegions });

                return;
            }

            try
            {
                FillGridWhiteSpaces (gl, arrWhiteSpaceRegions);
                // The grid repaints once, after every region row is in place.
                gl.Refresh ();
            }
            catch (Exception exc)
            {
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent (Color.Red, exc.Message.ToString ());
            }
        }
    }
}
