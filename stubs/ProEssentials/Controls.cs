// Stand-in for the ProEssentials chart controls Pego (graph), Pesgo (scientific graph), Pepco (pie)
// and Pe3do (3-D): each gets its own engine handle and paints itself from its properties.
using System.Drawing;
using System.Windows.Forms;

namespace Pridetix.ProEssentials
{
    public abstract class PeControl : PEBase
    {
        // 0 graph, 1 scientific graph, 2 pie, 3 3-D
        internal readonly int m_nKind;
        // Grid rectangle and scales of the last paint (ConvPixelToGraph).
        internal RectangleF m_rcPlot;
        internal double m_dX0, m_dX1, m_dY0, m_dY1;
        internal bool m_bInvertedY;

        internal PeControl(int kind)
        {
            m_nKind = kind;
            m_hPE = Api.PEcreate(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            PeColor = new BaseGraphColorItems();
            PeColor.OwnerObject = this;
            PeData = kind == 3 ? new Pe3dData(this) : new DataItems(this);
            PeString = new StringItems(this);
            PeGrid = new GridItems(this);
            PeLegend = new LegendItems(this);
            PeFont = new FontItems(this);
            PeAnnotation = new AnnotationItems(this);
            PeUserInterface = new UserInterfaceItems(this);
            PeSpecial = new SpecialItems(this);
            PeConfigure = new ConfigureItems(this);
            PeFunction = new FunctionItems(this);
        }

        public BaseGraphColorItems PeColor { get; }
        public DataItems PeData { get; }
        public StringItems PeString { get; }
        public GridItems PeGrid { get; }
        public LegendItems PeLegend { get; }
        public FontItems PeFont { get; }
        public AnnotationItems PeAnnotation { get; }
        public UserInterfaceItems PeUserInterface { get; }
        public SpecialItems PeSpecial { get; }
        public ConfigureItems PeConfigure { get; }
        public FunctionItems PeFunction { get; }

        /// <summary>
        /// Repaints the chart; from another thread the repaint is posted to the control's thread.
        /// </summary>
        internal void Redraw()
        {
            if (!IsHandleCreated || IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            new Painter(this).Paint(e.Graphics);
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Api.Set(m_hPE, 2637, e.Location);
            base.OnMouseMove(e);
        }
    }

    public class Pego : PeControl
    {
        public Pego() : base(0)
        {
            PePlot = new GraphPlotItems(this);
        }

        public GraphPlotItems PePlot { get; }
    }

    public class Pesgo : PeControl
    {
        public Pesgo() : base(1)
        {
            PePlot = new SGraphPlotItems(this);
        }

        public SGraphPlotItems PePlot { get; }
    }

    public class Pepco : PeControl
    {
        public Pepco() : base(2)
        {
            PePlot = new PlotItems(this);
        }

        public PlotItems PePlot { get; }
    }

    public class Pe3do : PeControl
    {
        public Pe3do() : base(3)
        {
            PePlot = new PlotItems(this);
        }

        public new Pe3dData PeData { get { return (Pe3dData)base.PeData; } }
        public PlotItems PePlot { get; }
    }
}
