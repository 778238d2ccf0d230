/*
 * Holds process-wide settings, scan buffers and result objects as static fields behind plain
 * get/set properties, so any part of the program can read or replace them without passing
 * references around. Most reference-typed state starts as null. It is allocated only by the
 * private constructor, which runs the first time DataGlobals.Instance is read. Code that indexes
 * the signal arrays, Favorites or the live result objects therefore needs Instance to have been
 * read first. The constructor seeds the frequency window, favorites and channel selections,
 * creates the live result objects while leaving most Snapshot and Charts companions null, and
 * makes sure a DataFiles folder exists beside the executable. None of the property accessors takes
 * a lock; SyncThreads offers one shared object that callers can lock on.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;

using CalvaTro;
using CalvaTro.Charts;

namespace CalvaTro
{
  public sealed partial class DataGlobals
	{
      /// <summary>
      /// Public and mutable rather than const, so MinimumBaselineThreshold can change it.
      /// m_iBaselineThreshold copies its value only once, during type initialization; field
      /// initializers run in textual order and this line comes first.
      /// </summary>
      public static int MIN_BASELINE_THRESHOLD = 7;
      /// <summary>
      /// dBm counterpart of MIN_BASELINE_THRESHOLD, copied the same way into
      /// m_iBaselineThreshold_dBm once, when the type initializes.
      /// </summary>
      public static int MIN_BASELINE_THRESHOLD_DBM = -129;

      /// <summary>
      /// Backing store for BaselineThreshold, starting at 7. Later writes to
      /// MinimumBaselineThreshold do not flow into it.
      /// </summary>
      private static int m_iBaselineThreshold = MIN_BASELINE_THRESHOLD;
      /// <summary>
      /// Reads and writes MIN_BASELINE_THRESHOLD directly, not m_iBaselineThreshold. After startup
      /// the minimum and the current BaselineThreshold are therefore two separate values that must
      /// be set independently.
      /// </summary>
      public static int MinimumBaselineThreshold
      {
         get { return DataGlobals.MIN_BASELINE_THRESHOLD; }
         set { DataGlobals.MIN_BASELINE_THRESHOLD = value; }
      }

      /// <summary>
      /// Backing store for BaselineThreshold_dBm, starting at -129. It is independent of
      /// MinimumBaselineThreshold_dBm after type initialization.
      /// </summary>
      private static int m_iBaselineThreshold_dBm = MIN_BASELINE_THRESHOLD_DBM;
      /// <summary>
      /// Like MinimumBaselineThreshold, this property touches the public static field, not the
      /// backing field of BaselineThreshold_dBm.
      /// </summary>
      public static int MinimumBaselineThreshold_dBm
      {
         get { return DataGlobals.MIN_BASELINE_THRESHOLD_DBM; }
         set { DataGlobals.MIN_BASELINE_THRESHOLD_DBM = value; }
      }

      // GLOBAL VARIABLES USED BY *ALL* APPS
      private static bool m_bDebugLogFile = false;
      /// <summary>
      /// Setting it has no side effect here; it only records the choice for code that checks it.
      /// </summary>
      public static bool DebugLogFile
      {
          set { m_bDebugLogFile = value; }
          get { return (m_bDebugLogFile); }
      }

      /// <summary>
      /// Stays null until the private constructor runs. The constructor creates it before anything
      /// else, so it is set even when construction returns early or fails later.
      /// </summary>
      private static object m_syncThreads = null;
      /// <summary>
      /// Read-only, so callers share the one object but cannot replace it. Reading it before
      /// DataGlobals.Instance has been read yields null.
      /// </summary>
      public static object SyncThreads
      {
          get { return (m_syncThreads); }
      }

      /// <summary>
      /// Stays Unknown until something assigns ThisApp.
      /// </summary>
      private static WhichAppIsRunning m_eWhichAppIsRunning = WhichAppIsRunning.Unknown;
      public static WhichAppIsRunning ThisApp
      {
          set { m_eWhichAppIsRunning = value; }
          get { return (m_eWhichAppIsRunning); }
      }

      /// <summary>
      /// A const, so its value is compiled into callers. It sizes the perceived-frequency,
      /// whitespace and signal-strength arrays the constructor allocates (2000 slots each) and
      /// bounds the loops in both reset methods.
      /// </summary>
      public const int MAX_RADIO_BUCKETS = 2000;
      /// <summary>
      /// The constructor uses this as the length of ChannelPiechartSignalStrengths, which gets 50
      /// slots.
      /// </summary>
      public const int MIN_RADIO_BUCKETS = 50;
      /// <summary>
      /// Unlike the const limits above, these are static fields and can be changed at runtime.
      /// Arrays already sized from them keep their original length.
      /// </summary>
      public static int MAX_BRIZO_BUCKETS = 100;
      public static int MAX_PROFILER24X_CHANNELS = 13;
      public static int MAX_PROFILER5X_CHANNELS = 24;
      /// <summary>
      /// Read by the constructor when it builds the six client and server stream result objects.
      /// Changing it afterwards does not rebuild them.
      /// </summary>
      public static int MAX_DATA_STREAMS = 8;
      public static int MAX_WIFIGAUGE_DEVICES = 5;
      public static int MAX_VERALINK_DEVICES = 1;
      /// <summary>
      /// Sizes ConnectionNamesOf80211Adapters to 13 entries at type initialization and bounds the
      /// constructor loop that blanks them.
      /// </summary>
      public static int MAX_EAGLE24x_CHANNELS = 13;
      public static int MAX_EAGLE5x_CHANNELS = 19;
      /// <summary>
      /// Sizes BestChannelResults and CheckedChannels to 36 slots at type initialization. The
      /// constructor loops up to its current value when filling them, so array length and loop
      /// bound agree only while it still holds 36.
      /// </summary>
      public static int MAX_EAGLE_DBX_CHANNELS = 36;
      public static int MAX_SUPPORTED_WIFI_CHANNELS = 14;

      /// <summary>
      /// Fixed count of favorites. It sizes Favorites and FavoriteFrequencyRawSignalStrengths, and
      /// the Favorites setter copies exactly this many entries.
      /// </summary>
      public const int MAX_FAVORITE_FREQUENCES = 20;
      /// <summary>
      /// Also the initial and constructor-reset value of LastScanHeatMap.
      /// </summary>
      public const int MAX_WHITESPACE_SPANS = 100;
      public const int MAX_TRANSMITTERS = 24;

      /// <summary>
      /// Standard Win32 message number for WM_COPYDATA. WM_USER marks the start of the
      /// application-defined message range.
      /// </summary>
      public const int WM_COPYDATA = 0x004A;
      public const int WM_USER = 0x0400;
      /// <summary>
      /// WM_USER + 1 = 0x0401, and the next message is 0x0402. Sender and receiver must agree on
      /// these numbers.
      /// </summary>
      public const int WM_RELOAD_TOPTEN = (WM_USER + 1);
      public const int WM_SLEUTHENGINE_TERMINATING = (WM_USER + 2);

      private static string m_strAppVersionString = "1.0.8000";
      public static string AppVersionString
      {
          get { return (m_strAppVersionString); }
          set { m_strAppVersionString = value; }
      }

      /// <summary>
      /// Not set by the constructor, so it stays null until assigned.
      /// </summary>
      private static Version m_oCurrentApplicationVersion;
      public static Version CurrentApplicationVersion
      {
          get { return (m_oCurrentApplicationVersion); }
          set { m_oCurrentApplicationVersion = value; }
      }

      private static DownConverterMode m_eDownConverterMode = DownConverterMode.None;
      public static DownConverterMode ThisDownConverterMode
      {
          get { return (m_eDownConverterMode); }
          set { m_eDownConverterMode = value; }
      }

      private static bool m_bRunInSimulationMode = false;
      public static bool RunInSimulationMode
      {
         get { return (m_bRunInSimulationMode); }
         set { m_bRunInSimulationMode = value; }
      }

      /// <summary>
      /// Lower edge of the outer range, in the same unit as the other perceived frequencies below.
      /// </summary>
      private static long m_iPerceivedMinFreq = 11000;
      public static long PerceivedMinFreq
      {
         get { return (m_iPerceivedMinFreq); }
         set { m_iPerceivedMinFreq = value; }
      }

      /// <summary>
      /// Declared long because 4,400,000,000 exceeds the int maximum of 2,147,483,647; the int
      /// literal alone would not fit.
      /// </summary>
      private static long m_iPerceivedMaxFreq = 4400000000;
      public static long PerceivedMaxFreq
      {
         get { return (m_iPerceivedMaxFreq); }
         set { m_iPerceivedMaxFreq = value; }
      }

      /// <summary>
      /// With the correction at 0, the constructor turns this pair into a starting window of
      /// 88,000,000 to 107,000,000, used for both the full view and the region of interest.
      /// </summary>
      private static long m_iPerceivedInitialStartFreq = 88000000;
      public static long PerceivedInitialStartFreq
      {
         get { return (m_iPerceivedInitialStartFreq); }
         set { m_iPerceivedInitialStartFreq = value; }
      }

      private static long m_iPerceivedInitialEndFreq = 107000000;
		public static long PerceivedInitialEndFreq
      {
         get { return (m_iPerceivedInitialEndFreq); }
         set { m_iPerceivedInitialEndFreq = value; }
      }

      /// <summary>
      /// The constructor subtracts this from the initial start and end values but adds it to each
      /// favorite frequency. Only the value present when Instance is first read is applied; later
      /// changes do not reshape those derived values.
      /// </summary>
      private static long m_iPerceivedFreqCorrection = 0;
      public static long PerceivedFreqCorrection
      {
         get { return (m_iPerceivedFreqCorrection); }
         set { m_iPerceivedFreqCorrection = value; }
      }

      /// <summary>
      /// A float, so large values lose integer precision. Above 16,777,216 not every integer is
      /// representable, and near 2.4e9 neighbouring floats are 256 apart.
      /// </summary>
      private static float m_fPerceivedStartFrequency = 0;
      public static float PerceivedStartFrequency
      {
         get { return (m_fPerceivedStartFrequency); }
         set { m_fPerceivedStartFrequency = value; }
      }

      private static float m_fPerceivedEndFrequency = 0;
      public static float PerceivedEndFrequency
      {
         get { return (m_fPerceivedEndFrequency); }
         set { m_fPerceivedEndFrequency = value; }
      }

      private static float m_fPerceivedRoiStartFrequency = 0;
      public static float PerceivedRoiStartFrequency
      {
         get { return (m_fPerceivedRoiStartFrequency); }
         set { m_fPerceivedRoiStartFrequency = value; }
      }

      private static float m_fPerceivedRoiEndFrequency = 0;
      public static float PerceivedRoiEndFrequency
      {
         get { return (m_fPerceivedRoiEndFrequency); }
         set { m_fPerceivedRoiEndFrequency = value; }
      }

      /// <summary>
      /// The constructor allocates 2000 slots here unless an array was assigned first. Changing
      /// PointsPerScan or NBuckets does not resize it.
      /// </summary>
      private static float[] m_afPerceivedScannedFrequencies;
      public static float[] PerceivedScannedFrequencies
      {
         get { return (m_afPerceivedScannedFrequencies); }
         set { m_afPerceivedScannedFrequencies = value; }
      }

      /// <summary>
      /// ROI counterpart, allocated the same way with 2000 slots when still null.
      /// </summary>
      private static float[] m_afPerceivedRoiScannedFrequencies;
      public static float[] PerceivedRoiScannedFrequencies
      {
         get { return (m_afPerceivedRoiScannedFrequencies); }
         set { m_afPerceivedRoiScannedFrequencies = value; }
      }

      /// <summary>
      /// Defaults to 100. Changing it resizes none of the arrays here.
      /// </summary>
      private static int m_iPointsPerScan = 100;
      public static int PointsPerScan
      {
         get { return (m_iPointsPerScan); }
         set { m_iPointsPerScan = value; }
      }

      /// <summary>
      /// Current threshold backed by m_iBaselineThreshold (initially 7), separate from
      /// MinimumBaselineThreshold.
      /// </summary>
      public static int BaselineThreshold
      {
         get { return (m_iBaselineThreshold); }
         set { m_iBaselineThreshold = value; }
      }

      public static int BaselineThreshold_dBm
      {
         get { return (m_iBaselineThreshold_dBm); }
         set { m_iBaselineThreshold_dBm = value; }
      }

      private static bool m_bSubtractBaselineThreshold = false;
      public static bool SubtractBaselineThreshold
      {
         get { return (m_bSubtractBaselineThreshold); }
         set { m_bSubtractBaselineThreshold = value; }
      }

      private static int m_iWhiteSpaceThreshold = 0;
      public static int WhiteSpaceThreshold
      {
         get { return (m_iWhiteSpaceThreshold); }
         set { m_iWhiteSpaceThreshold = value; }
      }

      private static bool m_bShowWhiteSpaces = true;
      public static bool ShowWhiteSpaces
      {
         get { return (m_bShowWhiteSpaces); }
         set { m_bShowWhiteSpaces = value; }
      }

      /// <summary>
      /// One int per bucket; the constructor allocates 2000 zeroed slots when the field is still
      /// null.
      /// </summary>
      private static int[] m_aiWhiteSpaceBitMap;
      public static int[] WhiteSpaceBitmap
      {
         get { return (m_aiWhiteSpaceBitMap); }
         set { m_aiWhiteSpaceBitMap = value; }
      }

      private static int m_iHistoryTracker = 10;
      public static int HistoryTracker
      {
         get { return (m_iHistoryTracker); }
         set { m_iHistoryTracker = value; }
      }

      private static bool m_bHasScanOfficiallyBegun = false;
      public static bool HasScanOfficiallyBegun
      {
         get { return (m_bHasScanOfficiallyBegun); }
         set { m_bHasScanOfficiallyBegun = value; }
      }

      private static int m_iTransmitterBandwidth = 500000;
      public static int TransmitterBandwidth
      {
         get { return (m_iTransmitterBandwidth); }
         set { m_iTransmitterBandwidth = value; }
      }

      private static int m_iTransmitterSpacing = 100000;
      public static int TransmitterSpacing
      {
         get { return (m_iTransmitterSpacing); }
         set { m_iTransmitterSpacing = value; }
      }

      private static int m_iAttenuationSetting = 0;
      public static int AttenuationSetting
      {
         get { return (m_iAttenuationSetting); }
         set { m_iAttenuationSetting = value; }
      }

      /// <summary>
      /// The constructor allocates this with 2000 zeroed slots when null. A setter can swap in any
      /// array, including a shorter one, and later code indexing up to 2000 then depends on that
      /// array's length.
      /// </summary>
      private static int[] m_aiRawSignalStrengths;
      public static int[] RawSignalStrengths
      {
         get { return (m_aiRawSignalStrengths); }
         set { m_aiRawSignalStrengths = value; }
      }

      private static int[] m_aiBestRawSignalStrengths;
      public static int[] BestRawSignalStrengths
      {
         get { return (m_aiBestRawSignalStrengths); }
         set { m_aiBestRawSignalStrengths = value; }
      }

      /// <summary>
      /// ResetPeakHoldSignalStrengths sets its first 2000 entries to -130. Before any reset it
      /// holds the zeros from allocation.
      /// </summary>
      private static int[] m_aiPeakHoldSignalStrengths;
      public static int[] PeakHoldSignalStrengths
      {
         get { return (m_aiPeakHoldSignalStrengths); }
         set { m_aiPeakHoldSignalStrengths = value; }
      }

      private static int[] m_aiRoiRawSignalStrengths;
      public static int[] RoiRawSignalStrengths
      {
         get { return (m_aiRoiRawSignalStrengths); }
         set { m_aiRoiRawSignalStrengths = value; }
      }

      private static int[] m_aiRoiBestRawSignalStrengths;
      public static int[] RoiBestRawSignalStrengths
      {
         get { return (m_aiRoiBestRawSignalStrengths); }
         set { m_aiRoiBestRawSignalStrengths = value; }
      }

      /// <summary>
      /// Cleared to -130 only by ResetRoiPeakHoldSignalStrengths, independently of the full-view
      /// peak-hold array.
      /// </summary>
      private static int[] m_aiRoiPeakHoldSignalStrengths;
      public static int[] RoiPeakHoldSignalStrengths
      {
         get { return (m_aiRoiPeakHoldSignalStrengths); }
         set { m_aiRoiPeakHoldSignalStrengths = value; }
      }

      /// <summary>
      /// The delta and snapshot arrays also start as 2000 zeroed slots; nothing here computes their
      /// contents.
      /// </summary>
      private static int[] m_aiDeltaSignalStrengths;
      public static int[] DeltaSignalStrengths
      {
         get { return (m_aiDeltaSignalStrengths); }
         set { m_aiDeltaSignalStrengths = value; }
      }

      private static int[] m_aiSnapshotSignalStrengths;
      public static int[] SnapshotSignalStrengths
      {
         get { return (m_aiSnapshotSignalStrengths); }
         set { m_aiSnapshotSignalStrengths = value; }
      }

      /// <summary>
      /// Exposed as ChannelPiechartSignalStrengths. The constructor gives it MIN_RADIO_BUCKETS (50)
      /// slots, not 2000.
      /// </summary>
      private static int[] m_aiRssiAveragedChannelSignalStrengths;
      public static int[] ChannelPiechartSignalStrengths
      {
         get { return (m_aiRssiAveragedChannelSignalStrengths); }
         set { m_aiRssiAveragedChannelSignalStrengths = value; }
      }

      private static Favorite[] m_aoFavorites;
      public static Favorite[] Favorites
      {
         get { return (m_aoFavorites); }
         // Copies element references into the existing array rather than replacing it, so anyone
         // holding the array from the getter sees the new entries. It needs the constructor to
         // have run, because m_aoFavorites is null before that. value must have at least 20
         // entries: extras are ignored, and fewer throws IndexOutOfRangeException.
         set
         {
            for (int i = 0; i < MAX_FAVORITE_FREQUENCES; i++)
            {
               m_aoFavorites[i] = value[i];
            }
         }
      }

      /// <summary>
      /// Parallel to Favorites by index; the constructor sets every entry to -130.
      /// </summary>
      private static int[] m_aiFavoriteFreqsRawSignalStrengths;
      public static int[] FavoriteFrequencyRawSignalStrengths
      {
         get { return (m_aiFavoriteFreqsRawSignalStrengths); }
         set { m_aiFavoriteFreqsRawSignalStrengths = value; }
      }

      private static int m_iAlertThresholdForMonitoredFrequencies = 128;
      public static int AlertThresholdForMonitoredFrequencies
      {
         get { return (m_iAlertThresholdForMonitoredFrequencies); }
         set { m_iAlertThresholdForMonitoredFrequencies = value; }
      }

      /// <summary>
      /// The four trace-visibility flags default to true and are independent of each other and of
      /// the data arrays.
      /// </summary>
      private static bool m_bROI_IsMaximaTraceVisible = true;
      public static bool ROI_IsMaximaTraceVisible
      {
         get { return (m_bROI_IsMaximaTraceVisible); }
         set { m_bROI_IsMaximaTraceVisible = value; }
      }

      private static bool m_bROI_IsShadowTraceVisible = true;
      public static bool ROI_IsShadowTraceVisible
      {
         get { return (m_bROI_IsShadowTraceVisible); }
         set { m_bROI_IsShadowTraceVisible = value; }
      }

      private static bool m_bFULL_IsMaximaTraceVisible = true;
      public static bool FULL_IsMaximaTraceVisible
      {
         get { return (m_bFULL_IsMaximaTraceVisible); }
         set { m_bFULL_IsMaximaTraceVisible = value; }
      }

      private static bool m_bFULL_IsShadowTraceVisible = true;
      public static bool FULL_IsShadowTraceVisible
      {
         get { return (m_bFULL_IsShadowTraceVisible); }
         set { m_bFULL_IsShadowTraceVisible = value; }
      }

      /// <summary>
      /// Starts at 0; the constructor does not set it.
      /// </summary>
      private static int m_iCount_SpectrumFrequencies = 0;
      public static int Count_SpectrumFrequencies
      {
         get { return (m_iCount_SpectrumFrequencies); }
         set { m_iCount_SpectrumFrequencies = value; }
      }

      /// <summary>
      /// Full-view and ROI resolutions both start at 350000 but are stored separately, so changing
      /// one leaves the other alone.
      /// </summary>
      private static int m_iResolution = 350000;
      public static int Resolution
      {
         get { return (m_iResolution); }
         set { m_iResolution = value; }
      }

      private static int m_iRoiResolution = 350000;
      public static int RoiResolution
      {
         get { return (m_iRoiResolution); }
         set { m_iRoiResolution = value; }
      }

      /// <summary>
      /// Default 100; no array here is sized from it.
      /// </summary>
      private static int m_iNBuckets = 100;
      public static int NBuckets
      {
         get { return (m_iNBuckets); }
         set { m_iNBuckets = value; }
      }

      /// <summary>
      /// Type initialization creates an array of 36 null slots. The constructor puts a new
      /// BestChannelResults in each slot, so entries are null until Instance is first read.
      /// </summary>
      private static BestChannelResults[] m_aoBestChannelResults = new BestChannelResults[DataGlobals.MAX_EAGLE_DBX_CHANNELS];
      public static BestChannelResults[] BestChannelResults
      {
         get { return (m_aoBestChannelResults); }
         set { m_aoBestChannelResults = value; }
      }

      /// <summary>
      /// Also reset to 0 by the constructor.
      /// </summary>
      private static uint m_uiBestChannelElapsedTimeMsecs = 0;
      public static uint BestChannelElapsedTimeMSecs
      {
         get { return (m_uiBestChannelElapsedTimeMsecs); }
         set { m_uiBestChannelElapsedTimeMsecs = value; }
      }

      /// <summary>
      /// Get-only, but the array itself is mutable, so callers change entries in place. Entries are
      /// false until the constructor sets all 36 to true.
      /// </summary>
      private static bool[] m_abCheckedChannels = new bool[DataGlobals.MAX_EAGLE_DBX_CHANNELS];
      public static bool[] CheckedChannels
      {
         get { return (m_abCheckedChannels); }
      }

      /// <summary>
      /// The calibration range defaults to 2,400,000,000 through 2,499,000,000. It is long for the
      /// same reason as PerceivedMaxFreq: both bounds exceed the int maximum.
      /// </summary>
      private static long m_iCalibStartFreq = 2400000000;
      public static long CalibStartFreq
      {
         get { return (m_iCalibStartFreq); }
         set { m_iCalibStartFreq = value; }
      }

      private static long m_iCalibEndFreq = 2499000000;
      public static long CalibEndFreq
      {
         get { return (m_iCalibEndFreq); }
         set { m_iCalibEndFreq = value; }
      }

      private static TypeOfWirelessDevice m_eTypeOfHomeRFDevice = TypeOfWirelessDevice.Unknown;
      public static TypeOfWirelessDevice TypeOfHomeRFDevice
      {
         get { return (m_eTypeOfHomeRFDevice); }
         set { m_eTypeOfHomeRFDevice = value; }
      }

      /// <summary>
      /// Get-only. The constructor creates the live PingResults, which cannot be swapped
      /// afterwards.
      /// </summary>
      private static PingResults m_oGaugePingResults = null;
      public static PingResults GaugePingResults
      {
         get { return (m_oGaugePingResults); }
      }

      /// <summary>
      /// Snapshot and Charts are null after construction and can be replaced freely, so readers
      /// must check for null.
      /// </summary>
      private static PingResults m_oGaugePingResults_Snapshot = null;
      public static PingResults GaugePingResults_Snapshot
      {
         get { return (m_oGaugePingResults_Snapshot); }
         set { m_oGaugePingResults_Snapshot = value; }
      }

      private static PingResults m_oGaugePingResults_Charts = null;
      public static PingResults GaugePingResults_Charts
      {
         get { return (m_oGaugePingResults_Charts); }
         set { m_oGaugePingResults_Charts = value; }
      }

      /// <summary>
      /// Stored as uint. m_uiMaxYScaleMbps is derived from it only once, at type initialization.
      /// </summary>
      private static uint m_OPTIMAL_PING_RATE_BYTESPERSEC = 3000000;
      public static uint OptimalPingRateBytesPerSec
      {
         get { return (m_OPTIMAL_PING_RATE_BYTESPERSEC); }
         set { m_OPTIMAL_PING_RATE_BYTESPERSEC = value; }
      }

      /// <summary>
      /// Computed once: 3,000,000 * 8 = 24,000,000, then / 1,000,000 = 24. Integer division
      /// truncates, so a rate of 3,100,000 would also give 24. Later changes to
      /// OptimalPingRateBytesPerSec do not recompute it.
      /// </summary>
      private static uint m_uiMaxYScaleMbps = m_OPTIMAL_PING_RATE_BYTESPERSEC*8/1000000;
      public static uint MaxYScaleMbps
      {
         get { return (m_uiMaxYScaleMbps); }
         set { m_uiMaxYScaleMbps = value; }
      }

      /// <summary>
      /// Holds 13 slots from MAX_EAGLE24x_CHANNELS, null until the constructor sets each one to an
      /// empty string. The setter can replace the whole array.
      /// </summary>
      private static string[] m_astrConnectionNamesOf80211Adapters = new String [MAX_EAGLE24x_CHANNELS];
      public static string[] ConnectionNamesOf80211Adapters
      {
         get { return (m_astrConnectionNamesOf80211Adapters); }
         set { m_astrConnectionNamesOf80211Adapters = value; }
      }

      /// <summary>
      /// A plain count; nothing here checks it against the length of
      /// ConnectionNamesOf80211Adapters.
      /// </summary>
      private static uint m_uiCount_80211Adapters = 0;
      public static uint Count_80211Adapters
      {
         get { return (m_uiCount_80211Adapters); }
         set { m_uiCount_80211Adapters = value; }
      }

      /// <summary>
      /// Default 32768 bytes, which is 32 KiB per iteration.
      /// </summary>
      private static uint m_uiPacketSizePerIteration = 32768;
      public static uint PacketSizePerIteration
      {
         get { return (m_uiPacketSizePerIteration); }
         set { m_uiPacketSizePerIteration = value; }
      }

      private static uint m_uiLoopsPerIteration = 1;
      public static uint LoopsPerIteration
      {
         get { return (m_uiLoopsPerIteration); }
         set { m_uiLoopsPerIteration = value; }
      }

      private static uint m_uiMaxPingDelayMsec = 1000;
      public static uint MaxPingDelayMsec
      {
         get { return (m_uiMaxPingDelayMsec); }
         set { m_uiMaxPingDelayMsec = value; }
      }

      private static String m_strWhatToDoWithWZCService = "stop";
      public static String WhatToDoWithWZCService
      {
         get { return (m_strWhatToDoWithWZCService); }
         set { m_strWhatToDoWithWZCService = value; }
      }

      // EAGLE DATA STRUCTURES
      private static ScanResults m_oEagleScanResults = null;
      /// <summary>
      /// Get-only: the constructor creates the live ScanResults, and it cannot be swapped. The
      /// Snapshot and Charts instances start null and are settable.
      /// </summary>
      public static ScanResults EagleScanResults
      {
         get { return (m_oEagleScanResults); }
      }

      private static ScanResults m_oEagleScanResults_Snapshot = null;
      public static ScanResults EagleScanResults_Snapshot
      {
         get { return (m_oEagleScanResults_Snapshot); }
         set { m_oEagleScanResults_Snapshot = value; }
      }

      private static ScanResults m_oEagleScanResults_Charts = null;
      public static ScanResults EagleScanResults_Charts
      {
         get { return (m_oEagleScanResults_Charts); }
         set { m_oEagleScanResults_Charts = value; }
      }

      /// <summary>
      /// The per-band baseline rates are 120000 for 24X and 720000 for 5X. Nothing here chooses
      /// between them based on CurrentRadioMode.
      /// </summary>
      private static uint m_BASELINE_TRANSMISSION_RATE_24X = 120000;
      public static uint BaselineTransmissionRate_24X
      {
         get { return (m_BASELINE_TRANSMISSION_RATE_24X); }
         set { m_BASELINE_TRANSMISSION_RATE_24X = value; }
      }

      private static uint m_BASELINE_TRANSMISSION_RATE_5X = 720000;
      public static uint BaselineTransmissionRate_5X
      {
         get { return (m_BASELINE_TRANSMISSION_RATE_5X); }
         set { m_BASELINE_TRANSMISSION_RATE_5X = value; }
      }

      /// <summary>
      /// Defaults to Radio24x.
      /// </summary>
      private static RadioMode m_eCurrentRadioMode = RadioMode.Radio24x;
      public static RadioMode CurrentRadioMode
      {
         get { return (m_eCurrentRadioMode); }
         set { m_eCurrentRadioMode = value; }
      }

      // WIFI GAUGE WIFI ADAPTERS (these are defaults)
      private static string m_strMacAddressUsedByWifiEagle = "00-00-00-00-00-00";
      /// <summary>
      /// Each of the three MAC address and device GUID pairs keeps its default text until assigned.
      /// Nothing here checks the format of a new value.
      /// </summary>
      public static string MacAddressUsedByWifiEagle
      {
          get { return (m_strMacAddressUsedByWifiEagle); }
          set { m_strMacAddressUsedByWifiEagle = value; }
      }

      private static string m_strDeviceGuidUsedByWifiEagle = "{00000000-0000-0000-0000-000000000000}";
      public static string DeviceGuidUsedByWifiEagle
      {
          get { return (m_strDeviceGuidUsedByWifiEagle); }
          set { m_strDeviceGuidUsedByWifiEagle = value; }
      }

      private static string m_strMacAddressUsedByWifiProfiler = "00-00-00-00-00-00";
      public static string MacAddressUsedByWifiProfiler
      {
          get { return (m_strMacAddressUsedByWifiProfiler); }
          set { m_strMacAddressUsedByWifiProfiler = value; }
      }

      private static string m_strDeviceGuidUsedByWifiProfiler = "{00000000-0000-0000-0000-000000000000}";
      public static string DeviceGuidUsedByWifiProfiler
      {
          get { return (m_strDeviceGuidUsedByWifiProfiler); }
          set { m_strDeviceGuidUsedByWifiProfiler = value; }
      }

      private static string m_strMacAddressUsedByWifiScope = "00-00-00-00-00-00";
      public static string MacAddressUsedByWifiScope
      {
          get { return (m_strMacAddressUsedByWifiScope); }
          set { m_strMacAddressUsedByWifiScope = value; }
      }

      private static string m_strDeviceGuidUsedByWifiScope = "{00000000-0000-0000-0000-000000000000}";
      public static string DeviceGuidUsedByWifiScope
      {
          get { return (m_strDeviceGuidUsedByWifiScope); }
          set { m_strDeviceGuidUsedByWifiScope = value; }
      }

      // SIGNAL HOUND DATA BUCKETS
      private static SignalHoundBucketResults m_oSignalHoundBucketResults_Current = null;
      /// <summary>
      /// All six Signal Hound objects, full-span and ROI alike, are created by the constructor, so
      /// none is null after Instance is read. The full-span ones are built with argument 1 and the
      /// ROI ones with 3.
      /// </summary>
      public static SignalHoundBucketResults SignalHoundBucketResults_Current
      {
         get { return (m_oSignalHoundBucketResults_Current); }
         set { m_oSignalHoundBucketResults_Current = value; }
      }

      private static SignalHoundBucketResults m_oSignalHoundBucketResults_Snapshot = null;
      public static SignalHoundBucketResults SignalHoundBucketResults_Snapshot
      {
         get { return (m_oSignalHoundBucketResults_Snapshot); }
         set { m_oSignalHoundBucketResults_Snapshot = value; }
      }

      private static SignalHoundBucketResults m_oSignalHoundBucketResults_Charts = null;
      public static SignalHoundBucketResults SignalHoundBucketResults_Charts
      {
         get { return (m_oSignalHoundBucketResults_Charts); }
         set { m_oSignalHoundBucketResults_Charts = value; }
      }

      private static SignalHoundBucketResults m_oSignalHoundBucketResults_RoiCurrent = null;
      public static SignalHoundBucketResults SignalHoundBucketResults_RoiCurrent
      {
         get { return (m_oSignalHoundBucketResults_RoiCurrent); }
         set { m_oSignalHoundBucketResults_RoiCurrent = value; }
      }

      private static SignalHoundBucketResults m_oSignalHoundBucketResults_RoiSnapshot = null;
      public static SignalHoundBucketResults SignalHoundBucketResults_RoiSnapshot
      {
         get { return (m_oSignalHoundBucketResults_RoiSnapshot); }
         set { m_oSignalHoundBucketResults_RoiSnapshot = value; }
      }

      private static SignalHoundBucketResults m_oSignalHoundBucketResults_RoiCharts = null;
      public static SignalHoundBucketResults SignalHoundBucketResults_RoiCharts
      {
         get { return (m_oSignalHoundBucketResults_RoiCharts); }
         set { m_oSignalHoundBucketResults_RoiCharts = value; }
      }

      // BRIZO BUCKETS
      private static BrizoBucketResults m_oBrizoBucketResults_Current = null;
      /// <summary>
      /// The constructor creates Current and sets Snapshot and Charts to null through these
      /// properties.
      /// </summary>
      public static BrizoBucketResults BrizoBucketResults_Current
      {
         get { return (m_oBrizoBucketResults_Current); }
         set { m_oBrizoBucketResults_Current = value; }
      }

      private static BrizoBucketResults m_oBrizoBucketResults_Snapshot = null;
      public static BrizoBucketResults BrizoBucketResults_Snapshot
      {
         get { return (m_oBrizoBucketResults_Snapshot); }
         set { m_oBrizoBucketResults_Snapshot = value; }
      }

      private static BrizoBucketResults m_oBrizoBucketResults_Charts = null;
      public static BrizoBucketResults BrizoBucketResults_Charts
      {
         get { return (m_oBrizoBucketResults_Charts); }
         set { m_oBrizoBucketResults_Charts = value; }
      }

      /// <summary>
      /// Per-band delay defaults are baseline 15 and worst 200 for 24X, and 20 and 320 for 5X.
      /// </summary>
      private static uint m_BASELINE_TIME_DELAY_24X = 15;
      public static uint BaselineTimeDelay_24X
      {
         get { return (m_BASELINE_TIME_DELAY_24X); }
         set { m_BASELINE_TIME_DELAY_24X = value; }
      }

      private static uint m_WORST_TIME_DELAY_24X = 200;
      public static uint WorstTimeDelay_24X
      {
         get { return (m_WORST_TIME_DELAY_24X); }
         set { m_WORST_TIME_DELAY_24X = value; }
      }

      private static uint m_BASELINE_TIME_DELAY_5X = 20;
      public static uint BaselineTimeDelay_5X
      {
         get { return (m_BASELINE_TIME_DELAY_5X); }
         set { m_BASELINE_TIME_DELAY_5X = value; }
      }

      private static uint m_WORST_TIME_DELAY_5X = 320;
      public static uint WorstTimeDelay_5X
      {
         get { return (m_WORST_TIME_DELAY_5X); }
         set { m_WORST_TIME_DELAY_5X = value; }
      }

      // DATA STREAMS FOR THE CLIENT
      private static DataStreamResults_ThreadSafe m_oClientTotalDataStreamResults = null;
      /// <summary>
      /// Each client and server total, TCP and UDP object is built by the constructor with
      /// MAX_DATA_STREAMS (8) as read at that moment.
      /// </summary>
      public static DataStreamResults_ThreadSafe ClientTotalDataStreamResults
      {
          get { return (m_oClientTotalDataStreamResults); }
          set { m_oClientTotalDataStreamResults = value; }
      }

      /// <summary>
      /// Every _Charts stream object starts null after construction, so readers must check before
      /// use.
      /// </summary>
      private static DataStreamResults_ThreadSafe m_oClientTotalDataStreamResults_Charts = null;
      public static DataStreamResults_ThreadSafe ClientTotalDataStreamResults_Charts
      {
          get { return (m_oClientTotalDataStreamResults_Charts); }
          set { m_oClientTotalDataStreamResults_Charts = value; }
      }

      private static DataStreamResults_ThreadSafe m_oClientTCPDataStreamResults = null;
      public static DataStreamResults_ThreadSafe ClientTCPDataStreamResults
      {
          get { return (m_oClientTCPDataStreamResults); }
          set { m_oClientTCPDataStreamResults = value; }
      }

      private static DataStreamResults_ThreadSafe m_oClientTCPDataStreamResults_Charts = null;
      public static DataStreamResults_ThreadSafe ClientTCPDataStreamResults_Charts
      {
          get { return (m_oClientTCPDataStreamResults_Charts); }
          set { m_oClientTCPDataStreamResults_Charts = value; }
      }

      private static DataStreamResults_ThreadSafe m_oClientUDPDataStreamResults = null;
      public static DataStreamResults_ThreadSafe ClientUDPDataStreamResults
      {
          get { return (m_oClientUDPDataStreamResults); }
          set { m_oClientUDPDataStreamResults = value; }
      }

      private static DataStreamResults_ThreadSafe m_oClientUDPDataStreamResults_Charts = null;
      public static DataStreamResults_ThreadSafe ClientUDPDataStreamResults_Charts
      {
          get { return (m_oClientUDPDataStreamResults_Charts); }
          set { m_oClientUDPDataStreamResults_Charts = value; }
      }

      // DATA STREAMS FOR THE SERVER
      private static DataStreamResults_ThreadSafe m_oServerTotalDataStreamResults = null;
      public static DataStreamResults_ThreadSafe ServerTotalDataStreamResults
      {
          get { return (m_oServerTotalDataStreamResults); }
          set { m_oServerTotalDataStreamResults = value; }
      }

      private static DataStreamResults_ThreadSafe m_oServerTotalDataStreamResults_Charts = null;
      public static DataStreamResults_ThreadSafe ServerTotalDataStreamResults_Charts
      {
          get { return (m_oServerTotalDataStreamResults_Charts); }
          set { m_oServerTotalDataStreamResults_Charts = value; }
      }

      private static DataStreamResults_ThreadSafe m_oServerTCPDataStreamResults = null;
      public static DataStreamResults_ThreadSafe ServerTCPDataStreamResults
      {
          get { return (m_oServerTCPDataStreamResults); }
          set { m_oServerTCPDataStreamResults = value; }
      }

      private static DataStreamResults_ThreadSafe m_oServerTCPDataStreamResults_Charts = null;
      public static DataStreamResults_ThreadSafe ServerTCPDataStreamResults_Charts
      {
          get { return (m_oServerTCPDataStreamResults_Charts); }
          set { m_oServerTCPDataStreamResults_Charts = value; }
      }

      private static DataStreamResults_ThreadSafe m_oServerUDPDataStreamResults = null;
      public static DataStreamResults_ThreadSafe ServerUDPDataStreamResults
      {
          get { return (m_oServerUDPDataStreamResults); }
          set { m_oServerUDPDataStreamResults = value; }
      }

      private static DataStreamResults_ThreadSafe m_oServerUDPDataStreamResults_Charts = null;
      public static DataStreamResults_ThreadSafe ServerUDPDataStreamResults_Charts
      {
          get { return (m_oServerUDPDataStreamResults_Charts); }
          set { m_oServerUDPDataStreamResults_Charts = value; }
      }

      /// <summary>
      /// The default PDF chart size is 580 by 240.
      /// </summary>
      private static int m_iPdfChartWidth = 580;
      public static int PdfChartWidth
      {
         get { return (m_iPdfChartWidth); }
         set { m_iPdfChartWidth = value; }
      }

      private static int m_iPdfChartHeight = 240;
      public static int PdfChartHeight
      {
         get { return (m_iPdfChartHeight); }
         set { m_iPdfChartHeight = value; }
      }

      // LIST OF CURRENT SCANS FOR THE HEATMAP
      private static System.Collections.ArrayList m_aoListOfCurrentScansForHeatmap = null;
      /// <summary>
      /// An untyped ArrayList, so element types are not checked and readers must cast. The
      /// constructor replaces it with a new empty list, discarding anything assigned earlier.
      /// </summary>
      public static System.Collections.ArrayList ListOfCurrentScansForHeatmap
      {
         get { return (m_aoListOfCurrentScansForHeatmap); }
         set { m_aoListOfCurrentScansForHeatmap = value; }
      }

      /// <summary>
      /// Defaults to 0, and the constructor resets it to 0. Neither bound of the span range is
      /// checked against the list's Count.
      /// </summary>
      private static int m_iFirstScanHeatMap = 0;
      public static int FirstScanHeatMap
      {
         get { return (m_iFirstScanHeatMap); }
         set { m_iFirstScanHeatMap = value; }
      }

      /// <summary>
      /// Initialized from MAX_WHITESPACE_SPANS (100) and reset to that value by the constructor.
      /// </summary>
      private static int m_iLastScanHeatMap = MAX_WHITESPACE_SPANS;
      public static int LastScanHeatMap
      {
         get { return (m_iLastScanHeatMap); }
         set { m_iLastScanHeatMap = value; }
      }

      // CURRENT SPLASH FORM
      private static object m_frmSplash = null;
      /// <summary>
      /// Typed as object, so callers cast it back to the form type they stored.
      /// </summary>
      public static object CurrentSplashForm
      {
         get { return (m_frmSplash); }
         set { m_frmSplash = value; }
      }

      // EAGLE DISPLAY MODE -- WHAT TO SHOW IN THE 24X DISPLAY SHEET
      private static EagleDisplayMode m_eEagleDisplayMode = EagleDisplayMode.PercentOptimalPerformance;
      public static EagleDisplayMode CurrentEagleDisplayMode
      {
         get { return (m_eEagleDisplayMode); }
         set { m_eEagleDisplayMode = value; }
      }

      // DEFAULT/USER-SET POINTS/PER/CHANNEL (UNITS IN WHITE-SPACE SPANS)
      private static int m_iDefaultPointsPerChannel = 10;
      /// <summary>
      /// Settable despite its constant-style name; the default is 10.
      /// </summary>
      public static int DEFAULT_POINTS_PER_CHANNEL
      {
         get { return (m_iDefaultPointsPerChannel); }
         set { m_iDefaultPointsPerChannel = value; }
      }

      // CURRENTLY SELECTED CHANNEL -- MINUS ONE (-1) MEANS *ALL OF THEM*
      private static int m_iEagleSelectedChannel = -1;
      public static int CurrentEagleSelectedChannel
      {
         get { return (m_iEagleSelectedChannel); }
         set { m_iEagleSelectedChannel = value; }
      }

      // THIS HOLDS THE CURRENT PLAYACK FORMAT ID OF THE FILE OPENED -- E.G., FL1.0, NB2.2, FN1.0, ETC.
      private static string m_strCurrentPlaybackFormatID = "Unknown";
      public static string CurrentPlaybackFormatID
      {
         get { return (m_strCurrentPlaybackFormatID); }
         set { m_strCurrentPlaybackFormatID = value; }
      }

      // CURRENT CHARTING MODE
      private static ChartingMode m_eChartingMode = ChartingMode.Unknown;
      public static ChartingMode GlobalChartingMode
      {
         get { return (m_eChartingMode); }
         set { m_eChartingMode = value; }
      }

      // SET WHILE THE FORM IS CLOSING
      private static bool m_bIsFormClosing = false;
      /// <summary>
      /// Setting it does nothing by itself. Code that must stop work during closing has to read it.
      /// </summary>
      public static bool IsFormClosing
      {
         get { return (m_bIsFormClosing); }
         set { m_bIsFormClosing = value; }
      }

      // ***************************************************************************
      // FLAG THAT SAYS WE USING NAMED PIPES TO COMMUNICATE BETWEEN PROCESSES
      // RATHER THAN SOCKETS
      // ***************************************************************************
      private static bool m_bUsingNamedPipesIPC = false;
      public static bool UsingNamedPipesIPC
      {
          get { return (m_bUsingNamedPipesIPC); }
          set { m_bUsingNamedPipesIPC = value; }
      }

      /// <summary>
      /// Public fields with no properties. The constructor does not create them, so both stay null
      /// until a caller assigns them.
      /// </summary>
      public static System.Collections.Hashtable m_HashTable_BssidColors;
      public static System.Drawing.Color[] m_aoAvailableColors;

      // ***************************************************************************
      // BEGIN CLASS INITIALIZATION AND MANAGEMENT SUBROUTINES
      // ***************************************************************************

      private static object syncRoot = new object();

      // SINGLETON INSTANCE OF THIS CLASS
      private static volatile DataGlobals _Instance;
      /// <summary>
      /// Double-checked locking. The unlocked null test avoids taking syncRoot on every read. The
      /// second test inside the lock stops two threads that both saw null from each constructing an
      /// instance. volatile on _Instance makes the published reference visible to other threads.
      /// All data is static, so reading Instance matters mainly because it runs the constructor.
      /// </summary>
      public static DataGlobals Instance
      {
         get
         {
            if (_Instance == null)
            {
               lock (syncRoot)
               {
                  if (_Instance == null)
                  {
                     _Instance = new DataGlobals();
                  }
               }
            }
            return (_Instance);
         }
      }

      // PRIVATE CONSTRUCTOR FOR THIS STATIC CLASS
      private DataGlobals()
      {
        // Created before the try, so SyncThreads is non-null even if the rest returns early or
        // throws.
        m_syncThreads = new object();

        // Any exception in this block stops the remaining steps and is discarded by the empty
        // catch. Later fields are left null or at their defaults, and the finally block still logs
        // the end.
        try
        {
            // When ThisAssembly.Instance is null, construction returns here before any array or
            // result object is created. _Instance is still assigned, so the constructor never runs
            // again and those fields stay null. The finally block runs on this return too.
            if (ThisAssembly.Instance == null)
                return;

            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: DataGlobals contructor");

            // SET INITIAL FREQUENCIES
            m_fPerceivedStartFrequency = m_iPerceivedInitialStartFreq - m_iPerceivedFreqCorrection;
            // With the correction at 0, start is 88,000,000 and end is 107,000,000. Both are exact
            // in float because they are multiples of 8.
            m_fPerceivedEndFrequency = m_iPerceivedInitialEndFreq - m_iPerceivedFreqCorrection;

            // These null checks keep an array that a setter assigned before Instance was first
            // read. Only a null field gets a fresh 2000-slot array.
            if (m_afPerceivedScannedFrequencies == null)
            {
               m_afPerceivedScannedFrequencies = new float[(DataGlobals.MAX_RADIO_BUCKETS)];
            }

            // The region of interest starts out equal to the full window.
            m_fPerceivedRoiStartFrequency = m_iPerceivedInitialStartFreq - m_iPerceivedFreqCorrection;
            m_fPerceivedRoiEndFrequency = m_iPerceivedInitialEndFreq - m_iPerceivedFreqCorrection;

            if (m_afPerceivedRoiScannedFrequencies == null)
            {
               m_afPerceivedRoiScannedFrequencies = new float[(DataGlobals.MAX_RADIO_BUCKETS)];
            }

            // SET WHITESPACE BITMAP
            if (m_aiWhiteSpaceBitMap == null)
            {
               m_aiWhiteSpaceBitMap = new int[(DataGlobals.MAX_RADIO_BUCKETS)];
            }

            // SET FAVORITES
            m_aoFavorites = new Favorite[MAX_FAVORITE_FREQUENCES];
            m_aiFavoriteFreqsRawSignalStrengths = new int[MAX_FAVORITE_FREQUENCES];
            // Twenty default favorite frequencies, one per slot. The loop below indexes this array
            // up to MAX_FAVORITE_FREQUENCES, so the two counts must match.
            float[] m_afFave = new float[20] 
            {
                89475000f, 91192000f, 93290000f, 93761000f, 95669000f, 
                96928000f, 101481000f, 103210000f, 105309000f, 2412000000f, 
                2417000000f, 2422000000f, 2427000000f, 2432000000f, 2437000000f, 
                2442000000f, 2447000000f, 2452000000f, 2457000000f, 2462000000f
            };

            // Each favorite gets the table value plus the current PerceivedFreqCorrection and is
            // enabled. Its raw strength starts at -130.
            for (int i = 0; i < MAX_FAVORITE_FREQUENCES; i++)
            {
               m_aoFavorites[i] = new Favorite();
               m_aoFavorites[i].PerceivedFrequency = m_afFave[i] + PerceivedFreqCorrection;
               // Divides by 1e6 and formats with '#.#'. For example, 91,192,000 becomes 91.192 and
               // prints as '91.2 MHz'. 2,412,000,000 becomes 2412 and prints as '2412 MHz' because
               // '#' drops a zero fractional digit.
               m_aoFavorites[i].FriendlyName = string.Format("{0:#.#} MHz", (double)(m_aoFavorites[i].PerceivedFrequency / 1.0e6));
               m_aoFavorites[i].IsEnabled = true;
               m_aiFavoriteFreqsRawSignalStrengths[i] = -130;
            }

            // SET RAW SIGNALS
            if (m_aiRawSignalStrengths == null)
            {
               // New int arrays start at 0, not at the -130 used by the reset methods and the
               // favorites.
               m_aiRawSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiPeakHoldSignalStrengths == null)
            {
               m_aiPeakHoldSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiBestRawSignalStrengths == null)
            {
               m_aiBestRawSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiRoiRawSignalStrengths == null)
            {
               m_aiRoiRawSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiRoiBestRawSignalStrengths == null)
            {
               m_aiRoiBestRawSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiRoiPeakHoldSignalStrengths == null)
            {
               m_aiRoiPeakHoldSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiDeltaSignalStrengths == null)
            {
               m_aiDeltaSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiSnapshotSignalStrengths == null)
            {
               m_aiSnapshotSignalStrengths = new int[MAX_RADIO_BUCKETS];
            }

            if (m_aiRssiAveragedChannelSignalStrengths == null)
            {
               // Gets 50 slots from MIN_RADIO_BUCKETS, unlike the 2000-slot arrays above.
               m_aiRssiAveragedChannelSignalStrengths = new int[DataGlobals.MIN_RADIO_BUCKETS];
            }

            // SET EAGLE RESULTS
            for (int i = 0; i < MAX_EAGLE_DBX_CHANNELS; i++)
            {
               // Fills the 36 slots created at type initialization. The bound reads
               // MAX_EAGLE_DBX_CHANNELS now; if it exceeds the array length, the loop throws and
               // the catch skips every step after it.
               m_aoBestChannelResults[i] = new BestChannelResults();
            }
            m_uiBestChannelElapsedTimeMsecs = 0;

            // SET DEFAULT CHECKED CHANNELS
            for (int i = 0; i < MAX_EAGLE_DBX_CHANNELS; i++)
            {
               // Every channel starts checked.
               m_abCheckedChannels[i] = true;
            }

            // SET EAGLE RESULTS
            m_oEagleScanResults = new ScanResults();
            // Snapshot and Charts are cleared even if they were assigned earlier; only the live
            // object is created.
            m_oEagleScanResults_Snapshot = null;
            m_oEagleScanResults_Charts = null;

            // SET BRIZO RESULTS
            BrizoBucketResults_Current = new BrizoBucketResults();
            BrizoBucketResults_Snapshot = null;
            BrizoBucketResults_Charts = null;

            // SET SPECTRUM ANALYZER SIGNAL HOUND BUCKETS
            SignalHoundBucketResults_Current = new SignalHoundBucketResults(1);
            // Snapshot and Charts are allocated here as well, unlike the Eagle, Brizo and gauge
            // groups.
            SignalHoundBucketResults_Snapshot = new SignalHoundBucketResults(1);
            SignalHoundBucketResults_Charts = new SignalHoundBucketResults(1);
            SignalHoundBucketResults_RoiCurrent = new SignalHoundBucketResults(3);
            SignalHoundBucketResults_RoiSnapshot = new SignalHoundBucketResults(3);
            SignalHoundBucketResults_RoiCharts = new SignalHoundBucketResults(3);

            // SET GAUGE RESULTS
            m_oGaugePingResults = new PingResults();
            m_oGaugePingResults_Snapshot = null;
            m_oGaugePingResults_Charts = null;

            // WIFI ADAPTER DEFAULTS
            for (int i = 0; i < MAX_EAGLE24x_CHANNELS; i++)
            {
               // Writes through the property into the array sized at type initialization, giving
               // each of the 13 entries an empty string instead of null.
               ConnectionNamesOf80211Adapters[i] = "";
            }

            // SET CLIENT TOTAL DATA STREAM STATISTICS
            m_oClientTotalDataStreamResults = new DataStreamResults_ThreadSafe(MAX_DATA_STREAMS);
            m_oClientTotalDataStreamResults_Charts = null;

            // SET CLIENT TCP DATA STREAM STATISTICS
            m_oClientTCPDataStreamResults = new DataStreamResults_ThreadSafe(MAX_DATA_STREAMS);
            m_oClientTCPDataStreamResults_Charts = null;

            // SET CLIENT UDP DATA STREAM STATISTICS
            m_oClientUDPDataStreamResults = new DataStreamResults_ThreadSafe(MAX_DATA_STREAMS);
            m_oClientUDPDataStreamResults_Charts = null;

            // SET SERVER TOTAL DATA STREAM STATISTICS
            m_oServerTotalDataStreamResults = new DataStreamResults_ThreadSafe(MAX_DATA_STREAMS);
            m_oServerTotalDataStreamResults_Charts = null;

            // SET SERVER TCP DATA STREAM STATISTICS
            m_oServerTCPDataStreamResults = new DataStreamResults_ThreadSafe(MAX_DATA_STREAMS);
            m_oServerTCPDataStreamResults_Charts = null;

            // SET SERVER UDP DATA STREAM STATISTICS
            m_oServerUDPDataStreamResults = new DataStreamResults_ThreadSafe(MAX_DATA_STREAMS);
            m_oServerUDPDataStreamResults_Charts = null;

            // SET DEFAULT LIST OF SCANS VAR (THIS IS AN ARRAYLIST)
            m_aoListOfCurrentScansForHeatmap = new System.Collections.ArrayList();
            m_aoListOfCurrentScansForHeatmap.Clear();

            // WHITESPACE SPANS -- RANGE CAN BE CUSTOMIZED WHILE IN RUN-TIME
            m_iFirstScanHeatMap = 0;
            // Resets the heat-map span range to 0 through 100 even if it was changed before
            // Instance was first read.
            m_iLastScanHeatMap = DataGlobals.MAX_WHITESPACE_SPANS;

            // CREATE DEFAULT APP DIRECTORY IF NECESSARY
            Directory.CreateDirectory(Application.StartupPath + "\\DataFiles");
        }
        catch (System.Exception)
        {
        }
        finally 
        {
            // Runs after normal completion, after the early return and after a swallowed
            // exception, so the end marker is written in each of those cases.
            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: DataGlobals contructor");
        }
      }

      /// <summary>
      /// Sets the first 2000 entries of PeakHoldSignalStrengths to -130 in place. Instance must
      /// have been read first; otherwise the array is null and the loop throws
      /// NullReferenceException. The array must also hold at least 2000 entries. The
      /// constructor-allocated array does, but one swapped in through the setter may not.
      /// </summary>
      public static void ResetPeakHoldSignalStrengths()
      {
         for (int i = 0; i < DataGlobals.MAX_RADIO_BUCKETS; i++)
         {
            // Each write goes through the property getter, so the loop always writes into whatever
            // array is assigned at that moment.
            DataGlobals.PeakHoldSignalStrengths[i] = -130;
         }
      }

      /// <summary>
      /// Same reset for the ROI peak-hold array. The full-view array is untouched, so the two are
      /// cleared independently and carry the same preconditions.
      /// </summary>
      public static void ResetRoiPeakHoldSignalStrengths()
      {
         for (int i = 0; i < DataGlobals.MAX_RADIO_BUCKETS; i++)
         {
            DataGlobals.RoiPeakHoldSignalStrengths[i] = -130;
         }
      }
  }
}
