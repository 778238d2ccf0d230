// Stand-in for XComponent.SliderBar.MACTrackBar (a third-party slider): a horizontal track bar
// that is dragged or clicked with the mouse and raises ValueChanged with the new value.
using System.Drawing;
using System.Windows.Forms;

namespace XComponent.SliderBar
{
    public delegate void ValueChangedHandler(object sender, decimal value);

    public class MACTrackBar : Control
    {
        private int m_iValue;

        public event ValueChangedHandler ValueChanged;

        public MACTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Color BorderColor { get; set; } = SystemColors.ActiveBorder;
        public int IndentHeight { get; set; } = 6;
        public Color TickColor { get; set; } = Color.Black;
        public int TickHeight { get; set; } = 4;
        public Color TrackerColor { get; set; } = Color.DarkGreen;
        public Size TrackerSize { get; set; } = new Size(10, 20);
        public Color TrackLineColor { get; set; } = Color.DarkGray;
        public int TrackLineHeight { get; set; } = 4;
        public int TickFrequency { get; set; } = 1;
        public TickStyle TickStyle { get; set; } = TickStyle.TopLeft;
        public TickStyle TextTickStyle { get; set; } = TickStyle.None;
        public int Minimum { get; set; } = 0;
        public int Maximum { get; set; } = 10;

        public int Value
        {
            get { return m_iValue; }
            set
            {
                int iValue = System.Math.Max(Minimum, System.Math.Min(Maximum, value));
                if (iValue == m_iValue)
                    return;
                m_iValue = iValue;
                Invalidate();
                if (ValueChanged != null)
                    ValueChanged(this, m_iValue);
            }
        }

        private int Left0 { get { return IndentHeight + TrackerSize.Width / 2; } }
        private int TrackWidth { get { return System.Math.Max(1, Width - 2 * Left0); } }

        private int XOf(int iValue)
        {
            return Left0 + (int)((long)(iValue - Minimum) * TrackWidth / System.Math.Max(1, Maximum - Minimum));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Color fore = Enabled ? ForeColor : SystemColors.GrayText;
            int yTrack = Height - IndentHeight - TrackerSize.Height / 2;
            using (SolidBrush brush = new SolidBrush(TrackLineColor))
                g.FillRectangle(brush, Left0, yTrack - TrackLineHeight / 2, TrackWidth, TrackLineHeight);
            int yTicks = yTrack - TrackerSize.Height / 2 - 2;
            if (TickFrequency > 0)
            {
                using (Pen pen = new Pen(TickColor))
                {
                    for (int v = Minimum; v <= Maximum; v += TickFrequency)
                    {
                        if (TickStyle != TickStyle.None)
                            g.DrawLine(pen, XOf(v), yTicks - TickHeight, XOf(v), yTicks);
                        if (TextTickStyle != TickStyle.None)
                        {
                            Size size = TextRenderer.MeasureText(v.ToString(), Font);
                            TextRenderer.DrawText(g, v.ToString(), Font, new Point(XOf(v) - size.Width / 2, yTicks - TickHeight - size.Height), fore);
                        }
                    }
                }
            }
            Rectangle tracker = new Rectangle(XOf(m_iValue) - TrackerSize.Width / 2, yTrack - TrackerSize.Height / 2, TrackerSize.Width, TrackerSize.Height);
            using (SolidBrush brush = new SolidBrush(Enabled ? TrackerColor : SystemColors.GrayText))
                g.FillRectangle(brush, tracker);
            using (Pen pen = new Pen(BorderColor))
                g.DrawRectangle(pen, tracker);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            OnMouseMove(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                Value = Minimum + (int)System.Math.Round((double)(e.X - Left0) * (Maximum - Minimum) / TrackWidth);
        }
    }
}
