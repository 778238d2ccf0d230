// Stand-in for the ProEssentials engine's drawing: a plain rendition of a chart from its stored
// properties (titles, axes, grid, data, legend, annotations).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Pridetix.ProEssentials.Enums;

namespace Pridetix.ProEssentials
{
    internal class Painter
    {
        static readonly Color[] s_Palette = { Color.FromArgb(0, 114, 189), Color.FromArgb(217, 83, 25), Color.FromArgb(237, 177, 32), Color.FromArgb(126, 47, 142), Color.FromArgb(119, 172, 48), Color.FromArgb(77, 190, 238), Color.FromArgb(162, 20, 47), Color.Teal, Color.Olive, Color.SlateGray, Color.Coral, Color.MediumVioletRed };
        static readonly Color[] s_Heat = { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red };

        readonly PeControl m_c;
        readonly int m_h;
        Graphics g;
        Font m_Font, m_Title, m_Small;
        Color m_Text, m_Fore, m_Back;
        int S, P, m_nFirst, m_nLast, m_nAxes = 1;
        RectangleF R;
        double x0, x1, z0, z1;
        readonly double[] y0 = new double[8], y1 = new double[8];
        bool m_bInv;

        internal Painter(PeControl c)
        {
            m_c = c;
            m_h = c.m_hPE;
        }

        object V(int key) { return Api.Raw(m_h, key); }
        bool Has(int key) { return V(key) != null; }
        int N(int key) { object v = V(key); return v == null || v is Array ? 0 : Convert.ToInt32(v); }
        double D(int key) { object v = V(key); return v == null || v is Array ? 0 : Convert.ToDouble(v); }
        string Str(int key) { return V(key) as string ?? ""; }

        double[] Arr(int key)
        {
            Array a = V(key) as Array;
            if (a == null || a is string[])
                return new double[0];
            double[] r = new double[a.Length];
            float[] f = a as float[];
            int[] n = a as int[];
            for (int i = 0; i < r.Length; i++)
                r[i] = f != null ? f[i] : n != null ? n[i] : Convert.ToDouble(a.GetValue(i));
            return r;
        }

        string Label(int key, int i)
        {
            string[] a = V(key) as string[];
            return a != null && i >= 0 && i < a.Length ? a[i] ?? "" : "";
        }

        int Int(int key, int i)
        {
            int[] a = V(key) as int[];
            return a != null && i >= 0 && i < a.Length ? a[i] : 0;
        }

        Color Col(int key, Color def)
        {
            object v = V(key);
            return v == null || v is Array || Convert.ToInt32(v) == 1 ? def : ColorTranslator.FromWin32(Convert.ToInt32(v));
        }

        Color Cell(int key, int i, Color def)
        {
            int[] a = V(key) as int[];
            return a == null || i < 0 || i >= a.Length || a[i] == 1 ? def : ColorTranslator.FromWin32(a[i]);
        }

        Color SubsetColor(int s) { return Cell(2190, s, s_Palette[s % s_Palette.Length]); }

        internal void Paint(Graphics gr)
        {
            lock (Api.Sync)
            {
                g = gr;
                Rectangle rc = m_c.ClientRectangle;
                if (rc.Width < 40 || rc.Height < 40)
                    return;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                bool dark = N(2672) == (int)QuickStyle.DarkInset;
                Color desk = Col(2320, dark ? Color.FromArgb(30, 34, 42) : Color.FromArgb(240, 240, 240));
                m_Back = Col(2340, dark ? Color.Black : Color.White);
                m_Text = Col(2325, dark ? Color.White : Color.Black);
                m_Fore = Col(2335, dark ? Color.Gray : Color.DarkGray);
                // Enums.FontSize: Large, Medium, Small
                float scale = !Has(2435) ? 1f : N(2435) == 0 ? 1.2f : N(2435) == 2 ? 0.85f : 1f;
                Font f = m_c.Font;
                using (m_Font = new Font(f.FontFamily, f.Size * scale))
                using (m_Title = new Font(f.FontFamily, f.Size * scale * 1.4f, FontStyle.Bold))
                using (m_Small = new Font(f.FontFamily, f.Size * scale * 0.85f))
                {
                    g.Clear(desk);
                    S = N(2115);
                    P = N(2120);
                    RectangleF a = Titles(new RectangleF(rc.X + 6, rc.Y + 4, rc.Width - 12, rc.Height - 8));
                    if (m_c.m_nKind == 2)
                        Pie(a);
                    else if (m_c.m_nKind == 3)
                        ThreeD(a);
                    else
                        Graph(a);
                }
            }
        }

        // Draws "left|center|right" (or one centred text) on a line; returns the height used.
        float Line(string text, Font font, RectangleF a, float y, Color color)
        {
            if (text == null || text.Trim().Length == 0)
                return 0;
            string[] parts = text.Split('|');
            using (Brush b = new SolidBrush(color))
            {
                for (int i = 0; i < parts.Length && i < 3; i++)
                {
                    int at = parts.Length == 1 ? 1 : (i == parts.Length - 1 ? 2 : i);
                    StringFormat sf = new StringFormat { Alignment = (StringAlignment)at };
                    g.DrawString(parts[i], font, b, new RectangleF(a.Left, y, a.Width, font.GetHeight(g) + 2), sf);
                }
            }
            return font.GetHeight(g) + 2;
        }

        RectangleF Titles(RectangleF a)
        {
            float top = a.Top;
            top += Line(Str(2105), m_Title, a, top, m_Text);
            top += Line(Str(2110), m_Font, a, top, m_Text);
            float bottom = a.Bottom;
            string[] bt = V(2631) as string[];
            for (int i = bt == null ? -1 : bt.Length - 1; i >= 0; i--)
                if ((bt[i] ?? "").Trim().Length > 0)
                {
                    bottom -= m_Font.GetHeight(g) + 2;
                    Line(bt[i], m_Font, a, bottom, m_Text);
                }
            return RectangleF.FromLTRB(a.Left, top + 2, a.Right, bottom);
        }

        static double NiceStep(double range)
        {
            if (!(range > 0) || double.IsInfinity(range))
                return 1;
            double e = Math.Pow(10, Math.Floor(Math.Log10(range)));
            double f = range / e;
            return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * e;
        }

        static void Nice(ref double lo, ref double hi)
        {
            if (!(hi > lo))
            {
                lo -= 1;
                hi += 1;
            }
            double step = NiceStep((hi - lo) / 5);
            lo = Math.Floor(lo / step) * step;
            hi = Math.Ceiling(hi / step) * step;
        }

        static List<double> Ticks(double lo, double hi, out double step)
        {
            step = NiceStep((hi - lo) / 5);
            List<double> t = new List<double>();
            for (double v = Math.Ceiling(lo / step) * step; v <= hi + step * 1e-6 && t.Count < 50; v += step)
                t.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
            return t;
        }

        string Num(double v, double step, bool y)
        {
            if (y && Has(2425))
                return v.ToString("F" + Math.Min(7, N(2425)));
            if (!y && N(3018) != 0 && v > -657435 && v < 2958466)
                return DateTime.FromOADate(v).ToString("HH:mm:ss");
            double a = Math.Abs(v);
            if (a >= 1e9)
                return (v / 1e9).ToString("0.###") + "G";
            if (a >= 1e6)
                return (v / 1e6).ToString("0.###") + "M";
            return v.ToString("F" + (step >= 1 ? 0 : Math.Min(6, (int)Math.Ceiling(-Math.Log10(step)))));
        }

        float PX(double x) { return (float)(R.Left + (x - x0) / (x1 - x0) * R.Width); }

        float PY(double y, int axis)
        {
            double t = (y - y0[axis]) / (y1[axis] - y0[axis]);
            return (float)(m_bInv ? R.Top + t * R.Height : R.Bottom - t * R.Height);
        }

        int AxisOf(int s)
        {
            int[] counts = V(3001) as int[];
            for (int a = 0, sum = 0; counts != null && a < counts.Length && a < 8; a++)
            {
                sum += counts[a];
                if (s < sum)
                    return a;
            }
            return 0;
        }

        // Per-subset drawing: L line, S spline, A area, B bar, K stacked bar, P points,
        // Q points plus line, H high-low-close.
        char Method(int s)
        {
            int m = N(3090);
            if (m_c.m_nKind == 1)
            {
                int[] per = V(3103) as int[];
                if (per != null && s < per.Length)
                    return "LAS"[Math.Max(0, Math.Min(2, per[s]))];
                return m == (int)SGraphPlottingMethod.Point ? 'P' : 'L';
            }
            switch ((GraphPlottingMethod)m)
            {
                case GraphPlottingMethod.Bar: return 'B';
                case GraphPlottingMethod.BarStacked: return 'K';
                case GraphPlottingMethod.Point: return 'P';
                case GraphPlottingMethod.Area: return 'A';
                case GraphPlottingMethod.Spline: return 'S';
                case GraphPlottingMethod.PointsPlusLine: return 'Q';
                case GraphPlottingMethod.SpecificPlotMode: return N(3021) == (int)SpecificPlotMode.HighLowClose ? 'H' : 'L';
                default: return 'L';
            }
        }

        // True when each row holds one value and the rows differ: the row coordinate of a contour.
        bool RowCoord(double[] a)
        {
            if (S < 2 || a.Length < S * P)
                return false;
            bool differ = false;
            for (int s = 0; s < S; s++)
                for (int p = 0; p < P; p++)
                {
                    if (a[s * P + p] != a[s * P])
                        return false;
                    differ |= a[s * P] != a[0];
                }
            return differ;
        }

        Color LevelColor(double v)
        {
            double t = z1 > z0 && !double.IsNaN(v) ? Math.Max(0, Math.Min(1, (v - z0) / (z1 - z0))) : 0;
            int[] sc = V(2190) as int[];
            if (m_c.m_nKind == 1 && sc != null && sc.Length >= 2)
                return ColorTranslator.FromWin32(sc[(int)Math.Round(t * (sc.Length - 1))]);
            double k = t * (s_Heat.Length - 1);
            int i = Math.Min(s_Heat.Length - 2, (int)k);
            double u = k - i;
            Color a = s_Heat[i], b = s_Heat[i + 1];
            return Color.FromArgb((int)(a.R + (b.R - a.R) * u), (int)(a.G + (b.G - a.G) * u), (int)(a.B + (b.B - a.B) * u));
        }

        void Graph(RectangleF a)
        {
            bool contour = m_c.m_nKind == 1 && N(3090) == (int)SGraphPlottingMethod.ContourColors;
            double[] X = Arr(N(3016) != 0 ? 3013 : 2135), Y = Arr(2140), Z = Arr(2900);
            double[] rows = Y, lv = Z;
            if (contour && !RowCoord(Y) && RowCoord(Z))
            {
                rows = Z;
                lv = Y;
            }
            if (contour)
            {
                z0 = double.MaxValue;
                z1 = double.MinValue;
                for (int i = 0; i < Math.Min(lv.Length, S * P); i++)
                {
                    z0 = Math.Min(z0, lv[i]);
                    z1 = Math.Max(z1, lv[i]);
                }
                int mz = N(3684);
                if (mz == 1 || mz == 3) z0 = D(3682);
                if (mz == 2 || mz == 3) z1 = D(3683);
            }
            a = contour ? ScaleLegend(a) : Legend(a, V(2125) is string[] ? S : 0, i => Label(2125, i), SubsetColor);

            for (int s = 0; s < S; s++)
                m_nAxes = Math.Max(m_nAxes, AxisOf(s) + 1);
            int nAxes = m_nAxes;
            float fh = m_Font.GetHeight(g);
            float numW = g.MeasureString("-000.00", m_Small).Width;
            bool xNums = N(3029) == (int)ShowAxis.All, yNums = N(3027) == (int)ShowAxis.All;
            string xl = N(3029) == (int)ShowAxis.Empty ? "" : Str(3000).Trim();
            string yl = N(3027) == (int)ShowAxis.Empty ? "" : Str(3005).Trim();
            bool right = nAxes > 1 && N(3027 + 10000) == (int)ShowAxis.All;
            R = RectangleF.FromLTRB(a.Left + (yl.Length > 0 ? fh + 2 : 0) + (yNums ? numW : 0), a.Top + 4,
                a.Right - (right ? numW : 8), a.Bottom - (xl.Length > 0 ? fh + 2 : 0) - (xNums ? fh + 4 : 0));
            if (R.Width < 10 || R.Height < 10)
                return;

            // X scale
            m_nFirst = 0;
            m_nLast = P - 1;
            int ptg = N(3325);
            if (m_c.m_nKind == 0 && ptg > 0 && ptg < P)
            {
                m_nFirst = N(3310) == (int)PointsToGraphInit.Last ? P - ptg : 0;
                m_nLast = m_nFirst + ptg - 1;
            }
            if (m_c.m_nKind == 0)
            {
                x0 = m_nFirst - 0.5;
                x1 = m_nLast + 0.5;
            }
            else
            {
                x0 = double.MaxValue;
                x1 = double.MinValue;
                for (int i = 0; i < Math.Min(X.Length, S * P); i++)
                {
                    x0 = Math.Min(x0, X[i]);
                    x1 = Math.Max(x1, X[i]);
                }
                if (x0 > x1) { x0 = 0; x1 = 1; }
                if (contour && P > 1) x1 += (x1 - x0) / (P - 1);
                int mx = N(3615);
                if (mx == 1 || mx == 3) x0 = D(3620);
                if (mx == 2 || mx == 3) x1 = D(3625);
                if (N(3283) != 0 && D(3249) > D(3248)) { x0 = D(3248); x1 = D(3249); }
            }
            if (!(x1 > x0)) x1 = x0 + 1;

            // Y scales, one per axis
            for (int ax = 0; ax < nAxes; ax++)
            {
                double lo = double.MaxValue, hi = double.MinValue;
                if (contour)
                {
                    for (int i = 0; i < Math.Min(rows.Length, S * P); i++)
                    {
                        lo = Math.Min(lo, rows[i]);
                        hi = Math.Max(hi, rows[i] + 1);
                    }
                }
                else
                {
                    for (int p = m_nFirst; p <= m_nLast; p++)
                    {
                        double sum = 0;
                        for (int s = 0; s < S; s++)
                        {
                            int i = s * P + p;
                            if (AxisOf(s) != ax || i >= Y.Length || double.IsNaN(Y[i]) || double.IsInfinity(Y[i]))
                                continue;
                            char m = Method(s);
                            sum += m == 'K' ? Math.Max(0, Y[i]) : 0;
                            lo = Math.Min(lo, m == 'B' || m == 'K' ? Math.Min(0, Y[i]) : Y[i]);
                            hi = Math.Max(hi, m == 'K' ? sum : Y[i]);
                        }
                    }
                }
                if (lo > hi) { lo = 0; hi = 1; }
                Nice(ref lo, ref hi);
                int msc = N(3050 + 10000 * ax);
                if (msc == 1 || msc == 3) lo = D(3055 + 10000 * ax);
                if (msc == 2 || msc == 3) hi = D(3060 + 10000 * ax);
                if (ax == 0 && N(3283) != 0 && D(3285) > D(3284)) { lo = D(3284); hi = D(3285); }
                if (!(hi > lo)) hi = lo + 1;
                y0[ax] = lo;
                y1[ax] = hi;
            }
            m_bInv = N(3033) != 0;
            m_c.m_rcPlot = R;
            m_c.m_dX0 = x0; m_c.m_dX1 = x1; m_c.m_dY0 = y0[0]; m_c.m_dY1 = y1[0];
            m_c.m_bInvertedY = m_bInv;

            using (Brush b = new SolidBrush(m_Back))
                g.FillRectangle(b, R);
            if (N(3110) == 0)
                Grid();
            g.SetClip(R);
            if (contour)
                Contour(X, rows, lv);
            else
                Data(X, Y);
            g.ResetClip();
            if (N(3110) != 0)
                Grid();
            using (Pen pen = new Pen(m_Fore))
                g.DrawRectangle(pen, R.X, R.Y, R.Width, R.Height);
            Axes(xl, yl, xNums, yNums, right, nAxes);
            Annotations();
            Tables();
        }

        void Grid()
        {
            int lc = N(3100);
            double step;
            using (Pen pen = new Pen(Color.FromArgb(90, m_Fore)) { DashStyle = DashStyle.Dot })
            {
                if (lc == (int)GridLineControl.Both || lc == (int)GridLineControl.YAxis)
                    foreach (double v in Ticks(y0[0], y1[0], out step))
                        g.DrawLine(pen, R.Left, PY(v, 0), R.Right, PY(v, 0));
                if (lc == (int)GridLineControl.Both || lc == (int)GridLineControl.XAxis)
                    foreach (double v in XTicks())
                        g.DrawLine(pen, PX(v), R.Top, PX(v), R.Bottom);
            }
        }

        List<double> XTicks()
        {
            double step;
            if (m_c.m_nKind == 1)
                return Ticks(x0, x1, out step);
            List<double> t = new List<double>();
            float w = 1;
            for (int p = m_nFirst; p <= m_nLast; p++)
                w = Math.Max(w, g.MeasureString(Label(2130, p), m_Small).Width);
            int k = Math.Max(1, (int)Math.Ceiling((w + 6) * (m_nLast - m_nFirst + 1) / R.Width));
            for (int p = m_nFirst; p <= m_nLast; p += k)
                t.Add(p);
            return t;
        }

        void Axes(string xl, string yl, bool xNums, bool yNums, bool right, int nAxes)
        {
            double step;
            float fh = m_Font.GetHeight(g), sh = m_Small.GetHeight(g);
            using (Brush b = new SolidBrush(m_Text))
            {
                StringFormat rt = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                StringFormat ct = new StringFormat { Alignment = StringAlignment.Center };
                if (yNums)
                    foreach (double v in Ticks(y0[0], y1[0], out step))
                        g.DrawString(Num(v, step, true), m_Small, b, R.Left - 3, PY(v, 0), rt);
                if (right)
                    foreach (double v in Ticks(y0[1], y1[1], out step))
                        g.DrawString(Num(v, step, true), m_Small, b, R.Right + 3, PY(v, 1) - sh / 2);
                if (xNums)
                {
                    Ticks(x0, x1, out step);
                    foreach (double v in XTicks())
                        g.DrawString(m_c.m_nKind == 0 ? (V(2130) is string[] ? Label(2130, (int)v) : ((int)v + 1).ToString()) : Num(v, step, false), m_Small, b, PX(v), R.Bottom + 3, ct);
                }
                if (xl.Length > 0)
                    g.DrawString(xl, m_Font, b, R.Left + R.Width / 2, R.Bottom + (xNums ? sh + 5 : 3), ct);
                if (yl.Length > 0)
                {
                    GraphicsState st = g.Save();
                    g.TranslateTransform(R.Left - (yNums ? g.MeasureString("-000.00", m_Small).Width : 0) - fh - 2, R.Top + R.Height / 2);
                    g.RotateTransform(-90);
                    g.DrawString(yl, m_Font, b, 0, 0, ct);
                    g.Restore(st);
                }
            }
        }

        void Data(double[] X, double[] Y)
        {
            float cw = (float)(R.Width / (x1 - x0));
            int nBars = 0;
            for (int s = 0; s < S; s++)
                nBars += Method(s) == 'B' ? 1 : 0;
            double[] stack = new double[Math.Max(0, P)];
            int[] pc = V(3258) as int[];
            for (int s = 0, bar = 0; s < S; s++)
            {
                char m = Method(s);
                int ax = AxisOf(s);
                Color col = SubsetColor(s);
                int lt = Int(3271, s);
                float width = lt == (int)LineType.ExtraThickSolid ? 3f : lt == (int)LineType.ExtraThinSolid ? 1f : 1.5f;
                float r = N(3269) == (int)PointSize.Small ? 2f : 3f;
                double baseV = y0[ax] < 0 && y1[ax] > 0 ? 0 : y0[ax];
                List<PointF> pts = new List<PointF>();
                List<Color> cols = new List<Color>();
                for (int p = m_nFirst; p <= m_nLast && m != 'H'; p++)
                {
                    int i = s * P + p;
                    if (i >= Y.Length || double.IsNaN(Y[i]) || double.IsInfinity(Y[i]))
                        continue;
                    double x = m_c.m_nKind == 0 || i >= X.Length ? p : X[i];
                    Color pcol = pc != null && i < pc.Length ? ColorTranslator.FromWin32(pc[i]) : col;
                    if (m == 'B' || m == 'K')
                    {
                        double from = m == 'K' ? stack[p] : baseV, to = m == 'K' ? stack[p] + Math.Max(0, Y[i]) : Y[i];
                        if (m == 'K') stack[p] = to;
                        float w = m == 'K' ? cw * 0.7f : cw * 0.8f / Math.Max(1, nBars);
                        float left = PX(x) - (m == 'K' ? w / 2 : cw * 0.4f - bar * w);
                        float ya = PY(from, ax), yb = PY(to, ax);
                        using (Brush b = new SolidBrush(pcol))
                            g.FillRectangle(b, left, Math.Min(ya, yb), Math.Max(1, w - 1), Math.Abs(ya - yb));
                        continue;
                    }
                    pts.Add(new PointF(PX(x), PY(Y[i], ax)));
                    cols.Add(pcol);
                    if (m == 'P' || m == 'Q')
                        using (Brush b = new SolidBrush(pcol))
                            g.FillEllipse(b, pts[pts.Count - 1].X - r, pts[pts.Count - 1].Y - r, 2 * r, 2 * r);
                }
                bar += m == 'B' ? 1 : 0;
                if (pts.Count > 1 && m == 'A')
                {
                    List<PointF> poly = new List<PointF>(pts);
                    poly.Add(new PointF(pts[pts.Count - 1].X, PY(baseV, ax)));
                    poly.Add(new PointF(pts[0].X, PY(baseV, ax)));
                    using (Brush b = new SolidBrush(Color.FromArgb(110, col)))
                        g.FillPolygon(b, poly.ToArray());
                }
                using (Pen pen = new Pen(col, width))
                {
                    if (pts.Count > 1 && m == 'S')
                        g.DrawCurve(pen, pts.ToArray());
                    else if (m == 'L' || m == 'A' || m == 'Q')
                        // runs of segments in one point colour (the subset colour without PointColors)
                        for (int k = 0, e; k + 1 < pts.Count; k = e)
                        {
                            for (e = k + 1; e + 1 < pts.Count && cols[e] == cols[k]; e++) { }
                            pen.Color = cols[k];
                            g.DrawLines(pen, pts.GetRange(k, e - k + 1).ToArray());
                        }
                }
            }
            // High-low-close: a bar from the lowest to the highest subset, a tick at the last one.
            for (int p = m_nFirst; p <= m_nLast && S > 0 && Method(0) == 'H'; p++)
            {
                double lo = double.MaxValue, hi = double.MinValue, close = 0;
                for (int s = 0; s < Math.Min(S, 3); s++)
                    if (s * P + p < Y.Length)
                    {
                        close = Y[s * P + p];
                        lo = Math.Min(lo, close);
                        hi = Math.Max(hi, close);
                    }
                if (lo > hi)
                    continue;
                using (Pen pen = new Pen(SubsetColor(0), 2))
                {
                    g.DrawLine(pen, PX(p), PY(lo, 0), PX(p), PY(hi, 0));
                    pen.Color = SubsetColor(Math.Min(S, 3) - 1);
                    g.DrawLine(pen, PX(p), PY(close, 0), PX(p) + Math.Max(3, cw * 0.3f), PY(close, 0));
                }
            }
        }

        // Cells are filled row by row; a cell ending in the same pixel column as the one before it
        // is skipped.
        void Contour(double[] X, double[] rows, double[] lv)
        {
            Dictionary<int, Brush> brushes = new Dictionary<int, Brush>();
            for (int s = 0; s < S; s++)
                for (int p = 0, last = int.MinValue; p < P; p++)
                {
                    int i = s * P + p;
                    if (i >= X.Length || i >= rows.Length || i >= lv.Length)
                        continue;
                    double xa = X[i], xb = p + 1 < P && i + 1 < X.Length ? X[i + 1] : xa + (p > 0 ? xa - X[i - 1] : 1);
                    double ya = rows[i], yb = s + 1 < S && i + P < rows.Length && rows[i + P] != ya ? rows[i + P] : ya + 1;
                    float l = PX(Math.Min(xa, xb)), r = PX(Math.Max(xa, xb)), t = PY(ya, 0), u = PY(yb, 0);
                    if ((int)r == last || r < R.Left || l > R.Right || double.IsNaN(xb + yb))
                        continue;
                    last = (int)r;
                    int c = LevelColor(lv[i]).ToArgb();
                    Brush b;
                    if (!brushes.TryGetValue(c, out b))
                        brushes[c] = b = new SolidBrush(Color.FromArgb(c));
                    g.FillRectangle(b, l, Math.Min(t, u), Math.Max(1, r - l + 0.5f), Math.Max(1, Math.Abs(t - u) + 0.5f));
                }
            foreach (Brush b in brushes.Values)
                b.Dispose();
        }

        // Subset (or slice) legend under or right of the chart; returns the area left for the chart.
        RectangleF Legend(RectangleF a, int count, Func<int, string> label, Func<int, Color> color)
        {
            if (count <= 0)
                return a;
            float sh = m_Small.GetHeight(g) + 2, w = 0;
            for (int i = 0; i < count; i++)
                w = Math.Max(w, g.MeasureString(label(i), m_Small).Width + 18);
            bool side = N(3082) == (int)LegendLocation.Right || m_c.m_nKind == 2;
            int perRow = side ? 1 : Math.Max(1, (int)(a.Width / w));
            int nRows = Math.Min((count + perRow - 1) / perRow, (int)(a.Height / 3 / sh));
            RectangleF box = side ? new RectangleF(a.Right - w, a.Top + 4, w, nRows * sh) : new RectangleF(a.Left, a.Bottom - nRows * sh, a.Width, nRows * sh);
            using (Brush tb = new SolidBrush(m_Text))
                for (int i = 0; i < count && i / perRow < nRows; i++)
                {
                    float x = box.Left + (i % perRow) * w, y = box.Top + (i / perRow) * sh;
                    using (Brush b = new SolidBrush(color(i)))
                        g.FillRectangle(b, x + 2, y + sh / 2 - 4, 10, 8);
                    g.DrawString(label(i), m_Small, tb, x + 15, y);
                }
            return side ? RectangleF.FromLTRB(a.Left, a.Top, box.Left - 4, a.Bottom) : RectangleF.FromLTRB(a.Left, a.Top, a.Right, box.Top - 2);
        }

        // Contour colour scale at the right.
        RectangleF ScaleLegend(RectangleF a)
        {
            float sh = m_Small.GetHeight(g);
            RectangleF bar = new RectangleF(a.Right - 50, a.Top + sh, 14, a.Height - 3 * sh);
            for (int i = 0; i < (int)bar.Height; i++)
                using (Pen pen = new Pen(LevelColor(z1 - (z1 - z0) * i / bar.Height)))
                    g.DrawLine(pen, bar.Left, bar.Top + i, bar.Right, bar.Top + i);
            using (Brush b = new SolidBrush(m_Text))
            {
                g.DrawString(Num(z1, NiceStep(z1 - z0), false), m_Small, b, bar.Right + 2, bar.Top - sh / 2);
                g.DrawString(Num(z0, NiceStep(z1 - z0), false), m_Small, b, bar.Right + 2, bar.Bottom - sh / 2);
            }
            return RectangleF.FromLTRB(a.Left, a.Top, bar.Left - 8, a.Bottom);
        }

        void Annotations()
        {
            bool show = !Has(3290) || N(3290) != 0;
            float size = Has(3244) ? N(3244) / 100f : 1f;
            using (Font lf = new Font(m_Small.FontFamily, Math.Max(5, m_Small.Size * size)))
            {
                // horizontal (YAxis...) and vertical (XAxis...) line annotations
                for (int vert = 0; vert < 2; vert++)
                {
                    if (!show && N(vert == 0 ? 3227 : 3228) == 0)
                        continue;
                    double[] v = Arr(vert == 0 ? 3213 : 3218);
                    for (int i = 0; i < v.Length; i++)
                    {
                        int t = Int(vert == 0 ? 3216 : 3221, i);
                        if (t == (int)LineAnnotationType.NoLine)
                            continue;
                        Color c = Cell(vert == 0 ? 3217 : 3222, i, m_Text);
                        using (Pen pen = new Pen(c, t == (int)LineAnnotationType.MediumSolid ? 2 : 1))
                        using (Brush b = new SolidBrush(c))
                            if (vert == 0)
                            {
                                float y = PY(v[i], Math.Max(0, Math.Min(m_nAxes - 1, Int(3003, i))));
                                if (y < R.Top || y > R.Bottom) continue;
                                g.DrawLine(pen, R.Left, y, R.Right, y);
                                g.DrawString(Label(3214, i), lf, b, R.Left + 2, y - lf.GetHeight(g) - 1);
                            }
                            else
                            {
                                float x = PX(v[i]);
                                if (x < R.Left || x > R.Right) continue;
                                g.DrawLine(pen, x, R.Top, x, R.Bottom);
                            }
                    }
                }
                if (!show)
                    return;
                // graph annotations: text at a graph point with a symbol (any type but 0), or a
                // line from a line-type point (ThinSolidLine..ThickSolidLine) through the
                // LineContinue points after it
                double[] ax = Arr(3291), ay = Arr(3292);
                float gsize = Has(3242) ? N(3242) / 100f : 1f;
                PointF? from = null;
                int style = 0;
                using (Font gf = new Font(m_Small.FontFamily, Math.Max(5, m_Small.Size * gsize)))
                    for (int i = 0; i < Math.Min(ax.Length, ay.Length); i++)
                    {
                        int t = Int(3246, i);
                        string text = Label(3293, i);
                        float x = PX(ax[i]), y = PY(ay[i], 0);
                        bool line = t >= (int)GraphAnnotationType.ThinSolidLine && t <= (int)GraphAnnotationType.ThickSolidLine;
                        if (t == (int)GraphAnnotationType.LineContinue && from != null)
                            using (Pen pen = new Pen(Cell(3236, i, m_Text), style == 5 ? 2 : style == 6 ? 3 : 1) { DashStyle = style < 5 ? (DashStyle)style : DashStyle.Solid })
                                g.DrawLine(pen, from.Value, new PointF(x, y));
                        if (line)
                            style = t - (int)GraphAnnotationType.ThinSolidLine;
                        from = line || (t == (int)GraphAnnotationType.LineContinue && from != null) ? new PointF(x, y) : (PointF?)null;
                        if (t == 0 && text.Trim().Length == 0 || line || t == (int)GraphAnnotationType.LineContinue)
                            continue;
                        using (Brush b = new SolidBrush(Cell(3236, i, m_Text)))
                        {
                            if (t != 0)
                                g.FillRectangle(b, x - 3, y - 3, 6, 6);
                            SizeF sz = g.MeasureString(text, gf);
                            g.DrawString(text, gf, b, x - sz.Width / 2, t != 0 ? y - sz.Height - 3 : y - sz.Height / 2);
                        }
                    }
            }
        }

        // Table annotations (each shown table) at the top right of the grid.
        void Tables()
        {
            float top = R.Top + 4;
            for (int w = 0; w < 20; w++)
            {
                int k = 10000 * w;
                int rows = N(2951 + k), cols = N(2952 + k);
                if (N(2968 + k) == 0 || rows <= 0 || cols <= 0)
                    continue;
                float rh = m_Small.GetHeight(g) + 4;
                float[] cw = new float[cols];
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < cols; c++)
                        cw[c] = Math.Max(cw[c], Int(2953 + k, r * cols + c) != 0 ? 14 : g.MeasureString(Label(2954 + k, r * cols + c), m_Small).Width + 4);
                float width = 0;
                foreach (float f in cw) width += f;
                RectangleF box = new RectangleF(R.Right - width - 6, top, width + 2, rows * rh);
                using (Brush bb = new SolidBrush(Col(2963 + k, m_Back)))
                    g.FillRectangle(bb, box);
                if (N(2962 + k) != (int)TABorder.NoBorder)
                    using (Pen pen = new Pen(m_Fore))
                        g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                for (int r = 0; r < rows; r++)
                {
                    float x = box.Left + 1;
                    for (int c = 0; c < cols; c++)
                    {
                        int i = r * cols + c;
                        using (Brush b = new SolidBrush(Cell(2955 + k, i, m_Text)))
                            if (Int(2953 + k, i) != 0)
                                g.FillRectangle(b, x + 2, box.Top + r * rh + rh / 2 - 5, 10, 10);
                            else
                                g.DrawString(Label(2954 + k, i), m_Small, b, x + 2, box.Top + r * rh + 2);
                        x += cw[c];
                    }
                }
                top = box.Bottom + 4;
            }
        }

        // Pies, one per subset; slices are the points (X data, else Y data).
        void Pie(RectangleF a)
        {
            double[] v = Arr(2135);
            bool any = false;
            foreach (double d in v) any |= d > 0;
            if (!any)
                v = Arr(2140);
            a = Legend(a, V(2130) is string[] ? P : 0, i => Label(2130, i), i => Cell(2190, i, s_Palette[i % s_Palette.Length]));
            int pies = Math.Max(1, S);
            float cellW = a.Width / pies, d0 = Math.Min(cellW, a.Height) * 0.75f;
            using (Brush tb = new SolidBrush(m_Text))
            using (Pen pen = new Pen(m_Back))
                for (int s = 0; s < pies; s++)
                {
                    double sum = 0;
                    for (int p = 0; p < P; p++)
                        sum += s * P + p < v.Length ? Math.Max(0, v[s * P + p]) : 0;
                    if (sum <= 0)
                        continue;
                    RectangleF pr = new RectangleF(a.Left + s * cellW + (cellW - d0) / 2, a.Top + (a.Height - d0) / 2, d0, d0);
                    float start = -90;
                    for (int p = 0; p < P; p++)
                    {
                        double val = s * P + p < v.Length ? Math.Max(0, v[s * P + p]) : 0;
                        float sweep = (float)(val / sum * 360);
                        if (sweep <= 0)
                            continue;
                        using (Brush b = new SolidBrush(Cell(2190, p, s_Palette[p % s_Palette.Length])))
                            g.FillPie(b, pr.X, pr.Y, pr.Width, pr.Height, start, sweep);
                        g.DrawPie(pen, pr.X, pr.Y, pr.Width, pr.Height, start, sweep);
                        double mid = (start + sweep / 2) * Math.PI / 180;
                        string text = Label(2130, p);
                        SizeF sz = g.MeasureString(text, m_Small);
                        g.DrawString(text, m_Small, tb, (float)(pr.X + d0 / 2 + Math.Cos(mid) * d0 * 0.62) - sz.Width / 2, (float)(pr.Y + d0 / 2 + Math.Sin(mid) * d0 * 0.62) - sz.Height / 2);
                        start += sweep;
                    }
                }
        }

        // 3-D: each subset is a row in depth (back to front), each point a column, Y the height.
        void ThreeD(RectangleF a)
        {
            double[] Y = Arr(2140);
            double lo = double.MaxValue, hi = double.MinValue;
            for (int i = 0; i < Math.Min(Y.Length, S * P); i++)
            {
                lo = Math.Min(lo, Y[i]);
                hi = Math.Max(hi, Y[i]);
            }
            if (lo > hi) { lo = 0; hi = 1; }
            Nice(ref lo, ref hi);
            int msc = N(3050);
            if (msc == 1 || msc == 3) lo = D(3055);
            if (msc == 2 || msc == 3) hi = D(3060);
            if (!(hi > lo)) hi = lo + 1;
            z0 = lo;
            z1 = hi;
            double rot = (Has(4001) ? N(4001) : 30) * Math.PI / 180;
            double vh = Has(4008) ? Math.Max(1, Math.Min(40, N(4008))) : 16;
            float fh = m_Font.GetHeight(g), numW = g.MeasureString("-000.00", m_Small).Width;
            float depth = Math.Min(a.Width, a.Height) * 0.3f;
            float dx = (float)(depth * Math.Cos(rot)), dy = (float)(depth * (0.1 + vh / 80));
            RectangleF F = RectangleF.FromLTRB(a.Left + numW + fh + Math.Max(0, -dx), a.Top + dy, a.Right - Math.Max(0, dx) - 4, a.Bottom - 2 * fh - 4);
            if (F.Width < 10 || F.Height < 10)
                return;
            Func<int, float> px = p => F.Left + (P > 1 ? p * F.Width / (P - 1) : 0);
            Func<double, float> py = v => (float)(F.Bottom - (Math.Max(lo, Math.Min(hi, v)) - lo) / (hi - lo) * F.Height);
            using (Pen pen = new Pen(m_Fore))
            {
                g.DrawLine(pen, F.Left, F.Bottom, F.Left + dx, F.Bottom - dy);
                g.DrawLine(pen, F.Left + dx, F.Bottom - dy, F.Left + dx, F.Top - dy);
                g.DrawLine(pen, F.Left + dx, F.Bottom - dy, F.Right + dx, F.Bottom - dy);
                for (int s = S - 1; s >= 0; s--)
                {
                    float t = S > 1 ? s / (float)(S - 1) : 0, ox = dx * t, oy = -dy * t;
                    for (int p = 0; p + 1 < P; p++)
                    {
                        int i = s * P + p;
                        if (i + 1 >= Y.Length)
                            break;
                        PointF[] q = { new PointF(px(p) + ox, F.Bottom + oy), new PointF(px(p) + ox, py(Y[i]) + oy), new PointF(px(p + 1) + ox, py(Y[i + 1]) + oy), new PointF(px(p + 1) + ox, F.Bottom + oy) };
                        using (Brush b = new SolidBrush(LevelColor(Y[i])))
                            g.FillPolygon(b, q);
                        g.DrawLine(pen, q[1], q[2]);
                    }
                }
                g.DrawRectangle(pen, F.X, F.Y, F.Width, F.Height);
            }
            double step;
            using (Brush b = new SolidBrush(m_Text))
            {
                StringFormat rt = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                StringFormat ct = new StringFormat { Alignment = StringAlignment.Center };
                foreach (double v in Ticks(lo, hi, out step))
                    g.DrawString(Num(v, step, true), m_Small, b, F.Left - 3, py(v), rt);
                g.DrawString(Str(3000), m_Font, b, F.Left + F.Width / 2, F.Bottom + 3, ct);
                g.DrawString(Str(4000), m_Font, b, F.Right + dx / 2, F.Bottom - dy / 2, ct);
                GraphicsState st = g.Save();
                g.TranslateTransform(F.Left - numW - fh, F.Top + F.Height / 2);
                g.RotateTransform(-90);
                g.DrawString(Str(3005), m_Font, b, 0, 0, ct);
                g.Restore(st);
            }
        }
    }
}
