/*
 * Shared enums, delegates and fixed-layout records for engine messaging and charting, spread over
 * the EvvaVel, DorriLix and CalvaTro namespaces, with no executable logic. An EngineCmds code
 * heads each marshaled record. PipeData_t1 carries numeric arguments, PipeData_t2 carries eight
 * text arguments and ResponseData_t1 carries the reply. All three open with the same 12-byte
 * header of command, parameter count and size, packed with no padding so every byte offset stays
 * fixed. InteropDataType is the first parameter of deltype07 to deltype10 and of the WmCopyData
 * callbacks in IScannerCallbacks, naming the kind of payload that follows. Many enums start at 98,
 * 100, 101 or 300, so a zero value names no member of them.
 */
using System;
using System.Windows.Forms;
using EvvaVel;

namespace EvvaVel
{
    /// <summary>
    /// Values run from 300 (InitProtocolDriversErr_NoError) to 306
    /// (InitProtocolDriversErr_Unknown), so success is 300 rather than 0. A default-initialized
    /// field of this type holds 0, which names no member.
    /// </summary>
    public enum NDIS_PROTOCOL_DRIVER_INIT_ERROR
    {
        InitProtocolDriversErr_NoError = 300,
        InitProtocolDriversErr_MustBeAdminUser,
        InitProtocolDriversErr_TALDARIA_CouldNotCreateDriverService,
        InitProtocolDriversErr_TALDARIA_FailedToSetServiceObjectSecurity,
        InitProtocolDriversErr_ZALTEVO_CouldNotCreateDriverService,
        InitProtocolDriversErr_ZALTEVO_FailedToSetServiceObjectSecurity,
        InitProtocolDriversErr_Unknown
    }

    /// <summary>
    /// Numbering starts from SleuthEngineControlIDs.eSleuthEngine_ControlID_First (101), so
    /// emInitializer is 102, emWinMain 103 and emTerminateEngine 104, the same numbers as the
    /// matching SleuthEngineControlIDs members. From 105 on the two enums diverge:
    /// emSetUserRegistrationCode is 108, while eSleuthEngine_ControlID_SetUserRegistrationCode is
    /// 106.
    /// </summary>
    public enum EngineCmds
    {
        emFirst = SleuthEngineControlIDs.eSleuthEngine_ControlID_First,
        emInitializer,
        emWinMain,
        emTerminateEngine,
        emStartDaqThread,
        emStopDaqThread,
        emSetFavoriteFrequency,
        emSetUserRegistrationCode,
        emSetComputedEncryptedCipher,
        /// <summary>
        /// The explicit 111 leaves 110 unused after emSetComputedEncryptedCipher (109). Implicit
        /// members then count on, ending with emAdjustIFGainSetting at 120.
        /// </summary>
        emResetThisSession = 111,
        emIsDaqNowRunning,
        emEnableRecordingMode,
        emEnableDemoMode,
        emEnableVerboseMode,
        emActivateRfInputAttenuator,
        emActivateRfPreamplifier,
        emRoiSpectrumIsDisplayed,
        emFavoriteFrequenciesAreDisplayed,
        emAdjustIFGainSetting,
        /// <summary>
        /// The explicit 124 skips 121 to 123, and the run that continues from here reaches
        /// emSetActiveServiceName at 151.
        /// </summary>
        emGetPointsPerScan = 124,
        emSetPointsPerScan,
        emActivateDaq,
        emGetTraceResolution,
        emGetRoiTraceResolution,
        emSetTraceResolution,
        emSetRoiTraceResolution,
        emEnableFullScanning,
        emEnableRoiScanning,
        emResetThisSessionRoiOnly,
        emSoftResetThisSession,
        emEnablePeakScanning,
        emSetPerceivedFreqCorrection,
        emRegisterOpen,
        emRegisterClose,
        emRegisterGetSerialNumber,
        emRegisterGetProductName,
        emRegisterGetMinFrequency,
        emRegisterGetMaxFrequency,
        emRegisterIsUSVersion,
        emGetCount_SpectrumFrequencies,
        emGetAdjustedResolution,
        emGetNBuckets,
        emGetNRequiredInterlacedScans,
        emApproximateScanTime,
        emSetAttenuation,
        emFFTSize,
        emSetActiveServiceName,
        /// <summary>
        /// From here values are pinned one by one, leaving 152 to 202, 204 to 208, 213 and 217
        /// unnamed. Inserting an implicit member earlier in any run shifts every later implicit
        /// value in that run.
        /// </summary>
        emVerifyPhysicalMacAddress = 203,
        emSetCalibStartFreqMHz = 209,
        emSetCalibEndFreqMHz = 210,
        emResetButtonWasPressed = 211,
        emSetCurrentSplashScreen = 212,
        emResetBestChannel = 214,
        emGetMaxPlottedPoints = 215,
        emWifiCard_ThreadStub_LoopCounter = 216,
        /// <summary>
        /// EagleEnginePipe commands (IpcEagle), numbered on from 218.
        /// </summary>
        emTemplate_1_XXXXXX = 218,
        /// <summary>
        /// Implicit values follow the explicit 218, so this member is 219,
        /// emRegisterHwndForEngineMessages is 225 and emRunPulse5xMode is 297.
        /// </summary>
        emTemplate_2_XXXXXX,
        emTemplate_3_XXXXXX,
        emTemplate_4_XXXXXX,
        emTemplate_5_XXXXXX,
        emTemplate_6_XXXXXX,
        emTemplate_7_XXXXXX,
        emRegisterHwndForEngineMessages,
        emEnableDebugLogFile,
        emInitA_WirelessZeroConfiguration,
        emRestore_WirelessZeroConfiguration,
        emCleanup80211,
        emInitC_WaitForTransmitToBeginWorking_V2,
        emRunIMMITestMode,
        emRunPacCapTestMode,
        emInitNonIMMI,
        emRunWifiGaugeMode,
        emRunMinimalInitMode,
        emGetProgressPercent,
        emGetTransmissionRate,
        emGetTraverseChannel,
        emGetAppState,
        emSetAppState,
        emGetSplashProgressBarPosition,
        emGetMaxBytesPerSec_24x,
        emGetMaxBytesPerSec_5x,
        emGetTransmitCounter,
        emCompareHashes,
        emIsNewAdapterPingDataReady,
        emIsNewChannelBlastDataReady,
        emGetAdapterPingData,
        emGetAdapterConnectionDropData,
        emGetAdapterConnectionStatusData,
        emGetAdapterConnectionChannelIdData,
        emGetAdapterConnectionRssiData,
        emGetChannelBlastData,
        emGetPingAdapterCount,
        emGetBlastChannelCount,
        emSupports80211A,
        emGetLastAirHornMode,
        emGetTraverseMode_WhichSpeed,
        emGetPulseMode_Duration,
        emGetPulseMode_Interval,
        emGetCountLocalIPAddress_80211,
        emGetCountGatewayIPAddress_80211,
        emGetWhichChannel_80211,
        emSetBlastChannelCount,
        emSetNewAdapterPingDataReady,
        emSetNewChannelBlastDataReady,
        emSetPacketSizePerIteration,
        emSetLoopsPerIteration,
        emSetMaxPingDelayMsec,
        emSet_MAX_EAGLE24x_CHANNELS,
        emSet_MAX_EAGLE5x_CHANNELS,
        emSetIsAppClosing,
        emSetIsIMMIApplication,
        emSetWhichChannel_80211,
        emPauseEagleEngineDAQ,
        emRunSingle24xMode,
        emRunSingle5xMode,
        emRunTraverse24xMode,
        emRunTraverse5xMode,
        emRunDataAcquisition24xMode,
        emRunDataAcquisition5xMode,
        emRunDataAcquisitionSimulatorMode_24x,
        emRunDataAcquisitionSimulatorMode_5x,
        emRunWifiCopperMode,
        emRunTestOnlyMode,
        emSplashShouldTerminate,
        emChangeChannel,
        emChangePacketRate,
        emChangePacketSize,
        emGetLocalIPAddress_80211,
        emGetGatewayIPAddress_80211,
        emGetSplashProgressText,
        emSetLocalIPAddress_80211,
        emSetGatewayIPAddress_80211,
        emSetConnectionName,
        emRunPulse24xMode,
        emRunPulse5xMode,
        /// <summary>
        /// IWEnginePipe commands (003 IpcWREngine), numbered on after the EagleEnginePipe ones.
        /// </summary>
        emSetBandToScan,
        /// <summary>
        /// emSetBandToScan takes 298, one past emRunPulse5xMode, and this member is 299.
        /// </summary>
        emSetSensitivity,
        emSetBaselineFiltering,
        emGetScanBaselineValue,
        emSetBucketAveraging,
        emSetBucketSmoothing,
        emSetSubscanSize,
        emSetScanFullSpectrum,
        emSetScanRoiSpectrum,
        emSetScanMonitoredFrequencies,
        emSetScanBands,
        emSendDataWMCopyData,
        emEnablePreamp,
        /// <summary>
        /// emLast is 311, one past emEnablePreamp (310), and is the largest value in the enum.
        /// </summary>
        emLast
    }

    /// <summary>
    /// First is 101 and Last is 110, one past eSleuthEngine_ControlID_SetCalibrationHandler (109).
    /// EngineCmds.emFirst is defined from this First member, so changing it renumbers emFirst and
    /// the eight implicit EngineCmds members after it, while emResetThisSession stays pinned at
    /// 111.
    /// </summary>
    public enum SleuthEngineControlIDs
    {
        eSleuthEngine_ControlID_First = 101,
        eSleuthEngine_ControlID_Initializer,
        eSleuthEngine_ControlID_WinMain,
        eSleuthEngine_ControlID_Terminate,
        eSleuthEngine_ControlID_VerifyPhysicalMacAddress,
        eSleuthEngine_ControlID_SetUserRegistrationCode,
        eSleuthEngine_ControlID_SetComputedEncryptedCipher,
        eSleuthEngine_ControlID_ConsoleMain,
        eSleuthEngine_ControlID_SetCalibrationHandler,
        eSleuthEngine_ControlID_Last
    };

    /// <summary>
    /// Each member is an explicit 16-bit hexadecimal value. The InteropDataType members carrying
    /// the same names (DataType_FhssRawSmoothed to DataType_FhssIntegralSum) are instead 601 to
    /// 607, so a cast between the two enums does not map one name to the other.
    /// </summary>
    public enum SleuthFhssDataType
    {
        FhssRawSmoothed = 0xa5a5,

        FhssAveraged = 0x5a5a,
        FhssMaxima = 0xaaaa,
        FhssDeltaTraces = 0x5555,
        FhssSnapshotTraces = 0x6666,
        RssiAveragedChannels = 0x5656,
        FhssIntegralSum = 0x6565
    }

    /// <summary>
    /// The parameter list is the same as System.EventHandler's, so any method that fits an
    /// EventHandler can be bound to it. The two delegate types still cannot be converted into each
    /// other.
    /// </summary>
    public delegate void MyDelegator_PopupMenuItemClick(object sender, EventArgs e);

    /// <summary>
    /// Sequential layout with Pack = 1 puts the fields back to back in declaration order with no
    /// padding. Moving, retyping or inserting a field shifts the offset of every later field in the
    /// marshaled block.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct PipeData_t1
    {
        /// <summary>
        /// The enum is marshaled as a 4-byte unsigned value, so each EngineCmds number goes out
        /// unchanged as a 32-bit integer at offset 0.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public EngineCmds eEngineCmd;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public uint uiNParams;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iSizeOf;

        /// <summary>
        /// This is an inline array of exactly 8 bytes at offset 12. When the structure is
        /// marshaled, an array with fewer than 8 elements makes the marshaler throw.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public Byte[] PhysicalAddress;

        /// <summary>
        /// iNBuckets sits at offset 20 and iTrueFalse at 24, and iParam0 to iParam4 fill bytes 28
        /// to 47.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iNBuckets;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iTrueFalse;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iParam0;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iParam1;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iParam2;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iParam3;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iParam4;

        /// <summary>
        /// This 8-byte integer sits at offset 48, wide enough for hertz values above int.MaxValue
        /// (2,147,483,647), such as 5,000,000,000. iFavoriteFrequencyIndex follows as a 4-byte int
        /// at 56.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        public long iFavoriteFrequencyHz;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iFavoriteFrequencyIndex;

        /// <summary>
        /// The three doubles occupy bytes 60 to 83. Because of Pack = 1 they sit at offsets that
        /// are not multiples of 8, such as 60.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
        public double dSpectrumStartFrequencyHz;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
        public double dSpectrumEndFrequencyHz;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
        public double dResolutionHz;

        /// <summary>
        /// The four 8-byte range bounds fill bytes 84 to 115.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        public long iFullSpectrum_StartFrequencyHz;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        public long iFullSpectrum_StopFrequencyHz;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        public long iRoiSpectrum_StartFrequencyHz;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        public long iRoiSpectrum_StopFrequencyHz;

        /// <summary>
        /// The band fields (emSetBandToScan) follow the first 116 bytes, so every earlier field
        /// keeps its offset and the record is 136 bytes.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        public long i64StartFreq;

        /// <summary>
        /// i64EndFreq sits at offset 124, and iBandIndex fills bytes 132 to 135.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        public long i64EndFreq;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iBandIndex;
    }

    /// <summary>
    /// Replies share the 12-byte header of PipeData_t1, then place uiRetValue at 12, ui64RetValue
    /// at 16 and the string at 24. Under the default ANSI character set the ByValTStr field takes
    /// 256 bytes, for 280 bytes in all, and a longer string is cut to 255 characters plus a
    /// terminating null.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct ResponseData_t1
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public EngineCmds eEngineCmd;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public uint uiNParams;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iSizeOf;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public uint uiRetValue;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U8)]
        public ulong ui64RetValue;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strRetValue;
    }

    /// <summary>
    /// The same 12-byte header is followed by eight fixed 256-character string slots. Under the
    /// default ANSI character set each slot is 256 bytes, giving 12 + 8 × 256 = 2060 bytes. Strings
    /// longer than 255 characters are truncated when marshaled, and an unused slot still takes its
    /// full width.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct PipeData_t2
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public EngineCmds eEngineCmd;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public uint uiNParams;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int iSizeOf;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam0;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam1;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam2;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam3;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam4;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam5;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam6;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strParam7;
    }
}

namespace DorriLix
{
    /// <summary>
    /// As flags, the members combine by bitwise OR: TopLeft | BottomRight gives 0x09, which is
    /// BottomRight_TopLeft, and all four bits give All (0x0f). Every value from 0x00 to 0x0f has
    /// its own name, so ToString returns that single name rather than a comma list.
    /// </summary>
    [Flags]
    public enum CornerCurveMode
    {
        None = 0x00,
        TopLeft = 0x01,
        TopRight = 0x02,
        TopLeft_TopRight = 0x03,
        BottomLeft = 0x04,
        TopLeft_BottomLeft = 0x05,
        TopRight_BottomLeft = 0x06,
        TopLeft_TopRight_BottomLeft = 0x07,
        BottomRight = 0x08,
        BottomRight_TopLeft = 0x09,
        BottomRight_TopRight = 0x0a,
        BottomRight_TopLeft_TopRight = 0x0b,
        BottomRight_BottomLeft = 0x0c,
        BottomRight_TopLeft_BottomLeft = 0x0d,
        BottomRight_TopRight_BottomLeft = 0x0e,
        All = 0x0f
    }

    /// <summary>
    /// The first four members have the values 0 to 3 in the same order as
    /// System.Drawing.Drawing2D.LinearGradientMode, so a cast carries them across by value. None
    /// (4) has no counterpart there.
    /// </summary>
    public enum PanelLinearGradientMode
    {
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal,
        None
    }

    public delegate MyPe3do Delegate_GetWhichPe3doChart();
}

namespace CalvaTro
{
    /// <summary>
    /// Known devices use the explicit codes 101 to 104 and Unknown is 105, so 0 names no member.
    /// </summary>
    public enum TypeOfWirelessDevice
    {
        V1HomeRF_USB_or_PCMCIA_Device = 101,
        V2HomeRF_USB_or_PCMCIA_Device = 102,
        WiNRADiO_G305e = 103,
        Zydas_80211b_USB_Device = 104,
        Unknown = 105
    }

    public delegate void TimerDelegate_OnTimedEventHandler(object source, EventArgs e);

    /// <summary>
    /// Values are implicit from 0, so HideSplashOnInitializationError is 0 and Undefined is 13. A
    /// default-initialized field therefore reads as HideSplashOnInitializationError, not Undefined.
    /// </summary>
    public enum EventHandlerCode
    {
        HideSplashOnInitializationError,
        UpdateSplash,
        FailedToInitializeDevice,
        CloseSplash,
        SetGlobalPaletteMode_Office2007Black,
        SetGlobalPaletteMode_Office2007Blue,
        SetGlobalPaletteMode_Office2007Silver,
        frmMain_FormClosed,
        RecreateCharts,
        ForceAllChartsToBeRedrawn,
        UpdateData_Real,
        ResetProgressBar,
        UpdateProgressBar,
        Undefined
    };

    /// <summary>
    /// Start is 101 and Stop is 102, so 0 names no member.
    /// </summary>
    public enum StateOfLogWriting
    {
        Start = 101,
        Stop
    };

    /// <summary>
    /// NetSurveyor is 100 and the members run through WifiScope at 105, then Unknown is 106 and
    /// Scout 107, so Unknown is not the highest value. Same-named members of WhichAppIsRunning have
    /// other numbers (NetSurveyor is 104 there), so a cast between the enums does not keep the
    /// name.
    /// </summary>
    public enum ChartingMode
    {
        NetSurveyor = 100,
        AirSleuth,
        WifiEagle,
        WifiGauge,
        WifiProfiler,
        WifiScope,
        Unknown,
        Scout
    };

    public enum RadioMode
    {
        Radio24x = 300,
        Radio5x
    }

    /// <summary>
    /// Codes are grouped by hundreds: 1xx and 2xx trace data, 3xx favorites, 4xx points, 5xx scan
    /// markers, 6xx and 7xx the FHSS, status and device codes, 9xx sums and rescans, and 10xx TCP
    /// errors. The 8xx block is empty.
    /// </summary>
    public enum InteropDataType
    {
        DataType_BestRawSignalStrengths = 101,
        DataType_RawSignalStrengths,
        DataType_PeakHoldSignalStrengths,
        DataType_ScannedFrequencies,
        DataType_RealtimeTrackingLine,
        /// <summary>
        /// Each 2xx member equals its 1xx namesake plus 100; for example,
        /// DataType_RoiScannedFrequencies is 204 and DataType_ScannedFrequencies is 104.
        /// </summary>
        DataType_RoiBestRawSignalStrengths = 201,
        DataType_RoiRawSignalStrengths,
        DataType_RoiPeakHoldSignalStrengths,
        DataType_RoiScannedFrequencies,
        DataType_RoiRealtimeTrackingLine,
        DataType_FavFreqs_RadioBuckets = 301,
        DataType_FavFreqs_ScannedFrequencies,
        DataType_FavFreqs_Pairs,
        /// <summary>
        /// In this block and the next, the Roi member is the following number instead of the +100
        /// used above: DataType_RealtimePoint is 401 and DataType_RoiRealtimePoint 402,
        /// DataType_BeginRealtimeScan is 503 and DataType_BeginRoiRealtimeScan 504.
        /// </summary>
        DataType_RealtimePoint = 401,
        DataType_RoiRealtimePoint,
        DataType_SingleRealtimePoint,
        DataType_RoiSingleRealtimePoint,
        DataType_ScanOfficiallyBegins = 501,
        DataType_ScanOfficiallyEnds,
        DataType_BeginRealtimeScan,
        DataType_BeginRoiRealtimeScan,
        DataType_EndRealtimeScan,
        DataType_EndRoiRealtimeScan,
        /// <summary>
        /// Members 601 to 607 follow the same order as SleuthFhssDataType, and the implicit members
        /// after them run on to DataType_BucketsPerScan at 614.
        /// </summary>
        DataType_FhssRawSmoothed = 601,
        DataType_FhssAveraged,
        DataType_FhssMaxima,
        DataType_FhssDeltaTraces,
        DataType_FhssSnapshotTraces,
        DataType_RssiAveragedChannels,
        DataType_FhssIntegralSum,
        DataType_ScanCompleted,
        DataType_ScanBegun,
        DataType_BestChannelResults,
        DataType_BestChannelElapsedTime,
        DataType_DeviceNotResponding,
        DataType_ForceShutdown,
        DataType_BucketsPerScan,
        /// <summary>
        /// The explicit 701 restarts the count, which runs to DataType_UpdateScanningProgressBar at
        /// 714.
        /// </summary>
        DataType_FullSpectrum = 701,
        DataType_RoiSpectrum,
        DataType_GetRBW,
        DataType_Initialize,
        DataType_SetAttenuator,
        DataType_Configure,
        DataType_FullGetFastSweep,
        DataType_RoiGetFastSweep,
        DataType_FullGetFastSweepCount,
        DataType_RoiGetFastSweepCount,
        DataType_CyclePort,
        DataType_DeviceUnhealthy,
        DataType_NonFatalError,
        DataType_UpdateScanningProgressBar,
        DataType_IntegralSum = 901,
        DataType_RescannedPeaks,
        /// <summary>
        /// DataType_Last is 1002, one past DataType_TcpError.
        /// </summary>
        DataType_TcpError = 1001,
        DataType_Last
    }

    /// <summary>
    /// deltype00 has the same void, parameterless shape as Callback_SleuthScanCompleted,
    /// Callback_ExitApp and Callback_StopLogging of IScannerCallbacks.
    /// </summary>
    public delegate void deltype00();
    public delegate void deltype01(int iSomething);
    public delegate void deltype02(string strSomething);

    //specifies which WLAN application is currently running
    public enum WhichAppIsRunning
    {
        /// <summary>
        /// Values start at 98 and count up to Unknown at 123 and Scout at 124, so a member added
        /// before Unknown shifts both of them. NetSurveyor (104) and WifiEagle (107) differ from
        /// the ChartingMode members with those names.
        /// </summary>
        NetPlayer = 98,
        DataPlayer,
        InvisibleWaves,
        AirSleuthLite,
        WifiSleuth,
        AirSleuthPro,
        NetSurveyor,
        WifiExplorer,
        AirHORN,
        WifiEagle,
        WifiCopper,
        AirHornDbx,
        GetAdapterInfo,
        IMMITest,
        AirQT,
        WifiGauge,
        GenericApp,
        PacCapTransmitter,
        WifiProfiler,
        WifiScope,
        NetStress,
        Profiler24x,
        VeraLink,
        AirHORNCtrlDriver,
        PAWS4400,
        Unknown,
        Scout
    }

    public enum EagleDisplayMode
    {
        PercentOptimalPerformance = 100,
        Interference
    }

    /// <summary>
    /// None is 101 rather than 0, so a default-initialized value is not None.
    /// </summary>
    public enum DownConverterMode
    {
        None = 101,
        DC3500_1800x3500
    };

    /// <summary>
    /// The parameters are the same as System.Windows.Forms.FormClosedEventHandler's, so a
    /// Form.FormClosed handler method can be bound to either delegate type.
    /// </summary>
    public delegate void Delegate_FormClosed(object sender, FormClosedEventArgs e);

    // Event data of the engine callbacks deltype03 to deltype06.
    public class MyEventArgs : EventArgs { }
    /// <summary>
    /// These EventArgs classes and MyEventArgs declare no members, so an instance carries nothing
    /// beyond the base EventArgs.
    /// </summary>
    public class MyEventArgsBssidInfos : EventArgs { }
    public class MyEventArgsIntArray : EventArgs { }

    public delegate void deltype03(object sender, MyEventArgs e);
    public delegate void deltype04(object sender, MyEventArgsBssidInfos e);
    public delegate void deltype05(object sender, MyEventArgsBssidInfos e, long lParam1, long lParam2);
    public delegate void deltype06(MyEventArgsIntArray e);
    /// <summary>
    /// deltype07 to deltype12 have the parameter lists of Callback_WmCopyData,
    /// Callback_WmCopyData2, Callback_WmCopyData3, Callback_WmCopyData4,
    /// Callback_BssidListScanCompleted and Callback_BssidListScanCompleted2, in that order. Each
    /// callback method can therefore be passed as a method group to its matching delegate.
    /// </summary>
    public delegate void deltype07(CalvaTro.InteropDataType eInteropDataType, float[] afScannedFrequencies, int[] aiSignalStrengths, int iNElems);
    public delegate void deltype08(CalvaTro.InteropDataType eInteropDataType, int[] aiChannelValues, int iNElems);
    public delegate void deltype09(CalvaTro.InteropDataType eInteropDataType, int iValue);
    public delegate void deltype10(CalvaTro.InteropDataType eInteropDataType, CalvaTro.Charts.BestChannelResults[] aoBestChannelResults, int iNElems);
    public delegate void deltype11(System.Collections.ArrayList aoBssidInfo);
    public delegate void deltype12(System.Collections.ArrayList aoBssidInfo, long lParam1, long lParam2);
    public delegate Boolean deltypeEagleOpen(WhichAppIsRunning eWhichAppIsRunning, Boolean bAppSupportsDemoMode, ScannerForm formClient);

    /// <summary>
    /// Being internal, the interface can be implemented or referenced only from the same assembly.
    /// Every member returns void and takes nothing, an untyped ArrayList (plus two longs in the
    /// second form), or an InteropDataType code followed by its payload.
    /// </summary>
    internal interface IScannerCallbacks
    {
        void Callback_BssidListScanCompleted(System.Collections.ArrayList aoBssidInfos);
        void Callback_BssidListScanCompleted2(System.Collections.ArrayList aoBssidInfos, long lParam1, long lParam2);
        void Callback_WmCopyData(InteropDataType eInteropDataType, float[] afScannedFrequencies, int[] aiSignalStrengths, int iNElems);
        void Callback_WmCopyData2(InteropDataType eInteropDataType, int[] aiChannelValues, int iNElems);
        void Callback_WmCopyData3(InteropDataType eInteropDataType, int iValue);
        void Callback_WmCopyData4(InteropDataType eInteropDataType, CalvaTro.Charts.BestChannelResults[] aoBestChannelResults, int iNElems);
        void Callback_SleuthScanCompleted();
        void Callback_ExitApp();
        void Callback_StopLogging();
    }
}
