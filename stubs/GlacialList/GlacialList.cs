// Stand-in for the GlacialList grid control (namespace GridCtrl), which is not to be had here: a
// control that draws its items as rows of sub-item cells and selects the row clicked.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GridCtrl
{
    public class GLSubItem
    {
        public string Text { get; set; } = "";
        public bool Checked { get; set; }
    }

    public class GLItem
    {
        public List<GLSubItem> SubItems { get; } = new List<GLSubItem>();
        public bool Selected { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
    }

    public class GlacialList : Control
    {
        public GlacialList()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
        }

        public List<GLItem> Items { get; } = new List<GLItem>();
        public Color AlternateBackground { get; set; } = Color.Empty;

        private int RowHeight { get { return Font.Height + 4; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int iColumns = 1;
            foreach (GLItem item in Items)
                iColumns = System.Math.Max(iColumns, item.SubItems.Count);
            int iColumnWidth = ClientSize.Width / iColumns;
            for (int i = 0; i < Items.Count; i++)
            {
                GLItem item = Items[i];
                Rectangle row = new Rectangle(0, i * RowHeight, ClientSize.Width, RowHeight);
                Color back = item.Selected ? SystemColors.Highlight : !item.BackColor.IsEmpty ? item.BackColor
                    : (i % 2 == 1 && !AlternateBackground.IsEmpty) ? AlternateBackground : BackColor;
                Color fore = item.Selected ? SystemColors.HighlightText : item.ForeColor.IsEmpty ? ForeColor : item.ForeColor;
                using (SolidBrush brush = new SolidBrush(back))
                    e.Graphics.FillRectangle(brush, row);
                for (int j = 0; j < item.SubItems.Count; j++)
                {
                    Rectangle cell = new Rectangle(j * iColumnWidth + 2, row.Y, iColumnWidth - 4, RowHeight);
                    if (item.SubItems[j].Checked)
                    {
                        ControlPaint.DrawCheckBox(e.Graphics, cell.X, cell.Y + 2, RowHeight - 4, RowHeight - 4, ButtonState.Checked);
                        cell.X += RowHeight;
                        cell.Width -= RowHeight;
                    }
                    TextRenderer.DrawText(e.Graphics, item.SubItems[j].Text, Font, cell, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; i < Items.Count; i++)
                Items[i].Selected = (i == e.Y / RowHeight);
            Invalidate();
        }
    }
}
