/*
 * Chart option enums holding only integer codes, with no logic. Most lists count from 0 in
 * declaration order, so the first member is also the value of a default-initialized field. Several
 * pin explicit numbers that leave gaps or give two names one value. GraphPlottingMethods,
 * GraphPlottingMethod and GraphPlottingMethodII share member names but not numbers, so a cast
 * between them keeps the number, not the name.
 */
namespace Pridetix.ProEssentials.Enums
{
    public enum CurveGranularity
    {
        /// <summary>
        /// ExtraFine is pinned at 5, which leaves 4 without a name after MoreFine (3).
        /// </summary>
        Coarse, Medium, Fine, MoreFine, ExtraFine = 5
    }

    /// <summary>
    /// Each value equals its number of decimal places, from 0 to 7.
    /// </summary>
    public enum DataPrecision
    {
        NoDecimals, OneDecimal, TwoDecimals, ThreeDecimals,
        FourDecimals, FiveDecimals, SixDecimals, SevenDecimals
    }

    /// <summary>
    /// The explicit values leave 10 to 12 and 23 to 24 unnamed: PointsPlusBestFitCurve is 13 and
    /// HighLowBar is 25, and BoxPlot ends the list at 29.
    /// </summary>
    public enum GraphPlottingMethods
    {
        Line, Bar, Point,
        Area, AreaStacked, AreaStackedPercent,
        BarStacked, BarStackedPercent,
        PointsPlusBestFitLine, PointsPlusBestFitLineGraphed,
        PointsPlusBestFitCurve = 13, PointsPlusBestFitCurveGraphed,
        PointsPlusSpline, Spline, PointsPlusLine, HorizontalBar,
        HorizontalStackedBar, HorizontalStackedBarPercent, Step, Ribbon,
        HighLowBar = 25, HightLowLine, HighLowClose, OpenHighLowClose,
        BoxPlot
    }

    public enum GraphPlusTable
    {
        Graph, Table, Both
    }

    public enum GridLineControl
    {
        Both, YAxis, XAxis, None
    }

    /// <summary>
    /// Each value equals its percentage, from 0 to 5.
    /// </summary>
    public enum GroupingPercent
    {
        NoGrouping, OnePercent, TwoPercent,
        ThreePercent, FourPercent, FivePercent
    }

    public enum AllowDataLabels
    {
        None, DataValues, PointLabels, DataPointLabels
    }

    public enum AllowUserInterface
    {
        None, All, DisableKeyboard, DisableMouse
    }

    public enum AllowZooming
    {
        None, Horizontal, Vertical, HorzAndVert
    }

    public enum AutoExplode
    {
        None, AllSubsets, IndividualSubsets
    }

    /// <summary>
    /// Each per-point member is its all-points counterpart plus 51 (MinAllPoints 1 and MinPerPoint
    /// 52, Minus3StdDevAllPoints 9 and Minus3StdDevPerPoint 60). SumPerPoint (51) has no all-points
    /// partner, ParetoDescending follows ParetoAscending at 91, and no member is 0.
    /// </summary>
    public enum AutoStatSubsets
    {
        SumPerPoint = 51, MinAllPoints = 1,
        MinPerPoint = 52, MaxAllPoints = 2, MaxPerPoint = 53,
        AverageAllPoints = 3, AveragePerPoint = 54,
        Plus1StdDevAllPoints = 4, Plus1StdDevPerPoint = 55,
        Plus2StdDevAppPoints = 5, Plus2StdDevPerPoint = 56,
        Plus3StdDevAllPoints = 6, Plus3StdDevPerPoint = 57,
        Minus1SdtDevAllPoints = 7, Minus1StdDevPerPoint = 58,
        Minus2StdDevAllPoints = 8, Minus2StdDevPerPoint = 59,
        Minus3StdDevAllPoints = 9, Minus3StdDevPerPoint = 60,
        ParetoAscending = 90, ParetoDescending
    }

    public enum AutoXData
    {
        IncludeSatSun, NoWeekends
    }

    public enum DataShadows
    {
        None, Shadows, ThreeDimensional
    }

    public enum DateTimeMode
    {
        None, VbAndDelphi
    }

    public enum DayLabelType
    {
        ThreeCharacters, OneCharacter, NoDayPrompt, NoDayNumber
    }

    /// <summary>
    /// Large is 0, so an unset field means Large.
    /// </summary>
    public enum FontSize
    {
        Large, Medium, Small
    }

    public enum GradientStyle
    {
        NoGradient, Vertical, Horizontal
    }

    /// <summary>
    /// The first 16 locations count from 0 to 15, and each Inside member is its outer counterpart
    /// plus 8 (TopCenter 0, InsideTopCenter 8). From 100 on, the last digit holds the axis number:
    /// InsideAxis3 is 103 and OutsideAxis3 is 203. InsideAxis, OutsideAxis and OverlapInsideAxis
    /// share their values with the 0 forms, so ToString on 100 may return either name.
    /// </summary>
    public enum GraphTALocation
    {
        TopCenter, TopLeft, LeftCenter, BottomLeft,
        BottomCenter, BottomRight, RightCenter, TopRight,
        InsideTopCenter, InsideTopLeft, InsideLeftCenter, InsideBottomLeft,
        InsideBottomCenter, InsideBottomRight, InsideRightCenter, InsideTopRight,
        InsideAxis = 100, InsideAxis0 = 100, InsideAxis1 = 101, InsideAxis2 = 102,
        InsideAxis3 = 103, InsideAxis4 = 104, InsideAxis5 = 105, OutsideAxis = 200,
        OutsideAxis0 = 200, OutsideAxis1 = 201, OutsideAxis2 = 202, OutsideAxis3 = 203,
        OutsideAxis4 = 204, OutsideAxis5 = 205, InsideTable = 300,
        OverlapInsideAxis = 400, OverlapInsideAxis0 = 400, OverlapInsideAxis1 = 401,
        OverlapInsideAxis2 = 402, OverlapInsideAxis3 = 403, OverlapInsideAxis4 = 404,
        OverlapInsideAxis5 = 405
    }

    public enum GridNumberType
    {
        X, Y, RightY, TopX, Z
    }

    public enum GridStyle
    {
        Thin, Thick, Dot, Dash, OnePixel
    }

    public enum GraphAnnotationTextJustification
    {
        HorzCenteredAbove, HorzLeftAbove, HorzRightAbove, HorzLeftBelow, HorzRightBelow,
        HorzCenteredBelow, VertLeftBelow, VertRightBelow, VertRightAbove,
        VertLeftAbove, VertLeftCentered, VertRightCentered, VertCenteredAbove, VertCenteredBelow
    }

    /// <summary>
    /// Implicit numbering gives ExtraThinSolid 90, and ArrowN is pinned at 92, leaving 91 unnamed.
    /// The eight arrows run clockwise from north, so (value − 92) × 45 gives each arrow name's
    /// compass angle in degrees. The explicit 104 on NoSymbolMovable equals the number it would get
    /// anyway.
    /// </summary>
    public enum GraphAnnotationType
    {
        NoSymbol, Plus, Cross, Dot, DotSolid, Square, SquareSolid, Diamond, DiamondSolid,
        UpTriangle, UpTriangleSolid, DownTriangle, DownTriangleSolid, SmallPlus, SmallCross, SmallDot,
        SmallDotSolid, SmallSquare, SmallSquareSolid, SmallDiamond, SmallDiamondSolid, SmallUpTriangle,
        SmallUpTriangleSolid, SmallDownTriangle, SmallDownTriangleSolid, LargePlus, LargeCross, LargeDot,
        LargeDotSolid, LargeSquare, LargeSquareSolid, LargeDiamond, LargeDiamondSolid, LargeUpTriangle,
        LargeUpTriangleSolid, LargeDownTriangle, LargeDownTriangleSolid, Pointer, ThinSolidLine, DashLine,
        DotLine, DashDotLine, DashDotDotLine, MediumSolidLine, ThickSolidLine, LineContinue, TopLeft,
        BottomRight, RectThin, RectDash, RectDot, RectDashDot, RectDashDotD, RectMedium, RectThick,
        RectFill, RoundRectThin, RoundRectDash, RoundRectDot, RoundRectDashDot, RoundRectDashDotDot,
        RoundRectMedium, RoundRectThick, RoundRectFill, EllipseThin, EllipseDash, EllipseDot,
        EllipseDashDot, EllipseDashDotDot, EllipseMedium, EllipseThick, EllipseFill, Dash, Pixel,
        StartPoly, AddPolyPoint, EndPolygon, EndPolyLineThin, EndPolyLineMedium, EndPolylineThick,
        EndPolylineDash, EndPolylineDot, EndPolylineDashDot, EndPolylineDashDotDot, StartText, AddText,
        Paragraph, MediumThinSolid, MediumThickSolid, ExtraThickSolid, ExtraThinSolid,
        ArrowN = 92, ArrowNE, ArrowE, ArrowSE, ArrowS, ArrowSW, ArrowW, ArrowNW, SmallObstacle,
        MediumObstacle, LargeObstacle, RectObstacle, NoSymbolMovable = 104
    }

    public enum GraphAnnotMoveable
    {
        NotMoveable, Pointer
    }

    /// <summary>
    /// Point is 1 here but 2 in GraphPlottingMethods and GraphPlottingMethod, and Ribbon is 10 here
    /// against 22 and 21 there.
    /// </summary>
    public enum GraphPlottingMethodII
    {
        Line, Point,
        PointsPlusBestFitLine, PointsPlusBestFitLineGraphed,
        PointsPlusBestFitCurve, PointsPlusBestFitCurveGraphed,
        PointsPlusSpline, Spline, PointsPlusLine, Step, Ribbon
    }

    /// <summary>
    /// The locations count from 0 to 9, and NewRow jumps to 100.
    /// </summary>
    public enum GraphTAAxisLocation
    {
        TopFullWidth, TopLeft, TopCenter, TopRight, BottomFullWidth, BottomLeft,
        BottomCenter, BottomRight, TopTableSpaced, BottomTableSpaced,
        NewRow = 100
    }

    /// <summary>
    /// Values match GraphPlottingMethods only through PointsPlusBestFitLineGraphed (9) and diverge
    /// after that. For example, GraphPlottingMethods.PointsPlusBestFitCurve (13) cast to this enum
    /// reads as Spline (13).
    /// </summary>
    public enum GraphPlottingMethod
    {
        Line, Bar, Point, Area, AreaStacked, AreaStackedPercent, BarStacked, BarStackedPercent,
        PointsPlusBestFitLine, PointsPlusBestFitLineGraphed, PointsPlusBestFitCurve,
        PointsPlusBestFitCurveGraphed, PointsPlusSpline, Spline, Histogram, SpecificPlotMode,
        PointsPlusLine, HorizontalBar, HorizontalStackedBar, HorizontalStackedBarPercent,
        Step, Ribbon
    }
    /// <summary>
    /// Each value is the polynomial degree minus 2: Second is 0, Third 1 and Fourth 2.
    /// </summary>
    public enum BestFitDegree { Second, Third, Fourth }

    /// <summary>
    /// NoBmp is 0, so an unset field means no bitmap.
    /// </summary>
    public enum BitmapStyle
    {
        NoBmp, StretchBlt, TiledBitBlt, BitBltTopLeft, BitBltTopCenter, BitBltTopRight,
        BitBltBottomLeft, BitBltBottomCenter, BitBltBottomRight, BitBltCenter
    }

    public enum BubbleSize
    {
        Small, Medium, Large
    }

    /// <summary>
    /// NoCursor is 0 and is therefore the default.
    /// </summary>
    public enum CursorMode
    {
        NoCursor, Point, DataCross, DataSquare, FloatingY, FloatingXY, FloatingXOnly, FloatingYOnly
    }

    public enum CursorPromptLocation
    {
        Left, Right
    }

    public enum CursorPromptStyle
    {
        None, XValue, YValue, XYValues
    }

    public enum CustomMenu
    {
        Show, Grayed, Hide
    }

    public enum CustomMenuState
    {
        UnChecked, Checked
    }

    public enum CustomMenuLocation
    {
        Top, AboveSeparator, BelowSeparator, Bottom
    }

    public enum DataLabelType
    {
        Percentage, Value
    }

    public enum DefOrientation
    {
        /// <summary>
        /// DriverDefault is 0, the value of an unset field.
        /// </summary>
        DriverDefault, LandScape, Portrait
    }

    public enum ExportDestDef
    {
        Clipboard, File, Printer
    }

    public enum ExportSizeDef
    {
        NoSizeOrPixel, Millimeters, Inches, Points
    }

    public enum ExportTypeDef
    {
        Metafile, Bmp, Jpeg, Png, Text
    }

    public enum ForceVerticalPoints
    {
        Auto, Vertical, Horizontal, Slanted
    }

    public enum HScrollStyle
    {
        /// <summary>
        /// ScrollingPointLabels is 0 and is therefore the default.
        /// </summary>
        ScrollingPointLabels, StationalPointLabels
    }
}
