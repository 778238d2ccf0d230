using System.Collections;

namespace CalvaTro
{
  /// <summary>
  /// The DataGlobals members read by the RaldaVan charts and grids.
  /// </summary>
  public sealed partial class DataGlobals
  {
      /// <summary>
      /// Bands (channels) of a band scan; the band charts lay out at most 13.
      /// </summary>
      public static int MAX_SCANNED_BANDS = 13;

      /// <summary>
      /// The dBm level a scan bottoms out at; the engine reports it, the charts floor data at it.
      /// </summary>
      private static int m_iScanBaselineValue_dBm = -130;
      public static int ScanBaselineValue_dBm
      {
         get { return (m_iScanBaselineValue_dBm); }
         set { m_iScanBaselineValue_dBm = value; }
      }

      private static bool m_bNoTextHotSpot = false;
      public static bool NoTextHotSpot
      {
         get { return (m_bNoTextHotSpot); }
         set { m_bNoTextHotSpot = value; }
      }

      private static IntermodStrictness m_eOurIMDStrictness = IntermodStrictness.Unknown;
      public static IntermodStrictness OurIMDStrictness
      {
         get { return (m_eOurIMDStrictness); }
         set { m_eOurIMDStrictness = value; }
      }

      private static CalcMode m_eOurCalcMode = CalcMode.CandidatesFromPAWS4400XmlFile;
      public static CalcMode OurCalcMode
      {
         get { return (m_eOurCalcMode); }
         set { m_eOurCalcMode = value; }
      }

      /// <summary>
      /// Six channel bands; CountChannelBands says how many of them are in use.
      /// </summary>
      private static ChannelBand[] m_aoOurChannelBands = new ChannelBand[] {
         new ChannelBand("Band 1"), new ChannelBand("Band 2"), new ChannelBand("Band 3"),
         new ChannelBand("Band 4"), new ChannelBand("Band 5"), new ChannelBand("Band 6") };
      public static ChannelBand[] OurChannelBands
      {
         get { return (m_aoOurChannelBands); }
      }

      private static int m_iCountChannelBands = 0;
      public static int CountChannelBands
      {
         get { return (m_iCountChannelBands); }
         set { m_iCountChannelBands = value; }
      }

      // FREQUENCY SETS (ARRAYLISTS OF SmartFreq)
      private static ArrayList m_aoRegularFreqSet = new ArrayList();
      public static ArrayList RegularFreqSet
      {
         get { return (m_aoRegularFreqSet); }
      }

      private static ArrayList m_aoSmartFreqSet_ClassA = new ArrayList();
      public static ArrayList SmartFreqSet_ClassA
      {
         get { return (m_aoSmartFreqSet_ClassA); }
      }

      private static ArrayList m_aoSmartFreqSet_ClassB = new ArrayList();
      public static ArrayList SmartFreqSet_ClassB
      {
         get { return (m_aoSmartFreqSet_ClassB); }
      }

      private static ArrayList m_aoSmartFreqSet_ClassC = new ArrayList();
      public static ArrayList SmartFreqSet_ClassC
      {
         get { return (m_aoSmartFreqSet_ClassC); }
      }

      private static ArrayList m_aoSmartFreqSet_ClassD = new ArrayList();
      public static ArrayList SmartFreqSet_ClassD
      {
         get { return (m_aoSmartFreqSet_ClassD); }
      }

      private static GrowingList m_oGrowingListOfIMDCompatibleFrequencies = new GrowingList();
      public static GrowingList GrowingListOfIMDCompatibleFrequencies
      {
         get { return (m_oGrowingListOfIMDCompatibleFrequencies); }
      }

      // LOCKOUTS (ARRAYLISTS OF LockoutRange AND DTVChannel)
      private static ArrayList m_aoLockoutRanges = new ArrayList();
      public static ArrayList LockoutRanges
      {
         get { return (m_aoLockoutRanges); }
      }

      private static ArrayList m_aoDTVLockoutChannels = new ArrayList();
      public static ArrayList DTVLockoutChannels
      {
         get { return (m_aoDTVLockoutChannels); }
      }
  }
}
