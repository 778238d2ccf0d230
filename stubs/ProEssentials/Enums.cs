// Stand-in for the enums and property-id names of the ProEssentials chart library that the
// project's Enums1.cs does not hold (members as the charts use them; the ids are those of Props.cs).
namespace Pridetix.ProEssentials.Enums
{
    public enum ManualScaleControl { None, Min, Max, MinMax }
    public enum LineType { ThinSolid, ExtraThinSolid, ExtraThickSolid }
    public enum SGraphPlottingMethod { Line, Point, ContourColors }
    public enum SGraphPlottingMethods { Line, Area, Spline }
    public enum LegendStyle { OneLine }
    public enum LegendLocation { Bottom, Right }
    public enum ShowAxis { All, Empty, LabelOnly }
    public enum SGraphTALocation { InsideAxis }
    public enum SGraphTAAxisLocation { TopRight }
    public enum SpecificPlotMode { HighLowClose }
    public enum ZoomStyle { Ro2Not }
    public enum ShowPieLabels { LabelOnly }
    public enum PointsToGraphInit { First, Last }
    public enum PointSize { Medium, Small }
    public enum HotSpotSize { Large }
    public enum TABorder { DropShadow, SingleLine, NoBorder }
    public enum TAHeaderOrientation { Horizontal }
    public enum TAJustification { Left }
    public enum LegendAnnotationType { NoSymbol, SquareSolid }
    public enum LineAnnotationType { NoLine, ThinSolid, MediumSolid }
    public enum XLineAnnotationTextJustification { LeftInside }
    public enum YLineAnnotationTextJustification { LeftInside }
    public enum MultiAxis { Axis0 }
    public enum ViewingStyle { Color }

    /// <summary>
    /// Light or dark look (background, grid and text colours not set otherwise).
    /// </summary>
    public enum QuickStyle { LightInset, DarkInset }

    /// <summary>
    /// Data property ids under the names some charts use; they are passed to Api.PEvset with or
    /// without an int cast, so they are int constants.
    /// </summary>
    public static class PEP
    {
        public const int dXData = 2135, faXData = 2135, dYData = 2140, faYDataPtr = 2140, faZData = 2900;
        public const int faAppendedPointValues = 3276, szaAppendedPointLabels = 3277;
    }
}

namespace Pridetix.ProEssentials
{
    public static class DllProperties
    {
        public const int XData = 2135, YData = 2140, ZData = 2900;
    }

    public enum ePEAPI { XDATA = 2135, YDATA = 2140, ZDATA = 2900, APPENDYDATA = 3276, APPENDPOINTLABELDATA = 3277 }
    public enum zPEvalue { SUBSET_X_ALL = 2135, SUBSET_Y_ALL = 2140, SUBSET_Z_ALL = 2900 }
    public enum EsetSingleDataPropertyX { SubsetData_FLOAT = 2135, SubsetData2_FLOAT = 2140, SubsetData3D_FLOAT = 2900 }
}

// Namespaces of the library that the charts name in using lines only.
namespace Pridetix.ProEssentials.Properties.Annotation { }
namespace Pridetix.ProEssentials.Style { }
namespace Pridetix.ProEssentials.EventArg { }
namespace Pridetix.ProEssentials.CustomEnums { }
namespace Pridetix.GSGraphics { }
