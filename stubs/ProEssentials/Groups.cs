// Stand-in for the ProEssentials wrapper's property groups (PeData, PeString, PeGrid, PePlot, ...):
// every member maps to its engine property id (Props.cs) and is read and written through Api.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Pridetix.ProEssentials.Enums;

namespace Pridetix.ProEssentials
{
    [TypeConverter(typeof(MyConverter))]
    public class PeGroup
    {
        internal PEBase Owner;

        internal PeGroup(PEBase owner)
        {
            Owner = owner;
        }

        internal int N(int id) { return Api.PEnget(Owner.m_hPE, id); }
        internal void N(int id, int value) { Api.PEnset(Owner.m_hPE, id, value); }
        internal bool B(int id) { return N(id) != 0; }
        internal void B(int id, bool value) { N(id, value ? 1 : 0); }
        internal double D(int id) { return Convert.ToDouble(Api.Get(Owner.m_hPE, id) ?? 0.0); }
        internal void D(int id, double value) { Api.Set(Owner.m_hPE, id, value); }
        internal string S(int id) { return Api.Get(Owner.m_hPE, id) as string ?? ""; }
        internal void S(int id, string value) { Api.PEszset(Owner.m_hPE, id, value); }
        internal T A<T>(T array) where T : PeArray { array.OwnerObject = Owner; return array; }
    }

    public class DataItems : PeGroup
    {
        internal DataItems(PEBase owner) : base(owner)
        {
            X = A(new TwoDimensionalFloatArray(2135));
            Y = A(new TwoDimensionalFloatArray(2140));
            Z = A(new TwoDimensionalFloatArray(2900));
            Xii = A(new TwoDimensionalDoubleArray(3013));
        }

        public int Subsets { get { return N(2115); } set { N(2115, value); } }
        public int Points { get { return N(2120); } set { N(2120, value); } }
        public TwoDimensionalFloatArray X { get; }
        public TwoDimensionalFloatArray Y { get; }
        public TwoDimensionalFloatArray Z { get; }
        public TwoDimensionalDoubleArray Xii { get; }
        public bool UsingXDataii { get { return B(3016); } set { B(3016, value); } }
        /// <summary>X values are OLE dates.</summary>
        public bool DateTimeMode { get { return B(3018); } set { B(3018, value); } }
        public DataPrecision Precision { get { return (DataPrecision)N(2425); } set { N(2425, (int)value); } }
    }

    /// <summary>
    /// PeData of the 3-D chart.
    /// </summary>
    public class Pe3dData : DataItems
    {
        /// <summary>Sweeps (points) a spectrogram keeps.</summary>
        public const int MAX_SWEEPS = 60;

        internal Pe3dData(PEBase owner) : base(owner) { }
    }

    public class StringItems : PeGroup
    {
        internal StringItems(PEBase owner) : base(owner)
        {
            SubsetLabels = A(new OneDimensionalStringArray(2125));
            PointLabels = A(new OneDimensionalStringArray(2130));
            MultiBottomTitles = A(new OneDimensionalStringArray(2631));
            ContourLabels = A(new OneDimensionalStringArray(3691));
        }

        public string MainTitle { get { return S(2105); } set { S(2105, value); } }
        public string SubTitle { get { return S(2110); } set { S(2110, value); } }
        public string XAxisLabel { get { return S(3000); } set { S(3000, value); } }
        public string YAxisLabel { get { return S(3005); } set { S(3005, value); } }
        public OneDimensionalStringArray SubsetLabels { get; }
        public OneDimensionalStringArray PointLabels { get; }
        /// <summary>Lines under the chart; "left|center|right" splits one line in three.</summary>
        public OneDimensionalStringArray MultiBottomTitles { get; }
        public OneDimensionalStringArray ContourLabels { get; }
    }

    public class GridItems : PeGroup
    {
        internal GridItems(PEBase owner) : base(owner)
        {
            Configure = new GridConfigureItems(owner);
            Option = new GridOptionItems(owner);
            Zoom = new GridZoomItems(owner);
            MultiAxesSubsets = A(new OneDimensionalIntArray(3001));
            OverlapMultiAxes = A(new OneDimensionalIntArray(3059));
        }

        public GridConfigureItems Configure { get; }
        public GridOptionItems Option { get; }
        public GridZoomItems Zoom { get; }
        /// <summary>The Y axis that the axis settings (scale, label, ShowYAxis...) apply to.</summary>
        public int WorkingAxis { get { return N(3006); } set { N(3006, value); } }
        public GridLineControl LineControl { get { return (GridLineControl)N(3100); } set { N(3100, (int)value); } }
        public bool InFront { get { return B(3110); } set { B(3110, value); } }
        /// <summary>Number of subsets on each Y axis, axis by axis.</summary>
        public OneDimensionalIntArray MultiAxesSubsets { get; }
        public OneDimensionalIntArray OverlapMultiAxes { get; }
    }

    public class GridConfigureItems : PeGroup
    {
        internal GridConfigureItems(PEBase owner) : base(owner) { }

        public ManualScaleControl ManualScaleControlY { get { return (ManualScaleControl)N(3050); } set { N(3050, (int)value); } }
        public ManualScaleControl ManualScaleControlX { get { return (ManualScaleControl)N(3615); } set { N(3615, (int)value); } }
        public ManualScaleControl ManualScaleControlZ { get { return (ManualScaleControl)N(3684); } set { N(3684, (int)value); } }
        public double ManualMinY { get { return D(3055); } set { D(3055, value); } }
        public double ManualMaxY { get { return D(3060); } set { D(3060, value); } }
        public double ManualMinX { get { return D(3620); } set { D(3620, value); } }
        public double ManualMaxX { get { return D(3625); } set { D(3625, value); } }
        public double ManualMinZ { get { return D(3682); } set { D(3682, value); } }
        public double ManualMaxZ { get { return D(3683); } set { D(3683, value); } }
        public int AutoMinMaxPadding { get { return N(3063); } set { N(3063, value); } }
        public string ManualMaxDataString { get { return S(3410); } set { S(3410, value); } }
        public string ManualMaxPointLabel { get { return S(3409); } set { S(3409, value); } }
        public bool ManualXAxisTicknLine { get { return B(3644); } set { B(3644, value); } }
        public double ManualXAxisTick { get { return D(3645); } set { D(3645, value); } }
        public double ManualXAxisLine { get { return D(3646); } set { D(3646, value); } }
        public double ManualZAxisLine { get { return D(3685); } set { D(3685, value); } }
    }

    public class GridOptionItems : PeGroup
    {
        internal GridOptionItems(PEBase owner) : base(owner) { }

        public bool CustomGridNumbersX { get { return B(3163); } set { B(3163, value); } }
        public bool CustomGridNumbersY { get { return B(3160); } set { B(3160, value); } }
        public bool InvertedYAxis { get { return B(3033); } set { B(3033, value); } }
        public ShowAxis ShowXAxis { get { return (ShowAxis)N(3029); } set { N(3029, (int)value); } }
        public ShowAxis ShowYAxis { get { return (ShowAxis)N(3027); } set { N(3027, (int)value); } }
        public bool YAxisLongTicks { get { return B(3043); } set { B(3043, value); } }
    }

    public class GridZoomItems : PeGroup
    {
        internal GridZoomItems(PEBase owner) : base(owner) { }

        /// <summary>When true the chart shows only MinX..MaxX and MinY..MaxY.</summary>
        public bool Mode { get { return B(3283); } set { B(3283, value); } }
        public double MinX { get { return D(3248); } set { D(3248, value); } }
        public double MaxX { get { return D(3249); } set { D(3249, value); } }
        public double MinY { get { return D(3284); } set { D(3284, value); } }
        public double MaxY { get { return D(3285); } set { D(3285, value); } }
    }

    public class PlotItems : PeGroup
    {
        internal PlotItems(PEBase owner) : base(owner)
        {
            Allow = new PlotAllowItems(owner);
            Option = new PlotOptionItems(owner);
        }

        public PlotAllowItems Allow { get; }
        public PlotOptionItems Option { get; }
        public PointSize PointSize { get { return (PointSize)N(3269); } set { N(3269, (int)value); } }
        public SpecificPlotMode SpecificPlotMode { get { return (SpecificPlotMode)N(3021); } set { N(3021, (int)value); } }
        public ShowPieLabels ShowPieLabels { get { return (ShowPieLabels)N(3921); } set { N(3921, (int)value); } }
    }

    public class GraphPlotItems : PlotItems
    {
        internal GraphPlotItems(PEBase owner) : base(owner) { }

        public GraphPlottingMethod Method { get { return (GraphPlottingMethod)N(3090); } set { N(3090, (int)value); } }
    }

    public class SGraphPlotItems : PlotItems
    {
        internal SGraphPlotItems(PEBase owner) : base(owner)
        {
            Methods = A(new OneDimensionalEnumArray<SGraphPlottingMethods>(3103));
        }

        public SGraphPlottingMethod Method { get { return (SGraphPlottingMethod)N(3090); } set { N(3090, (int)value); } }
        /// <summary>Plotting method of each subset.</summary>
        public OneDimensionalEnumArray<SGraphPlottingMethods> Methods { get; }
    }

    /// <summary>
    /// Which plotting methods the user may pick.
    /// </summary>
    public class PlotAllowItems : PeGroup
    {
        internal PlotAllowItems(PEBase owner) : base(owner) { }

        public bool Area { get { return B(3254); } set { B(3254, value); } }
        public bool Bar { get { return B(3022); } set { B(3022, value); } }
        public bool BestFitCurve { get { return B(3272); } set { B(3272, value); } }
        public bool BestFitLine { get { return B(3281); } set { B(3281, value); } }
        public bool ContourColors { get { return B(3681); } set { B(3681, value); } }
        public bool ContourLines { get { return B(3680); } set { B(3680, value); } }
        public bool Histogram { get { return B(3401); } set { B(3401, value); } }
        public bool HorzBarStacked { get { return B(3419); } set { B(3419, value); } }
        public bool Line { get { return B(3279); } set { B(3279, value); } }
        public bool Point { get { return B(3280); } set { B(3280, value); } }
        public bool PointsPlusLine { get { return B(3287); } set { B(3287, value); } }
        public bool PointsPlusSpline { get { return B(3288); } set { B(3288, value); } }
        public bool Ribbon { get { return B(3091); } set { B(3091, value); } }
        public bool Spline { get { return B(3274); } set { B(3274, value); } }
        /// <summary>The engine keeps the opposite flag (no stacked data).</summary>
        public bool StackedData { get { return !B(3305); } set { B(3305, !value); } }
        public bool Stick { get { return B(3648); } set { B(3648, value); } }
    }

    public class PlotOptionItems : PeGroup
    {
        internal PlotOptionItems(PEBase owner) : base(owner) { }

        public int GradientBars { get { return N(3178); } set { N(3178, value); } }
        public bool GraphDataLabels { get { return B(3630); } set { B(3630, value); } }
        public bool SpecificPlotModeColor { get { return B(3062); } set { B(3062, value); } }
    }

    public class LegendItems : PeGroup
    {
        internal LegendItems(PEBase owner) : base(owner)
        {
            SubsetLineTypes = A(new OneDimensionalEnumArray<LineType>(3271));
        }

        /// <summary>The legend shows the contour colour scale instead of the subsets.</summary>
        public bool ContourStyle { get { return B(3690); } set { B(3690, value); } }
        public LegendLocation Location { get { return (LegendLocation)N(3082); } set { N(3082, (int)value); } }
        public bool SimpleLine { get { return B(2973); } set { B(2973, value); } }
        public bool SimplePoint { get { return B(2974); } set { B(2974, value); } }
        public LegendStyle Style { get { return (LegendStyle)N(2975); } set { N(2975, (int)value); } }
        public OneDimensionalEnumArray<LineType> SubsetLineTypes { get; }
    }

    public class FontItems : PeGroup
    {
        internal FontItems(PEBase owner) : base(owner) { }

        public FontSize FontSize { get { return (FontSize)N(2435); } set { N(2435, (int)value); } }
        /// <summary>Percent of the normal text size (100 = same).</summary>
        public int GraphAnnotationTextSize { get { return N(3242); } set { N(3242, value); } }
        public int LineAnnotationTextSize { get { return N(3244); } set { N(3244, value); } }
    }

    public class AnnotationItems : PeGroup
    {
        internal AnnotationItems(PEBase owner) : base(owner)
        {
            Graph = new GraphAnnotationItems(owner);
            Line = new LineAnnotationItems(owner);
            Table = new TableAnnotationItems(owner);
        }

        /// <summary>Shows the graph and line annotations.</summary>
        public bool Show { get { return B(3290); } set { B(3290, value); } }
        public GraphAnnotationItems Graph { get; }
        public LineAnnotationItems Line { get; }
        public TableAnnotationItems Table { get; }
    }

    /// <summary>
    /// Text and symbols placed at graph coordinates; Type is a GraphAnnotationType value.
    /// </summary>
    public class GraphAnnotationItems : PeGroup
    {
        internal GraphAnnotationItems(PEBase owner) : base(owner)
        {
            X = A(new OneDimensionalDoubleArray(3291));
            Y = A(new OneDimensionalDoubleArray(3292));
            Text = A(new OneDimensionalStringArray(3293));
            Color = A(new OneDimensionalColorArray(3236));
            Type = A(new OneDimensionalIntArray(3246));
        }

        public OneDimensionalDoubleArray X { get; }
        public OneDimensionalDoubleArray Y { get; }
        public OneDimensionalStringArray Text { get; }
        public OneDimensionalColorArray Color { get; }
        public OneDimensionalIntArray Type { get; }
    }

    /// <summary>
    /// Horizontal (YAxis...) and vertical (XAxis...) lines across the grid.
    /// </summary>
    public class LineAnnotationItems : PeGroup
    {
        internal LineAnnotationItems(PEBase owner) : base(owner)
        {
            YAxis = A(new OneDimensionalDoubleArray(3213));
            YAxisText = A(new OneDimensionalStringArray(3214));
            YAxisType = A(new OneDimensionalEnumArray<LineAnnotationType>(3216));
            YAxisColor = A(new OneDimensionalColorArray(3217));
            YAxisAxis = A(new OneDimensionalIntArray(3003));
            XAxis = A(new OneDimensionalDoubleArray(3218));
            XAxisType = A(new OneDimensionalEnumArray<LineAnnotationType>(3221));
            XAxisColor = A(new OneDimensionalColorArray(3222));
        }

        public int TextSize { get { return N(3244); } set { N(3244, value); } }
        public bool XAxisShow { get { return B(3228); } set { B(3228, value); } }
        public OneDimensionalDoubleArray YAxis { get; }
        public OneDimensionalStringArray YAxisText { get; }
        public OneDimensionalEnumArray<LineAnnotationType> YAxisType { get; }
        public OneDimensionalColorArray YAxisColor { get; }
        public OneDimensionalIntArray YAxisAxis { get; }
        public OneDimensionalDoubleArray XAxis { get; }
        public OneDimensionalEnumArray<LineAnnotationType> XAxisType { get; }
        public OneDimensionalColorArray XAxisColor { get; }
    }

    /// <summary>
    /// Table annotations; every member applies to the table chosen by Working.
    /// </summary>
    public class TableAnnotationItems : PeGroup
    {
        internal TableAnnotationItems(PEBase owner) : base(owner)
        {
            Type = A(new TwoDimensionalEnumArray<LegendAnnotationType>(2953, 2952));
            Text = A(new TwoDimensionalStringArray(2954, 2952));
            Color = A(new TwoDimensionalColorArray(2955, 2952));
            ColumnWidth = A(new OneDimensionalIntArray(2959));
        }

        public int Working { get { return N(2977); } set { N(2977, value); } }
        public int Rows { get { return N(2951); } set { N(2951, value); } }
        public int Columns { get { return N(2952); } set { N(2952, value); } }
        public bool Show { get { return B(2968); } set { B(2968, value); } }
        public TwoDimensionalEnumArray<LegendAnnotationType> Type { get; }
        public TwoDimensionalStringArray Text { get; }
        public TwoDimensionalColorArray Color { get; }
        public OneDimensionalIntArray ColumnWidth { get; }
        public SGraphTALocation Location { get { return (SGraphTALocation)N(2961); } set { N(2961, (int)value); } }
        public SGraphTAAxisLocation AxisLocation { get { return (SGraphTAAxisLocation)N(2966); } set { N(2966, (int)value); } }
        public TABorder Border { get { return (TABorder)N(2962); } set { N(2962, (int)value); } }
        public System.Drawing.Color BackColor { get { return PeArray.ToColor(N(2963)); } set { N(2963, PeArray.FromColor(value)); } }
    }

    public class UserInterfaceItems : PeGroup
    {
        internal UserInterfaceItems(PEBase owner) : base(owner)
        {
            Allow = new UIAllowItems(owner);
            Dialog = new UIDialogItems(owner);
            Scrollbar = new UIScrollbarItems(owner);
            HotSpot = new UIHotSpotItems(owner);
            Cursor = new UICursorItems(owner);
        }

        public UIAllowItems Allow { get; }
        public UIDialogItems Dialog { get; }
        public UIScrollbarItems Scrollbar { get; }
        public UIHotSpotItems HotSpot { get; }
        public UICursorItems Cursor { get; }
    }

    public class UIAllowItems : PeGroup
    {
        internal UIAllowItems(PEBase owner) : base(owner) { }

        public bool FocalRect { get { return B(2632); } set { B(2632, value); } }
        public AllowZooming Zooming { get { return (AllowZooming)N(3282); } set { N(3282, (int)value); } }
        public ZoomStyle ZoomStyle { get { return (ZoomStyle)N(3154); } set { N(3154, (int)value); } }
    }

    public class UIDialogItems : PeGroup
    {
        internal UIDialogItems(PEBase owner) : base(owner) { }

        public bool PointsToGraph { get { return B(2933); } set { B(2933, value); } }
    }

    public class UIScrollbarItems : PeGroup
    {
        internal UIScrollbarItems(PEBase owner) : base(owner) { }

        /// <summary>3-D view angle in degrees.</summary>
        public int DegreeOfRotation { get { return N(4001); } set { N(4001, value); } }
        /// <summary>3-D view height (1 low .. 40 high).</summary>
        public int ViewingHeight { get { return N(4008); } set { N(4008, value); } }
        public bool HorzScrollBar { get { return B(4006); } set { B(4006, value); } }
        public bool VertScrollBar { get { return B(4007); } set { B(4007, value); } }
        /// <summary>Points shown at once (0 = all).</summary>
        public int PointsToGraph { get { return N(3325); } set { N(3325, value); } }
        public PointsToGraphInit PointsToGraphInit { get { return (PointsToGraphInit)N(3310); } set { N(3310, (int)value); } }
        public bool ScrollingHorzZoom { get { return B(3652); } set { B(3652, value); } }
        public bool ScrollingVertZoom { get { return B(3069); } set { B(3069, value); } }
    }

    public class UIHotSpotItems : PeGroup
    {
        internal UIHotSpotItems(PEBase owner) : base(owner) { }

        public bool Graph { get { return B(3205); } set { B(3205, value); } }
        public HotSpotSize Size { get { return (HotSpotSize)N(3081); } set { N(3081, (int)value); } }
    }

    public class UICursorItems : PeGroup
    {
        internal UICursorItems(PEBase owner) : base(owner) { }

        /// <summary>Where the mouse last moved over the chart (client pixels).</summary>
        public Point LastMouseMove { get { object v = Api.Get(Owner.m_hPE, 2637); return v is Point ? (Point)v : Point.Empty; } }
        public bool PromptTracking { get { return B(2621); } set { B(2621, value); } }
        public CursorPromptLocation PromptLocation { get { return (CursorPromptLocation)N(3152); } set { N(3152, (int)value); } }
        public CursorPromptStyle PromptStyle { get { return (CursorPromptStyle)N(2620); } set { N(2620, (int)value); } }
    }

    public class SpecialItems : PeGroup
    {
        internal SpecialItems(PEBase owner) : base(owner) { }

        /// <summary>The chart's engine handle, for Api calls.</summary>
        public int HObject { get { return Owner.m_hPE; } }
        /// <summary>Appended data is not drawn until the next reset.</summary>
        public bool AppendWithNoUpdate { get { return B(3086); } set { B(3086, value); } }
    }

    public class ConfigureItems : PeGroup
    {
        internal ConfigureItems(PEBase owner) : base(owner) { }

        public TABorder BorderTypes { get { return (TABorder)N(2943); } set { N(2943, (int)value); } }
    }

    public class FunctionItems : PeGroup
    {
        internal FunctionItems(PEBase owner) : base(owner) { }

        public void Reinitialize() { ((PeControl)Owner).Redraw(); }
        public void ReinitializeResetImage() { ((PeControl)Owner).Redraw(); }
        /// <summary>
        /// The point range is ignored and the whole chart is redrawn, unlike ProEssentials, whose
        /// PartialResetImage updates only the points given.
        /// </summary>
        public void PartialResetImage(int firstPoint, int pointCount) { ((PeControl)Owner).Redraw(); }
        public void DrawTable(int table) { ((PeControl)Owner).Redraw(); }
        public MemoryStream SaveObjectToStream() { return Api.Save(Owner.m_hPE); }
        public void LoadObjectFromStream(Stream stream) { Api.Load(Owner.m_hPE, stream); ((PeControl)Owner).Redraw(); }

        /// <summary>
        /// Converts a client pixel to graph coordinates of the last drawn grid (or, with
        /// viceVersa, graph coordinates to a pixel). The subset is left as given.
        /// </summary>
        public void ConvPixelToGraph(ref int subset, ref int x, ref int y, ref double graphX, ref double graphY, bool rightAxis, bool topAxis, bool viceVersa)
        {
            // rightAxis and topAxis are ignored here: the conversion always uses the bottom X
            // scale and the first Y scale of the last drawn grid. ProEssentials converts against
            // the right or top axis when these are true.
            PeControl c = (PeControl)Owner;
            RectangleF r = c.m_rcPlot;
            if (r.Width <= 0 || r.Height <= 0)
                return;
            double fy = c.m_bInvertedY ? 1 : -1;
            double y0 = c.m_bInvertedY ? r.Top : r.Bottom;
            if (viceVersa)
            {
                x = (int)(r.Left + (graphX - c.m_dX0) / (c.m_dX1 - c.m_dX0) * r.Width);
                y = (int)(y0 + fy * (graphY - c.m_dY0) / (c.m_dY1 - c.m_dY0) * r.Height);
            }
            else
            {
                graphX = c.m_dX0 + (x - r.Left) / r.Width * (c.m_dX1 - c.m_dX0);
                graphY = c.m_dY0 + fy * (y - y0) / r.Height * (c.m_dY1 - c.m_dY0);
            }
        }
    }
}
