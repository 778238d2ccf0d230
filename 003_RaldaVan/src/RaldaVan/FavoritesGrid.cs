/*
 * Shows the favourite frequencies in a grid and refreshes a signal-strength column for each row.
 * UpdateGridFrequencies rebuilds the rows from the global favourites table, keeping only
 * favourites whose frequency lies in the perceived range. It records in m_aiRowFavorites which
 * favourite index each row shows, and the lookups and the strength fill use that list to map rows
 * to favourite indexes. Init must run first, because every other method dereferences the stored
 * grid. UpdateGridSignalStrengths moves itself onto the grid's UI thread before it writes column
 * 2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GridCtrl;
using CalvaTro;
using System.Drawing;

namespace RaldaVan
{
    public class FavoritesGrid
    {
        /// <summary>
        /// Matches the signature of UpdateGridSignalStrengths, so BeginInvoke can queue that method
        /// again on the UI thread.
        /// </summary>
        public delegate void Delegate_UpdateGridSignalStrengths(int[] aiRawSignalStrengths);

        /// <summary>
        /// Shared by all static methods and null until Init stores the control.
        /// </summary>
        private static GlacialList m_oGrid;

        // Favourite shown in each grid row.
        private static List<int> m_aiRowFavorites = new List<int>();

        //
        // public methods
        //

        public static void Init(ref GlacialList gridFavoriteFrequencies)
        {
            m_oGrid = gridFavoriteFrequencies;

            #region alternate backcolor

            m_oGrid.AlternateBackground = SystemColors.InactiveCaptionText;
            #endregion alternate backcolor

            // Only the items are cleared here, not m_aiRowFavorites; the lookup methods therefore
            // bounds-check the row against the item count.
            m_oGrid.Items.Clear();
            m_oGrid.Refresh();

        }

        /// <summary>
        /// Returns false for a favourite that has no row in the grid instead of throwing.
        /// </summary>
        public static bool IsCurrentlySelected(int iFavoriteID)
        {
            bool bSelected = false;
            int iNItems = m_oGrid.Items.Count;
            // IndexOf gives the first row showing this favourite, or -1 if no row does. The upper
            // bound guards against a mapping list that is longer than the grid, for example after
            // Init has cleared only the items.
            int iRow = m_aiRowFavorites.IndexOf(iFavoriteID);
            if (iRow >= 0 && iRow < iNItems)
            {
                GLItem item = m_oGrid.Items[iRow];
                if (item.Selected)
                {
                   bSelected = true;
                }
            }
            return (bSelected);
        }

        /// <summary>
        /// Uses the same row lookup as IsCurrentlySelected but reads the check box on the
        /// description subitem, which UpdateGridFrequencies sets to true for each new row.
        /// </summary>
        public static bool IsCurrentlyChecked(int iFavoriteID)
        {
            bool bSelected = false;
            int iNItems = m_oGrid.Items.Count;
            int iRow = m_aiRowFavorites.IndexOf(iFavoriteID);
            if (iRow >= 0 && iRow < iNItems)
            {
                GLItem item = m_oGrid.Items[iRow];
                if (item.SubItems[0].Checked)
                {
                    bSelected = true;
                }
            }
            return (bSelected);
        }

        //
        // private 
        //
        
        
        private static void FillSignalStrengths(int[] aiRawSignalStrengths)
        {
        
            try
            {
                int iNItems = m_oGrid.Items.Count;
                for (int i = 0; i < iNItems; i++)
                {
                    GLItem item = m_oGrid.Items[i];
                    // Strengths are indexed by favourite, not by row. If only favourites 0 and 3
                    // are in range, row 1 reads aiRawSignalStrengths[3]. A shorter array throws,
                    // the exception is logged, and rows already written keep their new values.
                    item.SubItems[2].Text = (aiRawSignalStrengths[m_aiRowFavorites[i]]).ToString();
                }
            }
            catch (Exception ex)
            {
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
            }
        }

        //
        // cross-thread method
        //
        public static void UpdateGridFrequencies()
        {
            try
            {
                // Items and mapping are cleared together so that row i keeps matching
                // m_aiRowFavorites[i].
                m_oGrid.Items.Clear();
                m_aiRowFavorites.Clear();
                CalvaTro.Charts.Favorite[] aFavorites = CalvaTro.DataGlobals.Favorites;
                for (int i = 0; i < CalvaTro.DataGlobals.MAX_FAVORITE_FREQUENCES; i++)
                {
                    long lFrequency = (long)aFavorites[i].Frequency;
                    // The range is half-open: a favourite exactly at PerceivedMaxFreq is left out,
                    // and one at PerceivedMinFreq is kept.
                    if ((lFrequency >= CalvaTro.DataGlobals.PerceivedMinFreq) && (lFrequency < CalvaTro.DataGlobals.PerceivedMaxFreq))
                    {
                        GLItem item = new GLItem();
                        item.SubItems.Clear();
                        // Each row gets three subitems in a fixed order, and FillSignalStrengths
                        // and IsCurrentlyChecked rely on these positions.
                        for (int j = 0; j < 3; j++)
                        {
                            GLSubItem sitem = new GLSubItem();
                            switch (j)
                            {
                                // 0: Descr
                                case 0:
                                    sitem.Checked = true;
                                    sitem.Text = aFavorites[i].FriendlyName;
                                    break;

                                // 1: Frequencies
                                case 1:
                                    // Pads to ten digits, so 145500000 shows as "0145500000 Hz".
                                    string strVar = string.Format("{0:0000000000} Hz", (long)aFavorites[i].Frequency);
                                    sitem.Text = strVar;
                                    break;
                                
                                // 2: Signal Stengths
                                case 2:
                                    // Placeholder until the next signal-strength update.
                                    sitem.Text = '0'.ToString();
                                    break;
                            }
                            item.SubItems.Add(sitem);
                        }
                        m_aiRowFavorites.Add(i);
                        m_oGrid.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
            }
            // Runs even after a caught exception, so a partly rebuilt list is still shown.
            m_oGrid.Refresh();
        }


        public static void UpdateGridSignalStrengths(int[] aiRawSignalStrengths)
        {
            if (m_oGrid.IsDisposed)
            {
                return;
            }
            #region do thread safe
            if (m_oGrid.InvokeRequired)
            {
                // Queues the same call, with the same array reference, on the grid's thread and
                // returns at once. The queued call then sees InvokeRequired as false and fills the
                // column.
                m_oGrid.BeginInvoke(new FavoritesGrid.Delegate_UpdateGridSignalStrengths(UpdateGridSignalStrengths), new object[] { aiRawSignalStrengths });
                return;

            }
            
            #endregion do thread safe
            try
            {
                FillSignalStrengths(aiRawSignalStrengths);
                m_oGrid.Refresh();
            }
            catch (Exception ex)
            {
                CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
            }
        }


    }
}
