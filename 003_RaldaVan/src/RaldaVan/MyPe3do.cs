using System.Collections;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;
using RaldaVan;

/// <summary>
/// Abstract base of the custom 3-D charts (PE-3DO), as MyPego and MyPesgo are for the 2-D ones: it
/// keeps the wanted titles, counts and labels, applies them in CreateChartCommon_I, and holds the
/// sweep queue. It sits in the global namespace because DorriLix names it without a using.
/// </summary>
public abstract class MyPe3do : Pe3do
{
    /// <summary>
    /// Sweeps kept by the queue; the spectrograms use one point per sweep.
    /// </summary>
    public static int MAX_SWEEPS = 60;

    protected DataGlobals m_oDataGlobals;
    protected PeCommon pecommon;
    private ChartingMode m_eChartingMode = ChartingMode.Unknown;
    private string m_strChartTitle = "Chart's Title";
    private string m_strChartSubtitle = "Chart's Subtitle";
    private int m_iNSubsets = 10;
    private int m_iNDataPoints = 30;
    private string m_strXAxisLabel = "X-Axis Label";
    private string m_strYAxisLabel = "Y-Axis Label";
    private string m_strZAxisLabel = "Z-Axis Label";
    protected ArrayList m_oListSubsetLabels = new ArrayList();
    protected double m_dMinYCoordinate;
    protected double m_dMaxYCoordinate;
    private CircQ m_CircQ = new CircQ(MAX_SWEEPS);

    protected float[] MyXData = new float[100];
    protected float[] MyYData = new float[100];
    protected float[] MyZData = new float[100];

    public MyPe3do()
    {
        m_oDataGlobals = DataGlobals.Instance;
        pecommon = new PeCommon(this, PeCommon.DefaultFontSize.Medium);

        // Derived charts set their own counts and titles after this and build the chart again.
        CreateChartCommon_I();
        pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
        pecommon.SetFonts();
        pecommon.SetLegendStyle(LegendStyle.OneLine);
        pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
        pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
    }

    public abstract bool UpdateData_Zero(int iWhichMode);
    public abstract bool UpdateData_Real();

    protected ChartingMode ThisChartingMode
    {
        get { return m_eChartingMode; }
        set { m_eChartingMode = value; }
    }
    protected virtual string BRAVATIX_ChartTitle
    {
        get { return m_strChartTitle; }
        set { m_strChartTitle = value; }
    }
    protected virtual string BRAVATIX_ChartSubtitle
    {
        get { return m_strChartSubtitle; }
        set { m_strChartSubtitle = value; }
    }
    protected virtual int BRAVATIX_NSubsets
    {
        get { return m_iNSubsets; }
        set { m_iNSubsets = value; }
    }
    protected virtual int BRAVATIX_NDataPoints
    {
        get { return m_iNDataPoints; }
        set { m_iNDataPoints = value; }
    }
    protected virtual string BRAVATIX_XAxisLabel
    {
        get { return m_strXAxisLabel; }
        set { m_strXAxisLabel = value; }
    }
    protected virtual string BRAVATIX_YAxisLabel
    {
        get { return m_strYAxisLabel; }
        set { m_strYAxisLabel = value; }
    }
    protected virtual string BRAVATIX_ZAxisLabel
    {
        get { return m_strZAxisLabel; }
        set { m_strZAxisLabel = value; }
    }
    public ArrayList SubsetLabels
    {
        get { return m_oListSubsetLabels; }
    }
    public virtual double MinYCoordinate
    {
        get { return m_dMinYCoordinate; }
        set { m_dMinYCoordinate = value; }
    }
    /// <summary>
    /// A positive maximum fixes both ends of the Y scale; zero or below fixes only the minimum.
    /// </summary>
    public virtual double MaxYCoordinate
    {
        get { return m_dMaxYCoordinate; }
        set
        {
            m_dMaxYCoordinate = value;
            pecommon.SetYScalingMode(value > 0 ? ManualScaleControl.MinMax : ManualScaleControl.Min, MinYCoordinate, value);
        }
    }
    public CircQ CircQData
    {
        get { return m_CircQ; }
    }

    /// <summary>
    /// Replaces the data buffers with Subsets * Points entries each.
    /// </summary>
    public virtual void ReDimension(int iNSubsets, int iNDataPoints)
    {
        PeData.Subsets = iNSubsets;
        PeData.Points = iNDataPoints;
        MyXData = new float[iNSubsets * iNDataPoints];
        MyYData = new float[iNSubsets * iNDataPoints];
        MyZData = new float[iNSubsets * iNDataPoints];
    }

    public void CommitProperties()
    {
        if (IsDisposed)
            return;
        try
        {
            PeFunction.Reinitialize();
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// ReDimension comes first, so the labels and buffers match the new counts.
    /// </summary>
    protected void CreateChartCommon_I()
    {
        ReDimension(BRAVATIX_NSubsets, BRAVATIX_NDataPoints);
        PeString.MainTitle = BRAVATIX_ChartTitle;
        PeString.SubTitle = BRAVATIX_ChartSubtitle;
        PeString.XAxisLabel = BRAVATIX_XAxisLabel;
        PeString.YAxisLabel = BRAVATIX_YAxisLabel;
        Api.PEszset(PeSpecial.HObject, Props.PEP_szZAXISLABEL, BRAVATIX_ZAxisLabel);
        // A label list shorter than the subset count is skipped whole.
        if (m_oListSubsetLabels.Count >= PeData.Subsets)
        {
            for (int i = 0; i < PeData.Subsets; i++)
                PeString.SubsetLabels[i] = (string)m_oListSubsetLabels[i];
        }
    }
}
