// Stand-in for DorriLix.CustomPanel (a third-party rounded-corner panel): a Panel whose corners
// are rounded with the radius Curvature.
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DorriLix
{
    public class CustomPanel : Panel
    {
        private int m_iCurvature;

        public int Curvature
        {
            get { return m_iCurvature; }
            set { m_iCurvature = value; OnResize(System.EventArgs.Empty); }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            int d = 2 * m_iCurvature;
            if (d <= 0 || Width <= d || Height <= d) { Region = null; return; }
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(Width - d, 0, d, d, 270, 90);
            path.AddArc(Width - d, Height - d, d, d, 0, 90);
            path.AddArc(0, Height - d, d, d, 90, 90);
            path.CloseFigure();
            Region = new System.Drawing.Region(path);
        }
    }
}
