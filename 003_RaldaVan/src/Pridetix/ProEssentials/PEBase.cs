/*
 * Wraps a chart behind the integer handle m_hPE as a Windows Forms control, passing standard
 * control settings through Api calls keyed by numeric property codes. Each override of Font,
 * Cursor, Text, BackColor, ForeColor and BackgroundImage first sends the value to the chart and
 * then stores it in the base Control, so both sides stay in step. The On...Changed overrides
 * repeat the font and colour pushes when the base values change. Bitmap handles built for
 * background images are stored in fields and freed in Dispose(bool), before the chart handle
 * itself is destroyed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pridetix.ProEssentials;
namespace Pridetix.ProEssentials
{

    /// <summary>
    /// PEBase class is the common base of the chart controls.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PEBase : System.Windows.Forms.Control
    {
        /// <summary>
        /// Guards Dispose(bool) so that handles are freed and the chart is destroyed at most once,
        /// whether the call comes from Dispose() or the finalizer.
        /// </summary>
        private bool disposed = false;

        // Required designer variable
        protected  internal System.ComponentModel.Container components;

        /// <summary>
        /// Handle passed to every Api call. Dispose(bool) resets it to 0 after PEdestroy, and only
        /// calls PEdestroy while it is nonzero.
        /// </summary>
        internal int m_hPE;
        internal bool m_bInitialized;
        internal bool m_bPEWindowCreated;

        internal int m_nPoints;
        internal int m_nSubsets;
        internal bool m_bSubsetByPoint;

        internal int nPEarg1;
        internal int nPEarg2;
        internal string szPEarg1;

        // gets released in Dispose()
        internal int                m_nInternalDeskBmpHandle;

        /// <summary>
        /// Six slots, index-matched with m_nInternalGraphBmpHandle. Dispose(bool) walks exactly six
        /// entries of the handle array, so both arrays must stay at length 6.
        /// </summary>
        internal System.Drawing.Image[] m_GraphBackgroundImage;
        internal int[]              m_nInternalGraphBmpHandle;
        internal System.Drawing.Image m_TableBackgroundImage;
        /// <summary>
        /// A nonzero value is a bitmap handle that Dispose(bool) deletes before sending 0 under
        /// code 2119.
        /// </summary>
        internal int                m_nInternalTableBmpHandle;

        internal System.Drawing.Image m_DeskBackgroundImage;

        public PEBase()
        {
            // Both arrays are sized here to the six slots that the Dispose loop visits.
            m_GraphBackgroundImage = new System.Drawing.Image[6];
            m_nInternalGraphBmpHandle = new int[6];
        }

        #region .NET Properties

        /// <summary>
        /// PEBase.Font provides .NET typical "Standard" font properties.
        /// </summary>
        [Description("Sets multiple font characteristics.  Individual font characteristics can be controlled via the ProEssentials.Fonts namespace.  This property only contols Name, Bold, Italic, Underline, and GDICharSet members.  FontSize is controlled programmatically with ProEssentials.Fonts.FontSize. ")]
        public override System.Drawing.Font Font
        {
            get { return base.Font; }
            set
            {
                // A null font is ignored outright: nothing is sent and base.Font keeps its old
                // value.
                if (value != null)
                {
                    // The same name, bold, italic and underline pattern is sent to three groups of
                    // codes (2445–2460, 2485–2500, 2525–2540). Name alone goes to 2565. Each flag
                    // is sent as 1 or 0.
                    Api.PEszset(m_hPE, 2445, value.Name);

                    if (value.Bold == true)
                        Api.PEnset(m_hPE, 2450, 1);
                    else
                        Api.PEnset(m_hPE, 2450, 0);

                    if (value.Italic == true)
                        Api.PEnset(m_hPE, 2455, 1);
                    else
                        Api.PEnset(m_hPE, 2455, 0);

                    if (value.Underline == true)
                        Api.PEnset(m_hPE, 2460, 1);
                    else
                        Api.PEnset(m_hPE, 2460, 0);

                    Api.PEszset(m_hPE, 2485, value.Name);

                    if (value.Bold == true)
                        Api.PEnset(m_hPE, 2490, 1);
                    else
                        Api.PEnset(m_hPE, 2490, 0);

                    if (value.Italic == true)
                        Api.PEnset(m_hPE, 2495, 1);
                    else
                        Api.PEnset(m_hPE, 2495, 0);

                    if (value.Underline == true)
                        Api.PEnset(m_hPE, 2500, 1);
                    else
                        Api.PEnset(m_hPE, 2500, 0);

                    Api.PEszset(m_hPE, 2525, value.Name);

                    if (value.Bold == true)
                        Api.PEnset(m_hPE, 2530, 1);
                    else
                        Api.PEnset(m_hPE, 2530, 0);

                    if (value.Italic == true)
                        Api.PEnset(m_hPE, 2535, 1);
                    else
                        Api.PEnset(m_hPE, 2535, 0);

                    if (value.Underline == true)
                        Api.PEnset(m_hPE, 2540, 1);
                    else
                        Api.PEnset(m_hPE, 2540, 0);

                    Api.PEszset(m_hPE, 2565, value.Name);

                    // Sets code 2977 to each index from 0 to 19, then writes the name under 2970
                    // for that index. Code 2977 is put back to 0 afterward, so later writes
                    // through 2970 start from index 0.
                    for (int i = 0; i < (20); i++)
                    {
                        Api.PEnset(m_hPE, 2977, i);
                        Api.PEszset(m_hPE, 2970, value.Name);
                    }
                    Api.PEnset(m_hPE, 2977, 0);

                    Api.PEnset(m_hPE, 2927, value.GdiCharSet);

                    // must convert font points to PE font numbers
                    float fNewFontSize = 0f;
                    float fWindowsPoints = 0f;
                    fWindowsPoints = (float)value.Size;
                    // The point size is divided by 8 and scaled by 0.85. For example, 12 pt gives
                    // 12 / 8 × 0.85 = 1.275, and 8 pt gives 0.85. The result goes through PEvset
                    // by ref with a count of 1.
                    fNewFontSize = (fWindowsPoints / (float)8) * (float)0.85;
                    Api.PEvset(m_hPE, 2634, ref fNewFontSize, 1);

                    // Assigning base.Font raises OnFontChanged when the font differs, and that
                    // handler pushes the same settings again.
                    base.Font = value;  // Keeps base class in synch with what we just did.
                }
            }
        }

        /// <summary>
        /// Gets and Sets the main cursor for chart.  Performs a simular function as UserInterface.Cursor.Arrow.
        /// </summary>
        [Description("Gets and Sets the main cursor for chart.  Performs a simular function as UserInterface.Cursor.Arrow. ")]
        public override System.Windows.Forms.Cursor Cursor
        {
            get { return base.Cursor; }
            set
            {
                // A null cursor falls back to DefaultCursor for the handle sent to the chart. The
                // null itself is still stored in the base.
                Api.PEnset(m_hPE, 2917, (value != null ? value : DefaultCursor).Handle.ToInt32());
                base.Cursor = value;  // Keeps base class in synch with what we just did.
            }
        }

        /// <summary>
        /// Gets and Sets the main title for chart.  Performs a simular function as Strings.MainTitle.
        /// </summary>
        [Description("Gets and Sets the main title for chart.  Performs a simular function as Strings.MainTitle. ")]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // The title string is sent under code 2105 before the base Text is updated.
                Api.PEszset(m_hPE, 2105, value);
                base.Text = value;  // Keeps base class in synch with what we just did.
            }
        }

        /// <summary>
        /// Gets and Sets the background color for control.  Performs a simular function as Color.Desk.
        /// </summary>
        [Description("Gets and Sets the background color for control.  Performs a simular function as Color.Desk. ")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // ColorTranslator.ToWin32 turns the Color into a Win32 COLORREF integer. Setting
                // base.BackColor afterward raises OnBackColorChanged, which sends the same value
                // again.
                Api.PEnset(m_hPE, 2320, ColorTranslator.ToWin32(value));
                base.BackColor = value;  // Keeps base class in synch with what we just did.
            }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            // Covers font changes that bypass the Font setter. It sends the same codes in the same
            // order as the setter, so any change to one must be mirrored in the other.
            Api.PEszset(m_hPE, 2445, base.Font.Name);

            if (base.Font.Bold == true)
                Api.PEnset(m_hPE, 2450, 1);
            else
                Api.PEnset(m_hPE, 2450, 0);

            if (base.Font.Italic == true)
                Api.PEnset(m_hPE, 2455, 1);
            else
                Api.PEnset(m_hPE, 2455, 0);

            if (base.Font.Underline == true)
                Api.PEnset(m_hPE, 2460, 1);
            else
                Api.PEnset(m_hPE, 2460, 0);

            Api.PEszset(m_hPE, 2485, base.Font.Name);

            if (base.Font.Bold == true)
                Api.PEnset(m_hPE, 2490, 1);
            else
                Api.PEnset(m_hPE, 2490, 0);

            if (base.Font.Italic == true)
                Api.PEnset(m_hPE, 2495, 1);
            else
                Api.PEnset(m_hPE, 2495, 0);

            if (base.Font.Underline == true)
                Api.PEnset(m_hPE, 2500, 1);
            else
                Api.PEnset(m_hPE, 2500, 0);

            Api.PEszset(m_hPE, 2525, base.Font.Name);

            if (base.Font.Bold == true)
                Api.PEnset(m_hPE, 2530, 1);
            else
                Api.PEnset(m_hPE, 2530, 0);

            if (base.Font.Italic == true)
                Api.PEnset(m_hPE, 2535, 1);
            else
                Api.PEnset(m_hPE, 2535, 0);

            if (base.Font.Underline == true)
                Api.PEnset(m_hPE, 2540, 1);
            else
                Api.PEnset(m_hPE, 2540, 0);

            Api.PEszset(m_hPE, 2565, base.Font.Name);

            for (int i = 0; i < (20); i++)
            {
                Api.PEnset(m_hPE, 2977, i);
                Api.PEszset(m_hPE, 2970, base.Font.Name);
            }
            Api.PEnset(m_hPE, 2977, 0);

            Api.PEnset(m_hPE, 2927, base.Font.GdiCharSet);

            // must convert font points to PE font numbers
            float fNewFontSize = 0f;
            float fWindowsPoints = 0f;
            fWindowsPoints = (float)base.Font.Size;
            fNewFontSize = (fWindowsPoints / (float)8) * (float)0.85;
            Api.PEvset(m_hPE, 2634, ref fNewFontSize, 1);

            base.OnFontChanged(e);
        }

        /// <summary>
        /// Resends the desk colour whenever the base BackColor changes, by whatever route.
        /// </summary>
        protected override void OnBackColorChanged(System.EventArgs e)
        {
            Api.PEnset(m_hPE, 2320, ColorTranslator.ToWin32(base.BackColor));
            base.OnBackColorChanged(e);
        }

        /// <summary>
        /// Resends the text colour under code 2325 whenever the base ForeColor changes.
        /// </summary>
        protected override void OnForeColorChanged(System.EventArgs e)
        {
            Api.PEnset(m_hPE, 2325, ColorTranslator.ToWin32(base.ForeColor));
            base.OnForeColorChanged(e);
        }


        /// <summary>
        /// Gets and Sets the foreground color for control.  Performs a simular function as Color.Text.
        /// </summary>
        [Description("Gets and Sets the foreground color for control.  Performs a simular function as Color.Text. ")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                // Sends the colour before storing it. Setting base.ForeColor afterward raises
                // OnForeColorChanged, which sends it again.
                Api.PEnset(m_hPE, 2325, ColorTranslator.ToWin32(value));
                base.ForeColor = value;  // Keeps base class in synch with what we just did.
            }
        }

        /// <summary>
        /// Gets and Sets the Image used as background for control.  Performs a simular function as Color.DeskBackgroundImage and/or Color.DeskBmpFilename.  Only enabled if Color.BitmapGradientMode = true, Color.Desk = 1, and Color.DeskBmpStyle is non-zero.
        /// </summary>
        [Description("Gets and Sets the Image used as background for control.  Performs a simular function as Color.DeskBackgroundImage and/or Color.DeskBmpFilename.  Only enabled if Color.BitmapGradientMode = true, Color.Desk = 1, and Color.DeskBmpStyle is non-zero.")]
        public override System.Drawing.Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                // must delete the bitmap we used before
                if (m_nInternalDeskBmpHandle != 0)
                {
                    // The old handle is deleted and 0 is sent under code 2117 at once, so the
                    // chart is never left holding a deleted handle.
                    Win32.DeleteObject(m_nInternalDeskBmpHandle);
                    m_nInternalDeskBmpHandle = 0;
                    Api.PEnset(m_hPE, 2117, m_nInternalDeskBmpHandle);
                }

                // Stored before the null check, so assigning null clears both the base image and
                // the chart's bitmap.
                base.BackgroundImage = value;  // Keeps base class in synch with what we just did.

                // With no image, code 2117 stays at 0 from the step above.
                if (base.BackgroundImage == null)
                    return;

                // Copies the image into a new Bitmap and takes an HBITMAP from it. The handle is
                // kept in m_nInternalDeskBmpHandle, so the next assignment or Dispose can delete
                // it.
                Bitmap bmp = new Bitmap(base.BackgroundImage);
                m_nInternalDeskBmpHandle = bmp.GetHbitmap().ToInt32();

                // Only a nonzero handle is passed to the chart.
                if (m_nInternalDeskBmpHandle != 0)
                {
                    Api.PEnset(m_hPE, 2117, m_nInternalDeskBmpHandle);
                }
            }
        }
        #endregion

        /// <summary>
        /// The finalizer passes false, so only the handles are released. Components are left alone,
        /// and GC.SuppressFinalize is not called.
        /// </summary>
        ~PEBase()
        {
            Dispose(false);
        }


        /// <summary>
        /// Releases the handles and components through Dispose(true), then calls the base Control's
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Set before any cleanup, so a second call, or a nested call through base.Dispose,
                // skips the release steps.
                disposed = true;
                // DISPOSE all bitmaps that we created and handed to PE.
                // PE never disposes these, so this control must.
                if (m_nInternalDeskBmpHandle != 0)
                {
                    // The bitmaps are freed while m_hPE is still valid, because each PEnset call
                    // that clears the chart's reference needs that handle. PEdestroy therefore has
                    // to come after them.
                    Win32.DeleteObject(m_nInternalDeskBmpHandle);
                    m_nInternalDeskBmpHandle = 0;
                    Api.PEnset(m_hPE, 2117, m_nInternalDeskBmpHandle);
                }
                // Each of the six graph slots is deleted only if nonzero. Code 2118 is sent 0 for
                // each slot that was freed.
                if (m_nInternalGraphBmpHandle != null)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (m_nInternalGraphBmpHandle[i] != 0)
                        {
                            Win32.DeleteObject(m_nInternalGraphBmpHandle[i]);
                            m_nInternalGraphBmpHandle[i] = 0;
                            Api.PEnset(m_hPE, 2118, m_nInternalGraphBmpHandle[i]);
                        }
                    }
                }
                if (m_nInternalTableBmpHandle != 0)
                {
                    Win32.DeleteObject(m_nInternalTableBmpHandle);
                    m_nInternalTableBmpHandle = 0;
                    Api.PEnset(m_hPE, 2119, m_nInternalTableBmpHandle);
                }
                // The chart handle is destroyed last and then zeroed, so later Api calls in this
                // method receive 0.
                if (m_hPE != 0)
                {
                    Api.PEdestroy(m_hPE);
                    m_hPE = 0;
                }
                // Managed components are touched only on an explicit dispose, not from the
                // finalizer.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    GC.SuppressFinalize(this);
                }
            }
            // Runs on every call, including repeat calls, so the base Control always gets its own
            // Dispose(bool).
            base.Dispose(disposing);
        }
    }
}
