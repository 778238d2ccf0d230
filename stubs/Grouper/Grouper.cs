// Stand-in for CodeVendor.Controls.Grouper (a third-party group box): a panel with a rounded,
// gradient-filled background, an optional shadow, a border and a title.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CodeVendor.Controls
{
    public class Grouper : Panel
    {
        public enum GroupBoxGradientMode { ForwardDiagonal }

        public Grouper()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Color BackgroundColor { get; set; } = Color.White;
        public Color BackgroundGradientColor { get; set; } = Color.White;
        public GroupBoxGradientMode BackgroundGradientMode { get; set; }
        public Color BorderColor { get; set; } = Color.DarkGray;
        public float BorderThickness { get; set; } = 1F;
        public Color CustomGroupBoxColor { get; set; } = Color.White;
        public Image GroupImage { get; set; }
        public string GroupTitle { get; set; } = "";
        public bool PaintGroupBox { get; set; }
        public int RoundCorners { get; set; } = 10;
        public Color ShadowColor { get; set; } = Color.DarkGray;
        public bool ShadowControl { get; set; }
        public int ShadowThickness { get; set; } = 3;

        private GraphicsPath RoundedRectangle(Rectangle r)
        {
            int d = System.Math.Max(1, System.Math.Min(2 * RoundCorners, System.Math.Min(r.Width, r.Height)));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int iShadow = ShadowControl ? ShadowThickness : 0;
            Rectangle box = new Rectangle(0, 0, Width - 1 - iShadow, Height - 1 - iShadow);
            if (box.Width < 2 || box.Height < 2)
                return;
            if (ShadowControl)
            {
                using (GraphicsPath shadow = RoundedRectangle(new Rectangle(iShadow, iShadow, box.Width, box.Height)))
                using (SolidBrush brush = new SolidBrush(ShadowColor))
                    g.FillPath(brush, shadow);
            }
            using (GraphicsPath path = RoundedRectangle(box))
            {
                Brush fill = PaintGroupBox ? new SolidBrush(CustomGroupBoxColor)
                    : (Brush)new LinearGradientBrush(box, BackgroundColor, BackgroundGradientColor, LinearGradientMode.ForwardDiagonal);
                using (fill)
                    g.FillPath(fill, path);
                using (Pen pen = new Pen(BorderColor, BorderThickness))
                    g.DrawPath(pen, path);
            }
            int x = 8;
            if (GroupImage != null)
            {
                g.DrawImage(GroupImage, x, 4, 16, 16);
                x += 20;
            }
            TextRenderer.DrawText(g, GroupTitle, Font, new Point(x, 6), ForeColor);
        }
    }
}
