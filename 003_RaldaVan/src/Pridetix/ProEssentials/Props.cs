using System;
using System.Security.Principal;

namespace Pridetix.ProEssentials
{
    /// <summary>
    /// Holds only integer constants that name chart settings. Each value is the identifier the
    /// charting component recognises, so changing a number makes the name address a different
    /// setting. A new entry needs a number not already in the class, unless it is meant as a second
    /// name for an existing one. Values are grouped by feature, not sorted, and several blocks fill
    /// gaps in older ranges, so collisions cannot be judged by looking at neighbouring lines.
    /// Because these are C# const fields, every use is compiled in as a literal, so a changed value
    /// takes effect only where the using code is rebuilt.
    /// </summary>
    internal class Props
    {

        /// <summary>
        /// Every member is a compile-time constant read through the type name, so an instance
        /// carries no state; this constructor has no work to do.
        /// </summary>
        public Props()
        {
        }



        //======================================
        // added version 4.0
        //======================================

        public const int PEP_nDPIX = 2148;                // get the device DPI in x direction
        /// <summary>
        /// The x and y readings sit on adjacent identifiers, 2148 and 2149, just below the 2150
        /// block.
        /// </summary>
        public const int PEP_nDPIY = 2149;                // get the device DPI in y direction

        // hotspots for display in one table format

        public const int PEP_rectIMAGEMAPPOLYS = 2124;           // new way - returns array of polygonal co-ords
        /// <summary>
        /// 2126 falls inside the step-of-five main block (2125 and 2130), so values between the
        /// multiples of five are taken and cannot be assumed free.
        /// </summary>
        public const int PEP_rectIMAGEMAPELLIPS = 2126;           // new way - returns array of rectangle co-ords
        /// <summary>
        /// 2100 is the lowest identifier in this class; the general block continues upward from
        /// here in steps of five.
        /// </summary>
        public const int PEP_nOBJECTTYPE = 2100;


        //======================================
        // properties for both GW/MW
        //======================================

        public const int PEP_szMAINTITLE = 2105;          // string [64]
        public const int PEP_szSUBTITLE = 2110;          // string [64]
        public const int PEP_nSUBSETS = 2115;          // integer
        public const int PEP_nPOINTS = 2120;          // integer
        /// <summary>
        /// The string[6][64] and array sizes in these trailing comments describe the expected
        /// element shape; the declared constant is only the identifier.
        /// </summary>
        public const int PEP_szaSUBSETLABELS = 2125;          // array: string[6][64]
        public const int PEP_szaPOINTLABELS = 2130;          // array: string[20000][64]
        public const int PEP_faXDATA = 2135;          // array: float[20000]
        /// <summary>
        /// The Y data is indexed by subset and then by point, so its outer length follows
        /// PEP_nSUBSETS and its inner length follows PEP_nPOINTS.
        /// </summary>
        public const int PEP_faYDATA = 2140;          // array: float[6][20000]
        public const int PEP_bMONOWITHSYMBOLS = 2145;          // boolean

        public const int PEP_nDEFORIENTATION = 2150;          // integer
        public const int PEP_bPREPAREIMAGES = 2155;          // boolean
        public const int PEP_b3DDIALOGS = 2160;          // boolean
        public const int PEP_bALLOWCUSTOMIZATION = 2165;          // boolean
        public const int PEP_bALLOWEXPORTING = 2170;          // boolean
        public const int PEP_bALLOWMAXIMIZATION = 2175;          // boolean

        public const int PEP_bALLOWPOPUP = 2180;          // boolean
        public const int PEP_nALLOWUSERINTERFACE = 2185;          // integer (16Jul06)
        /// <summary>
        /// Shares the value 2185 with PEP_nALLOWUSERINTERFACE, so both names address the same
        /// setting. Writing through either name overwrites the other.
        /// </summary>
        public const int PEP_bALLOWUSERINTERFACE = 2185;          // deprecated,instead use PEP_nALLOWUSERINTERFACE for full flexibility
        public const int PEP_dwaSUBSETCOLORS = 2190;          // array: dword[6]
        public const int PEP_dwaSUBSETSHADES = 2195;          // array: dword[6]
        /// <summary>
        /// 2116 sits between 2115 and 2120 in the main block, another off-step value to check
        /// before adding numbers here.
        /// </summary>
        public const int PEP_nMINTABLEFONTSIZE = 2116;         // integer size in points

        public const int PEP_nPAGEWIDTH = 2200;          // integer
        public const int PEP_nPAGEHEIGHT = 2205;          // integer
        public const int PEP_rectLOGICALLOC = 2210;          // struct: LPRECT 
        public const int PEP_bDIRTY = 2215;          // boolean
        public const int PEP_bDIALOGSHOWN = 2220;          // boolean
        public const int PEP_bCUSTOM = 2225;          // boolean

        public const int PEP_nVIEWINGSTYLE = 2230;          // integer
        public const int PEP_nCVIEWINGSTYLE = 2235;          // integer
        /// <summary>
        /// PEP_nDATASHADOWS and PEP_bDATASHADOWS both equal 2240, and the C variants both equal
        /// 2245, so the n and b names are interchangeable identifiers.
        /// </summary>
        public const int PEP_nDATASHADOWS = 2240;          // integer
        public const int PEP_nCDATASHADOWS = 2245;          // integer
        /// <summary>
        /// Second name for 2240; it reads and writes the same setting as PEP_nDATASHADOWS.
        /// </summary>
        public const int PEP_bDATASHADOWS = 2240;          // integer
        /// <summary>
        /// Second name for 2245; it reads and writes the same setting as PEP_nCDATASHADOWS.
        /// </summary>
        public const int PEP_bCDATASHADOWS = 2245;          // integer

        public const int PEP_dwMONODESKCOLOR = 2250;          // dword
        public const int PEP_dwMONOTEXTCOLOR = 2255;          // dword
        public const int PEP_dwMONOSHADOWCOLOR = 2260;          // dword
        public const int PEP_dwMONOGRAPHFORECOLOR = 2265;          // dword
        public const int PEP_dwMONOGRAPHBACKCOLOR = 2270;          // dword
        public const int PEP_dwMONOTABLEFORECOLOR = 2275;          // dword
        public const int PEP_dwMONOTABLEBACKCOLOR = 2280;          // dword
        /// <summary>
        /// The plain, C-prefixed and W-prefixed colour groups repeat the same seven roles at
        /// separate identifiers, 2320 to 2350, 2355 to 2385 and 2390 to 2420. Each role has one
        /// number in each group, so a setting made under one prefix does not change the others.
        /// </summary>
        public const int PEP_dwCMONODESKCOLOR = 2285;          // dword
        public const int PEP_dwCMONOTEXTCOLOR = 2290;          // dword
        public const int PEP_dwCMONOSHADOWCOLOR = 2295;          // dword
        public const int PEP_dwCMONOGRAPHFORECOLOR = 2300;          // dword
        public const int PEP_dwCMONOGRAPHBACKCOLOR = 2305;          // dword
        public const int PEP_dwCMONOTABLEFORECOLOR = 2310;          // dword
        public const int PEP_dwCMONOTABLEBACKCOLOR = 2315;          // dword
        public const int PEP_dwDESKCOLOR = 2320;          // dword
        public const int PEP_dwTEXTCOLOR = 2325;          // dword
        public const int PEP_dwSHADOWCOLOR = 2330;          // dword
        public const int PEP_dwGRAPHFORECOLOR = 2335;          // dword
        public const int PEP_dwGRAPHBACKCOLOR = 2340;          // dword
        public const int PEP_dwTABLEFORECOLOR = 2345;          // dword
        public const int PEP_dwTABLEBACKCOLOR = 2350;          // dword
        public const int PEP_dwCDESKCOLOR = 2355;          // dword
        public const int PEP_dwCTEXTCOLOR = 2360;          // dword
        public const int PEP_dwCSHADOWCOLOR = 2365;          // dword
        public const int PEP_dwCGRAPHFORECOLOR = 2370;          // dword
        public const int PEP_dwCGRAPHBACKCOLOR = 2375;          // dword
        public const int PEP_dwCTABLEFORECOLOR = 2380;          // dword
        public const int PEP_dwCTABLEBACKCOLOR = 2385;          // dword
        public const int PEP_dwWDESKCOLOR = 2390;          // dword
        public const int PEP_dwWTEXTCOLOR = 2395;          // dword
        public const int PEP_dwWSHADOWCOLOR = 2400;          // dword
        public const int PEP_dwWGRAPHFORECOLOR = 2405;          // dword
        public const int PEP_dwWGRAPHBACKCOLOR = 2410;          // dword
        public const int PEP_dwWTABLEFORECOLOR = 2415;          // dword
        public const int PEP_dwWTABLEBACKCOLOR = 2420;          // dword

        public const int PEP_nDATAPRECISION = 2425; // integer
        public const int PEP_nCDATAPRECISION = 2430; // integer
        public const int PEP_nMAXDATAPRECISION = 2431; // integer 
        public const int PEP_nFONTSIZE = 2435; // integer
        public const int PEP_nCFONTSIZE = 2440; // integer

        public const int PEP_szMAINTITLEFONT = 2445; // string[128]
        public const int PEP_bMAINTITLEBOLD = 2450; // boolean
        public const int PEP_bMAINTITLEITALIC = 2455; // boolean
        public const int PEP_bMAINTITLEUNDERLINE = 2460; // boolean
        public const int PEP_szCMAINTITLEFONT = 2465; // string[128]
        public const int PEP_bCMAINTITLEBOLD = 2470; // boolean


        public const int PEP_bCMAINTITLEITALIC = 2475; // boolean
        public const int PEP_bCMAINTITLEUNDERLINE = 2480; // boolean

        public const int PEP_szSUBTITLEFONT = 2485; // string[128]
        public const int PEP_bSUBTITLEBOLD = 2490; // boolean
        public const int PEP_bSUBTITLEITALIC = 2495; // boolean
        public const int PEP_bSUBTITLEUNDERLINE = 2500; // boolean
        public const int PEP_szCSUBTITLEFONT = 2505; // string[128]
        public const int PEP_bCSUBTITLEBOLD = 2510; // boolean
        public const int PEP_bCSUBTITLEITALIC = 2515; // boolean
        public const int PEP_bCSUBTITLEUNDERLINE = 2520; // boolean

        public const int PEP_szLABELFONT = 2525; // string[128]
        public const int PEP_bLABELBOLD = 2530; // boolean
        public const int PEP_bLABELITALIC = 2535; // boolean
        public const int PEP_bLABELUNDERLINE = 2540; // boolean
        public const int PEP_szCLABELFONT = 2545; // string[128]
        public const int PEP_bCLABELBOLD = 2550; // boolean
        public const int PEP_bCLABELITALIC = 2555; // boolean
        public const int PEP_bCLABELUNDERLINE = 2560; // boolean

        public const int PEP_szTABLEFONT = 2565; // string[128]
        public const int PEP_szCTABLEFONT = 2570; // string[128]
        /// <summary>
        /// 2574 sits one below PEP_hMEMBITMAP at 2575, inside the step-of-five sequence.
        /// </summary>
        public const int PEP_bCACHEBMP = 2574; // boolean

        /// <summary>
        /// The value read back under this identifier is a Win32 bitmap handle, not a managed
        /// object.
        /// </summary>
        public const int PEP_hMEMBITMAP = 2575; // HBITMAP
        /// <summary>
        /// Read back as a Win32 device-context handle.
        /// </summary>
        public const int PEP_hMEMDC = 2580; // HDC

        //======================================
        // new properties for MW
        //======================================

        public const int PEP_bALLOWSUBSETHOTSPOTS = 2600; // boolean
        public const int PEP_bALLOWPOINTHOTSPOTS = 2605; // boolean

        /// <summary>
        /// Identifiers prefixed struct exchange a structured block rather than a single value.
        /// </summary>
        public const int PEP_structHOTSPOTDATA = 2610;
        public const int PEP_structKEYDOWNDATA = 2612;
        public const int PEP_bAUTOIMAGERESET = 2615;
        public const int PEP_bALLOWTITLESDIALOG = 2616;

        public const int PEP_nCURSORMODE = 2617; // integer (LEVEL-2 07Sep06)
        public const int PEP_nCURSORSUBSET = 2618; // integer (LEVEL-2 07Sep06)
        public const int PEP_nCURSORPOINT = 2619; // integer (LEVEL-2 07Sep06)
        public const int PEP_nCURSORPROMPTSTYLE = 2620; // integer (LEVEL-2 07Sep06)
        public const int PEP_bCURSORPROMPTTRACKING = 2621; // boolean (LEVEL-2 07Sep06)
        public const int PEP_bMOUSECURSORCONTROL = 2622; // boolean (LEVEL-2 07Sep06)
        public const int PEP_bALLOWANNOTATIONCONTROL = 2623; // boolean (LEVEL-2 07Sep06)
        public const int PEP_naSUBSETSTOLEGEND = 2624; // array
        public const int PEP_naLEGENDANNOTATIONTYPE = 2625; // array
        public const int PEP_szaLEGENDANNOTATIONTEXT = 2626; // array
        public const int PEP_dwaLEGENDANNOTATIONCOLOR = 2627; // array
        public const int PEP_nVERTSCROLLPOS = 2628; // integer (LEVEL-3 20May07)
        public const int PEP_bALLOWDEBUGOUTPUT = 2629; // boolean (LEVEL-3 20May07)
        public const int PEP_szaMULTISUBTITLES = 2630; // array
        public const int PEP_szaMULTIBOTTOMTITLES = 2631; // array
        public const int PEP_bFOCALRECT = 2632;
        public const int PEP_fFONTSIZEGLOBALCNTL = 2634;        // control global (all) font sizes
        public const int PEP_fFONTSIZETITLECNTL = 2635;         // control title/table /label/only font sizes
        /// <summary>
        /// The trailing note marks this identifier as set by the component itself rather than by
        /// the caller.
        /// </summary>
        public const int PEP_bSUBSETBYPOINT = 2636;            // never recorded from programmer- used internally for color handling
        public const int PEP_ptLASTMOUSEMOVE = 2637;
        public const int PEP_bALLOWOLEEXPORT = 2638;           // allow OLE copying of image to clipboard

        //======================================
        // properties for new desk/gx/chd background features (14Jun06)
        //======================================

        public const int PEP_dwDESKGRADIENTSTART = 2687;
        public const int PEP_dwDESKGRADIENTEND = 2688;
        public const int PEP_nDESKGRADIENTSTYLE = 2689;
        public const int PEP_szDESKBMPFILENAME = 2690;
        public const int PEP_nDESKBMPSTYLE = 2691;

        public const int PEP_dwGRAPHGRADIENTSTART = 2692;
        public const int PEP_dwGRAPHGRADIENTEND = 2693;
        public const int PEP_nGRAPHGRADIENTSTYLE = 2694;
        public const int PEP_szGRAPHBMPFILENAME = 2695;
        public const int PEP_nGRAPHBMPSTYLE = 2696;

        public const int PEP_dwTABLEGRADIENTSTART = 2697;
        public const int PEP_dwTABLEGRADIENTEND = 2698;
        public const int PEP_nTABLEGRADIENTSTYLE = 2699;
        public const int PEP_szTABLEBMPFILENAME = 2700;
        public const int PEP_nTABLEBMPSTYLE = 2701;
        public const int PEP_nDROPSHADOWOFFSETX = 2679;
        public const int PEP_nDROPSHADOWOFFSETY = 2680;
        public const int PEP_nDROPSHADOWSTEPS = 2681;
        public const int PEP_nDROPSHADOWWIDTH = 2682;
        /// <summary>
        /// A bit flag value, 1, not a property identifier. It lives in a different number space and
        /// is combined with other flags rather than passed as a setting id.
        /// </summary>
        public const int PEBG_TRANSPARENT = 0x00000001;
        public const int PEP_bPNGISTRANSPARENT = 2683;
        public const int PEP_dwPNGTRANSPARENTCOLOR = 2684;
        public const int PEP_bPNGISINTERLACED = 2685;
        public const int PEP_nJPGQUALITY = 2686;
        public const int PEP_nPRINTSTYLECONTROL = 2705;  // (07Mar2007)

        //======================================
        // properties for new context menu and keyboard features (07Sep06)
        //======================================

        public const int PEP_nHIDEINTERSECTINGTEXT = 2678; // integer

        /// <summary>
        /// 2677 lies below the menu block that follows, and this section runs downward from 2678 to
        /// 2671. The numbers in this area are not ascending.
        /// </summary>
        public const int PEP_bSTOP = 2677; // boolean so customer can stop painting, mouse triggered actions?

        public const int PEP_nBITMAPGRADIENTMENU = 2702; // integer
        public const int PEP_bBITMAPGRADIENTMODE = 2703; // boolean
        public const int PEP_bCONTROLBELONGSTOMAXDLG = 2704; // boolean

        public const int PEP_nLONGXAXISTICKMENU = 2674; // integer
        public const int PEP_nLONGYAXISTICKMENU = 2673; // integer
        public const int PEP_nQUICKSTYLE = 2672;
        public const int PEP_nQUICKSTYLEMENU = 2671;

        /// <summary>
        /// The menu identifiers span 2640 to 2643 and 2654 to 2676, with other settings
        /// interleaved.
        /// </summary>
        public const int PEP_nVIEWINGSTYLEMENU = 2640; // all menus have same range control
        public const int PEP_nFONTSIZEMENU = 2641;
        public const int PEP_nDATAPRECISIONMENU = 2642;
        public const int PEP_nDATASHADOWMENU = 2643;
        public const int PEP_bSEPARATORMENU = 2654;
        public const int PEP_nMAXIMIZEMENU = 2655;
        public const int PEP_nCUSTOMIZEDIALOGMENU = 2656;
        public const int PEP_nEXPORTDIALOGMENU = 2657;
        public const int PEP_nHELPMENU = 2658;
        public const int PEP_nBORDERTYPEMENU = 2659;
        public const int PEP_nSHOWLEGENDMENU = 2660;
        public const int PEP_nLEGENDLOCATIONMENU = 2661;
        public const int PEP_nSHOWTABLEANNOTATIONSMENU = 2662;
        public const int PEP_nMULTIAXISSTYLEMENU = 2663; // (LEVEL-2 10Oct06)
        public const int PEP_nFIXEDFONTMENU = 2664; // (04Nov06)
        public const int PEP_bSHOWALLTABLEANNOTATIONS = 2665; // (10-Nov-06)
        public const int PEP_bSHOWLEGEND = 2666; // (02-Dec-06)
        /// <summary>
        /// The four custom-menu arrays are parallel and indexed alike, from 2667 to 2670: item ids,
        /// state, location and text.
        /// </summary>
        public const int PEP_naCUSTOMMENU = 2667; // (09-Dec-06)
        public const int PEP_naCUSTOMMENUSTATE = 2668; // (09-Dec-06)
        public const int PEP_naCUSTOMMENULOCATION = 2669; // (09-Dec-06)
        public const int PEP_szaCUSTOMMENUTEXT = 2670; // (09-Dec-06)

        public const int PEP_nLASTMENUINDEX = 2675; // added (23-Apr-07)
        public const int PEP_nLASTSUBMENUINDEX = 2676; // added (23-Apr-07)
       

        //======================================
        // properties for all objects for future FilledCurves on left/right axes 12/06
        //======================================

        public const int PEP_faZDATA = 2900;          // array: float[6][20000]

        //======================================

        public const int PEP_bINVALID = 2905; // boolean

        //======================================
        // put OBJECT in SERVER mode
        //======================================
        public const int PEP_bOBJECTINSERVER = 2910;

        //======================================
        // parental control
        //======================================
        public const int PEP_hwndPARENTALCONTROL = 2915;  // handle for parent window
        /// <summary>
        /// 2127 sits between the main-block values 2125 and 2130.
        /// </summary>
        public const int PEP_nMOUSEWHEELFUNCTION = 2127; // default is pan zoom off is spin
        public const int PEP_bOLDSCALINGLOGIC = 2942;      // Y-Scaling
        public const int PEP_bFIXEDFONTS = 2938;      // prevent changing font size or typefaxe
        public const int PEP_hSIZENSCURSOR = 2939;      // handle to cursor for split bar
        public const int PEP_dwHATCHBACKCOLOR = 2941;      // backcolor for hatched items
        public const int PEP_naSUBSETHATCH = 2940;      // array of charts
        /// <summary>
        /// The trailing comment records that only the name changed, so the number keeps the meaning
        /// it had under the earlier name.
        /// </summary>
        public const int PEP_nBORDERTYPES = 2943;      // replaces bDOWNBORDER name only no change
        public const int PEP_bDISABLECLIPPING = 2944;      // makes all points visible outside of rect
        public const int PEP_fFONTSIZEMSCNTL = 2945;      // control font sizes for other items mono screen
        public const int PEP_fFONTSIZEMBCNTL = 2946;      // control font sizes for other items mono bitmap
        public const int PEP_fFONTSIZEGNCNTL = 2947;      // control font sizes for other items graphic screen
        public const int PEP_fFONTSIZECPCNTL = 2948;      // control font sizes for other items color print
        public const int PEP_fFONTSIZEALCNTL = 2949;      // control font sizes for other items all controls
        /// <summary>
        /// 2106 to 2114 fill the gaps after PEP_szMAINTITLE (2105) and PEP_szSUBTITLE (2110),
        /// skipping both, so 2110 must stay excluded from this run.
        /// </summary>
        public const int PEP_nSBCODE = 2106;
        public const int PEP_nSBPOS = 2107;
        public const int PEP_nEXPORTTYPEDEF = 2108;      // (LEVEL-2A 31Dec06)
        public const int PEP_nEXPORTDESTDEF = 2109;      // (LEVEL-2A 31Dec06)
        public const int PEP_szEXPORTFILEDEF = 2111;      // (LEVEL-2A 31Dec06)
        public const int PEP_nEXPORTSIZEDEF = 2112;      // (LEVEL-2A 31Dec06)
        public const int PEP_szEXPORTUNITXDEF = 2113;      // (LEVEL-2A 31Dec06)
        public const int PEP_szEXPORTUNITYDEF = 2114;      // (LEVEL-2A 31Dec06)
        public const int PEP_fAXISTICKSPACING = 3171;      // tick and short unconditional (LEVEL-3 15-Sep-07)
        public const int PEP_fXAXISNUMBERSPACING = 3172;      // distance between axis numbers (unconditional)(LEVEL-3 15-Sep-07)
        public const int PEP_fXAXISTICKSPACING = 3173;      // distance between ticks and short lines (unconditional) (LEVEL-3 15-Sep-07)
        public const int PEP_fGRAPHANNOTATIONSIZECNTL = 3174;      // (21-Sep-07)
        public const int PEP_bSCROLLINGSCALECONTROL = 3175;      // modifies the autoscale function (07-May-07)
        /// <summary>
        /// 2321 to 2324 sit between PEP_dwDESKCOLOR (2320) and PEP_dwTEXTCOLOR (2325), in the gaps
        /// of the colour block.
        /// </summary>
        public const int PEP_naSUBSETOBSTACLES = 2323; // array of booleans (LEVEL-3 08Apr07)
        public const int PEP_nGRAPHANNOTMOVEABLE = 2324; // (LEVEL-3 08Apr07)
        public const int PEP_naGRAPHANNOTTEXTLOCATION = 2321; // (LEVEL-3 08Apr07)
        public const int PEP_nGRAPHANNOTTEXTDODGE = 2322; // (LEVEL-3 08Apr07)
        //======================================
        // properties for GW/MW/NC (FUTURE)
        //======================================

        public const int PEP_bSIMPLELINELEGEND = 2973; // boolean toggle between LINEAR & BAR BASECHART
        public const int PEP_bSIMPLEPOINTLEGEND = 2974; // boolean toggle between LINEAR & BAR BASECHART
        public const int PEP_nWORKINGTABLE = 2977;
        /// <summary>
        /// The table-annotation ids, 2950 to 2972, form one contiguous run. The row count and
        /// column count set the dimensions that the na, sza and dwa arrays in this group are
        /// indexed against.
        /// </summary>
        public const int PEP_nTAROWS = 2951; // Data Table = fixed / dynamic, (not link/embedded)
        public const int PEP_nTACOLUMNS = 2952;
        public const int PEP_naTATYPE = 2953;
        public const int PEP_szaTATEXT = 2954;
        public const int PEP_dwaTACOLOR = 2955;
        public const int PEP_naTAHOTSPOT = 2956;
        public const int PEP_nTAHEADERROWS = 2957;
        public const int PEP_bTAHEADERCOLUMN = 2958;
        public const int PEP_naTACOLUMNWIDTH = 2959;
        public const int PEP_nTAHEADERORIENTATION = 2960;
        public const int PEP_nTALOCATION = 2961;
        public const int PEP_nTABORDER = 2962;
        public const int PEP_dwTABACKCOLOR = 2963;
        public const int PEP_dwTAFORECOLOR = 2964;
        public const int PEP_nTATEXTSIZE = 2965;
        public const int PEP_nTAAXISLOCATION = 2966;
        public const int PEP_nTAGRIDLINECONTROL = 2967;
        public const int PEP_bSHOWTABLEANNOTATION = 2968;
        public const int PEP_naTAJUSTIFICATION = 2969;
        public const int PEP_szTAFONT = 2970;
        public const int PEP_szaTAFONTS = 2971;
        public const int PEP_nDELIMITER = 2950;
        public const int PEP_bDISABLESYMBOLFIX = 2972; // (17Oct06)

        //======================================
        // CURSORS & STATUS BAR STUFF
        //======================================

        public const int PEP_bPAINTING = 2916;          // boolean
        public const int PEP_hARROWCURSOR = 2917;          // handle to cursor
        public const int PEP_hZOOMCURSOR = 2918;          // handle to cursor
        public const int PEP_hHANDCURSOR = 2919;          // handle to cursor
        public const int PEP_hNODROPCURSOR = 2920;          // handle to cursor
        public const int PEP_bNOCUSTOMPARMS = 2921;          // boolean
        public const int PEP_bNOHELP = 2922;          // boolean
        public const int PEP_szHELPFILENAME = 2923;          // string

        //======================================================================
        // separate legend options added FUTURE 
        //======================================================================
        public const int PEP_nLEGENDSTYLE = 2975; // linebased/barbased ??? || linePoint||Pie chart||Contour|||
        public const int PEP_bNOSMARTTABLEPLACEMENT = 2976;

        //======================================================================
        // updated Level2 20Jun06
        //======================================================================
        public const int PEP_nIMAGEADJUSTLEFT = 2982; // Native pixel adjust left from edge
        public const int PEP_nIMAGEADJUSTRIGHT = 2983;
        public const int PEP_nIMAGEADJUSTTOP = 2984;
        public const int PEP_nIMAGEADJUSTBOTTOM = 2985;
        public const int PEP_bMODALDIALOGS = 2978; // Modal Dialogs (LEVEL-2A 28Dec06)
        //======================================================================
        // added Level2 06Jun06
        //======================================================================
        public const int PEP_bMODELESSONTOP = 2979;
        public const int PEP_bMODELESSAUTOCLOSE = 2980;
        public const int PEP_szSCALESYMBOLS = 2986;
        public const int PEP_nDIALOGRESULT = 2981;

        //======================================
        // new Customize options Level2A (31Dec06)
        //======================================

        public const int PEP_bALLOWTITLEHOTSPOTS = 2924;           // implemenalented
        public const int PEP_bALLOWSUBTITLEHOTSPOTS = 2925;        // implemenalented
        public const int PEP_bALLOWBOTTOMTITLEHOTSPOTS = 2926;     // implemenalented
        public const int PEP_nCHARSET = 2927;                      // diabled font
        public const int PEP_bALLOWJPEGOUTPUT = 2928;               // if holding TIFF Memory
        public const int PEP_bALLOWPAGE1 = 2930; // allow hotspots for various page levels
        public const int PEP_bALLOWPAGE2 = 2931;
        public const int PEP_bALLOWSUBSETSPAGE = 2932;
        public const int PEP_bALLOWPOINTSPAGE = 2933;
        public const int PEP_bALLOWFONTPAGE = 2934;
        public const int PEP_bALLOWCOLORPAGE = 2935;
        public const int PEP_bALLOWSTYLEPAGE = 2936;
        public const int PEP_bALLOWAXISPAGE = 2937;

        //======================================================================
        // axis customize dialog/axis labels 
        //======================================================================

        public const int PEP_szXAXISLABEL = 3000; // from previous labels
        public const int PEP_szYAXISLABEL = 3005; // from previous labels

        /// <summary>
        /// The axis block steps by five from 3000. Later entries, 3001 to 3004, 3006 to 3009 and so
        /// on, fill the gaps between these values.
        /// </summary>
        public const int PEP_nVBOUNDARYTYPES = 3010; // (13Aug06)
        public const int PEP_fUPPERBOUNDVALUE = 3015; //
        public const int PEP_fLOWERBOUNDVALUE = 3020; //
        public const int PEP_szUPPERBOUNDTEXT = 3025; //
        public const int PEP_szLOWERBOUNDTEXT = 3030; //

        public const int PEP_nINITIALSCALEFORYDATA = 3035; // (02Aug06)
        public const int PEP_nSCALEFORYDATA = 3040; //
        public const int PEP_nYAXISSCALECONTROL = 3045; //
        public const int PEP_nMANUALSCALECONTROLY = 3050; // (01Aug06)
        public const int PEP_fMANUALMINY = 3055; //
        public const int PEP_fMANUALMAXY = 3060; //

        //======================================
        // Swarm Chart Items
        //======================================

        public const int PEP_bNOSCROLLINGSUBSETCONTROL = 3065; // (10Jun06)
        public const int PEP_nSCROLLINGSUBSETS = 3070; //
        public const int PEP_nCSCROLLINGSUBSETS = 3075; //
        public const int PEP_naRANDOMSUBSETSTOGRAPH = 3080; //
        public const int PEP_naCRANDOMSUBSETSTOGRAPH = 3085; //

        public const int PEP_nPLOTTINGMETHOD = 3090; //
        public const int PEP_nCPLOTTINGMETHOD = 3095; //
        public const int PEP_nGRIDLINECONTROL = 3100;  //
        public const int PEP_nCGRIDLINECONTROL = 3105; //
        /// <summary>
        /// 3103 and 3104 fall between PEP_nGRIDLINECONTROL (3100) and PEP_nCGRIDLINECONTROL (3105).
        /// </summary>
        public const int PEP_naPLOTTINGMETHODS = 3103;
        public const int PEP_nSPEEDBOOST = 3104;
        public const int PEP_nSHOWTICKMARKY = 3106; //
        public const int PEP_nSHOWTICKMARKRY = 3107; //
        public const int PEP_nSHOWTICKMARKX = 3108; //
        public const int PEP_nOHLCMINWIDTH = 3109;  // Min Pixels for OHLC Bars
        public const int PEP_nMULTIAXESSIZING = 3111; // (22May06)
        public const int PEP_naPOINTHATCH = 3114;    //this is the point hatching setting

        //======================================
        // NEW SWARM STUFF (LEVEL-2 17-Sep-06)
        //======================================
        public const int PEP_bYAXISVERTGRIDNUMBERS = 3113;
        public const int PEP_bDAYLIGHTSAVINGS = 3112;
        public const int PEP_dwBARBORDERCOLOR = 3116;
        public const int PEP_fLEFTEDGESPACING = 3117;          // very strong function
        public const int PEP_fRIGHTEDGESPACING = 3118;         // very strong function
        public const int PEP_fAXISNUMBERSPACING = 3119;        // very strong function
        public const int PEP_bTRIANGLEANNOTATIONADJ = 3126;    // triangle widths

        //======================================
        // NEW FOR POLAR CHART WITH HOTSPOTS (24Oct06)
        //======================================
        public const int PEP_fGRIDASPECT = 3124; // (Y/X) ALIGNS AXIS/NUMBERS/GRID/TICKS !!! NEED FOR POLAR

        /// <summary>
        /// By the comment below, index zero of this array holds the value, and later indices
        /// correspond to the axis hotspot number in multi-axis charts.
        /// </summary>
        public const int PEP_faGRIDHOTSPOTVALUE = 3123; // (LEVEL-3 09Oct07) customers knowledge of grid number/s modified.
        //same scheme where nAXISHOTSPOT is modified by customer
        //for mulitaxes: Index zero only />>/> 0 index corresponds to nAXISHOTSPOT number!!!

        public const int PEP_bVGNAXISLABELLOCATION = 3121; // (05Dec06)
        public const int PEP_bALLOWGRIDNUMBERHOTSPOTSY = 3122; // (29Aug06)
        public const int PEP_structSPRINGDAYLIGHT = 3127;
        public const int PEP_structFALLDAYLIGHT = 3128;

        //======================================
        // imported work  (this is enhanced Level-2 version)
        //======================================

        public const int PEP_bDATETIMESHOWSECONDS = 3129;
        public const int PEP_faWORKINGAXESPROPORTIONS = 3131;
        public const int PEP_bFIXEDLINETHICKNESS = 3140;
        public const int PEP_bFIXEDSPMWIDTH = 3141;
        public const int PEP_fDASHLINETHICKNESS = 3142;
        public const int PEP_naHORZLINEANNOTHOTSPOT = 3138;
        public const int PEP_naVERTLINEANNOTHOTSPOT = 3139;
        public const int PEP_nYEARMONTHDAYPROMPT = 3133;
        public const int PEP_nTIMELABELTYPE = 3134;
        public const int PEP_nDAYLABELTYPE = 3135;
        public const int PEP_nMONTHLABELTYPE = 3136;
        public const int PEP_nYEARLABELTYPE = 3137;
        public const int PEP_dwaAPPENDPOINTCOLORS = 3132;
        public const int PEP_bGRIDINFRONT = 3110;
        public const int PEP_bCGRIDINFRONT = 3115;

        //=====================================
        // added: Multiaxis and Vector & aXES FUNCTIONS stuff
        //=====================================

        public const int PEP_nAXISSIZEY = 3143;
        public const int PEP_nAXISLOCATIONY = 3144;
        public const int PEP_nAXISSIZERY = 3145;
        public const int PEP_nAXISLOCATIONRY = 3146;

        //======================================
        // added: (22May06)
        //======================================

        public const int PEP_bTREATCOMPSASNORMAL = 3120;
        public const int PEP_bCTREATCOMPSASNORMAL = 3125;
        public const int PEP_bDISABLESORTPLOTMETHODS = 3147;
        public const int PEP_nCOMPARISONSUBSETS = 3130;
      
        //======================================
        // added: (15Jun2007)
        //======================================
        public const int PEP_nMULTIAXISSTYLE = 3149;
        public const int PEP_bFLOATINGBARS = 3151;
        public const int PEP_nMULTIAXISSEPARATORSIZE = 3153;
        public const int PEP_nCURSORPROMPTLOCATION = 3152;

        //======================================
        // Bar chart tick control
        //======================================
        public const int PEP_nTICKSTYLE = 3158;
        public const int PEP_dwTICKCOLOR = 3159;

        //======================================
        // Point Options same as line (06Aug2007)
        //======================================
        public const int PEP_naPOINTTYPES = 3156;
        public const int PEP_naSUBSETFORPOINTTYPES = 3157;
        public const int PEP_naSUBSETFORPOINTCOLORS = 3155;
        public const int PEP_nZOOMSTYLE = 3154;

        //======================================
        // Array for CustomGrid Numbers (21-Aug-2007) LEVEL-3
        //======================================
        public const int PEP_structCUSTOMGRIDNUMBERS = 3162;
        public const int PEP_bCUSTOMGRIDNUMBERSY = 3160;
        public const int PEP_bCUSTOMGRIDNUMBERSRY = 3161;
        public const int PEP_bCUSTOMGRIDNUMBERSX = 3163;

        //====================================
        // context menu options (21Sep2007)
        //=====================================
        public const int PEP_nGRIDLINEMENU = 3164;
        public const int PEP_nPLOTMETHODMENU = 3165;
        public const int PEP_nGRIDINFRONTMENU = 3166;
        public const int PEP_nTREATCOMPARISONSMENU = 3167;
        public const int PEP_nMARKDATAPOINTSMENU = 3168;
        public const int PEP_nSHOWANNOTATIONSMENU = 3169;
        public const int PEP_nUNDOZOOMMENU = 3170;

        //======================================
        //FOR FIXED GRID LINE / TICK (15Sep2007)
        //======================================

        public const int PEP_nYAXISLINELIMIT = 3183;
        public const int PEP_nRYAXISLINELIMIT = 3184;
        public const int PEP_nXAXISLINELIMIT = 3185;
        public const int PEP_nTXAXISLINELIMIT = 3186; // not used for x-axis actually uses year/month/day
        public const int PEP_bYAXISWHOLENUMBERS = 3179;
        public const int PEP_bRYAXISWHOLENUMBERS = 3180;
        public const int PEP_bXAXISWHOLENUMBERS = 3181;
        public const int PEP_bTXAXISWHOLENUMBERS = 3182;

       // added imported Z from LEVEL-3
        public const int PEP_bZAXISWHOLENUMBERS = 4061;

        /////////////////////////////////////////////////////////////////////
        //
        // New for HotSpots May12
        //
        /////////////////////////////////////////////////////////////////////

        public const int PEP_bALLOWCOORDPROMPTING = 3200;          // important parameter May12 for left/right arrow
        public const int PEP_bALLOWGRAPHHOTSPOTS = 3205;          // used internally for prompting May12
        public const int PEP_bALLOWDATAHOTSPOTS = 3210;          // used internally for prompting May12         
        public const int PEP_bMARKDATAPOINTS = 3215;          // Mark Y 
        public const int PEP_bCMARKDATAPOINTS = 3220;          // Mark Y 
        public const int PEP_nRYAXISCOMPARISONSUBSETS = 3225;      // number - same as left
        public const int PEP_nRYAXISSCALECONTROL = 3230;      // yes good idea - symmetrical
        public const int PEP_nINITIALSCALEFORRYDATA = 3235;      // initial scaling DOO
        public const int PEP_nMANUALSCALECONTROLRY = 3240;      // DOO
        public const int PEP_fMANUALMINRY = 3245;      // manual min percent
        public const int PEP_fMANUALMAXRY = 3250;      // manual max percent      
        public const int PEP_szRYAXISLABEL = 3255;      // ok they have this
        public const int PEP_nSCALEFORRYDATA = 3256;      // direct scaling
        public const int PEP_bALLOWPLOTCUSTOMIZATION = 3260;      // plot option
        public const int PEP_bNEGATIVEFROMXAXIS = 3261;      // ?- May125       
        public const int PEP_bMANUALYAXISTICKNLINE = 3262;      // DOOD
        public const int PEP_fMANUALYAXISTICK = 3263;      // Yp - interal use
        public const int PEP_fMANUALYAXISLINE = 3264;      // Yp - internal use
        public const int PEP_bMANUALRYAXISTICKNLINE = 3265;      // DOOD
        public const int PEP_fMANUALRYAXISTICK = 3266;      // Yp - internal use
        public const int PEP_fMANUALRYAXISLINE = 3267;      // Yp - internal use
        public const int PEP_fNULLDATAVALUE = 3268;      // what data value is a gap?
        public const int PEP_nPOINTSIZE = 3269;
        public const int PEP_naSUBSETPOINTTYPES = 3270;      // set charts linetypes0
        public const int PEP_naSUBSETLINETYPES = 3271;      // individual line Chart
        public const int PEP_bALLOWBESTFITCURVE = 3272;      // line features
        public const int PEP_nBESTFITDEGREE = 3273;      // best fit line feature
        public const int PEP_bALLOWSPLINE = 3274;      // line feature (other than point is traced)
        public const int PEP_nCURVEGRANULARITY = 3275;      // line feature (other than point is traced)
        public const int PEP_faAPPENDYDATA = 3276;      // more lines 1 pt per chart per sub and/1 label
        public const int PEP_szaAPPENDPOINTLABELDATA = 3277;      // more lines 1 pt per chart per sub and/1 label
        public const int PEP_bALLOWLINE = 3279;      // new way defunct 2.81 (native added 2.82000
        public const int PEP_bALLOWPOINT = 3280;      // new way defunct 2.81  (native added 2.820000)
        public const int PEP_bALLOWBESTFITLINE = 3281;      // creates legends for each line 
        /// <summary>
        /// Takes 0 for no zooming, 1 for the x axis, 2 for the y axis and 3 for both.
        /// </summary>
        public const int PEP_nALLOWZOOMING = 3282;      // 0 = no 1 = xaxis 2 - yaxis 3 = both
        public const int PEP_bZOOMMODE = 3283;      //

        public const int PEP_fZOOMMINY = 3284;
        public const int PEP_fZOOMMAXY = 3285;

        public const int PEP_bFORCERIGHTYAXIS = 3286;
        public const int PEP_bALLOWPOINTSPLUSLINE = 3287;
        public const int PEP_bALLOWPOINTSPLUSSPLINE = 3288;
        public const int PEP_nSYMBOLFREQUENCY = 3289; // annotations toggle across Air Quality Charts NOX/SulphurDioxide/Ozone/Pollutants|HighTemp|LowTemp|WindSpeed/WindDir

        public const int PEP_bSHOWANNOTATIONS = 3290; // (07Aug06)
        /// <summary>
        /// The C-prefixed partner here, 3202, is not five above the plain one, 3290, unlike the
        /// older pairs.
        /// </summary>
        public const int PEP_bCSHOWANNOTATIONS = 3202; // (07Aug06)
        public const int PEP_dwANNOTATIONCOLOR = 3203; // (both) annotation color (unifying features node locations)
        public const int PEP_dwCANNOTATIONCOLOR = 3204; // (both) annotation color

        // all annotations come in three types arrays: Zero can control the others:
      

        //The graph annotations (Y1,text1)(Y2,text2)(Y3,text3) Actually int X&Y ac multigraph
        public const int PEP_faGRAPHANNOTATIONX = 3291; // (both) show annotations
        public const int PEP_faGRAPHANNOTATIONY = 3292; // (both) show annotations
        public const int PEP_szaGRAPHANNOTATIONTEXT = 3293; // (both) show annotations


        public const int PEP_nMAXAXISANNOTATIONCLUSTER = 3296;
        //The x-axis annotations based on first data X (no user) this is the assignment of reference points not annot xAXIS
        public const int PEP_faXAXISANNOTATION = 3297; // (both) show annotations (Yp x |label1)(Yp x |label2)(Y3 x |label3)
        public const int PEP_szaXAXISANNOTATIONTEXT = 3298; // (both) show annotations

        //The y-axis annotations (xo|yp-label1)(yp-label2)(yp-label3)
        public const int PEP_faYAXISANNOTATION = 3299; // (both) (xo| Value|Label)(xo|v2|L2)(xo|v3|label3)
        /// <summary>
        /// 3201 pairs with PEP_faYAXISANNOTATION at 3299, although it lies far below it
        /// numerically.
        /// </summary>
        public const int PEP_szaYAXISANNOTATIONTEXT = 3201; // (both) Show (
        public const int PEP_bANNOTATIONSINFRONT = 3208;
      
        public const int PEP_nCURSORPAGEAMOUNT = 3211; // n  page up and down for cursor jump
        public const int PEP_fLINEGAPTHRESHOLD = 3212; // 'graph planing) (2.82)
        //========================= added 2.82

        public const int PEP_faHORZLINEANNOTATION = 3213;      // each annot = Y value (0-is used internally)(LEVEL-3 27Sep07)
        public const int PEP_szaHORZLINEANNOTATIONTEXT = 3214;      // text for the above (LEVEL-3 27Sep07)
        public const int PEP_naHORZLINEANNOTATIONTYPE = 3216;      // horizontal plot mode (LEVEL-3 27Sep07)
        public const int PEP_dwaHORZLINEANNOTATIONCOLOR = 3217;      // color for annotations (LEVEL-3 27Sep07) /4   
        public const int PEP_faVERTLINEANNOTATION = 3218;      // each annot = X value (LEVEL-3 27Sep07)
        public const int PEP_szaVERTLINEANNOTATIONTEXT = 3219;      // text for the above (LEVEL-3 27Sep07)
        public const int PEP_naVERTLINEANNOTATIONTYPE = 3221;      // horizontal plot mode (LEVEL-3 27Sep07)
        public const int PEP_dwaVERTLINEANNOTATIONCOLOR = 3222;      // color for annotations (LEVEL-3 27Sep07) /4   
        public const int PEP_bSHOWGRAPHANNOTATIONS = 3223;      // show all graph annotations (LEVEL-3 27Sep07)
        public const int PEP_bSHOWXAXISANNOTATIONS = 3224;      // show all x-axis annotations (LEVEL-3 27Sep07)
        public const int PEP_bSHOWYAXISANNOTATIONS = 3226;      // show all y-axis annotations (LEVEL-3 27Sep07)
        public const int PEP_bSHOWHORZLINEANNOTATIONS = 3227;      // show all horizontal line annotations (LEVEL-3 27Sep07)
        public const int PEP_bSHOWVERTLINEANNOTATIONS = 3228;      // show all vertical line annotations (LEVEL-3 27Sep07)       
        public const int PEP_bALLOWGRAPHANNOTHOTSPOTS = 3229; // Added Level-3 05-Aug-07
        public const int PEP_bALLOWXAXISANNOTHOTSPOTS = 3231; // Added Level-3 05-Aug-07
        public const int PEP_bALLOWYAXISANNOTHOTSPOTS = 3232; // Added Level-3 05-Aug-07
        public const int PEP_bALLOWHORZLINEANNOTHOTSPOTS = 3233; // Added Level-3 05-Aug-07
        public const int PEP_bALLOWVERTLINEANNOTHOTSPOTS = 3234; // Added Level-3 05-Aug-07

        //======================================
        // newly added for diff colors (07Aug06)
        //======================================
        public const int PEP_dwaGRAPHANNOTATIONCOLOR = 3236;
        public const int PEP_dwaXAXISANNOTATIONCOLOR = 3237;
        public const int PEP_dwaYAXISANNOTATIONCOLOR = 3238;
        public const int PEP_nGRAPHANNOTATIONTEXTSIZE = 3242; // (LEVEL-3 21-Sep-07)
        public const int PEP_nAXESANNOTATIONTEXTSIZE = 3243; // (LEVEL-3 21-Sep-07)
        public const int PEP_nLINEANNOTATIONTEXTSIZE = 3244; // (LEVEL-3 21-Sep-07)



        //======================================
        // newly added for diff Graph Types Customize (17Aug06)
        //======================================

        public const int PEP_naGRAPHANNOTATIONTYPE = 3246;// modes: below line/cursor snap(LEVEL-3 05May07)
        public const int PEP_nZOOMINTERFACEONLY = 3247;  // LEVEL-3 08Apr07
        public const int PEP_fZOOMMINX = 3248;  // LEVEL-3 08Apr07
        public const int PEP_fZOOMMAXX = 3249; // LEVEL-3 08Apr07

        public const int PEP_nDATAHOTSPOTLIMIT = 3251; // LEVEL-3 30Jun07
        public const int PEP_nHOURGLASSTHRESHOLD = 3252; // LEVEL-3 30Jun07
        public const int PEP_nHORZSCROLLPOS = 3253; // LEVEL-3 05May07
        public const int PEP_bALLOWAREA = 3254; // LEVEL-3 05May07
        public const int PEP_bVERTORIENT90DEGREES = 3257; // LEVEL-3 27Jun07

        public const int PEP_dwaPOINTCOLORS = 3258; // (16-Sep-07);



        //======================================
        // axis customize options (LEVEL-3 27Nov07)
        //======================================

        public const int PEP_naMULTIAXESSUBSETS = 3001; // acts on lines/points and bars (LEVEL-3 27Nov07)
        public const int PEP_naGRAPHANNOTATIONAXIS = 3002; // acts on graph annotations  (LEVEL-3 27Nov07)
        public const int PEP_naHORZLINEANNOTATIONAXIS = 3003; // acts of y annotations  (LEVEL-3 27Nov07)
        public const int PEP_naYAXISANNOTATIONAXIS = 3004; // acts on x annotations  (LEVEL-3 27Nov07)
       

        public const int PEP_nWORKINGAXIS = 3006; // selects axis for line/point/bargraph (LEVEL-3 27Nov07)
        /// <summary>
        /// Each proportion is a fraction from 0 to 1 of the space shared among the axes.
        /// </summary>
        public const int PEP_faMULTIAXESPROPORTIONS = 3007; // proportional sizing of axes (0..1) (LEVEL-3 27Nov07)
        public const int PEP_naLEGENDANNOTATIONAXIS = 3008; // draw them or not (LEVEL-3 27Nov07)
        public const int PEP_bLOGSCALEEXPLABELS = 3009; // LEVEL-3 27Nov07
        //======================================


        public const int PEP_nPLOTTINGMETHODII = 3011;   // for 2nd five subsets. Leveled up. Brand new feature (19Nov07)
        public const int PEP_nCPLOTTINGMETHODII = 3012;   // for 2nd five subsets. Leveled up. Brand new feature (19Nov07)
        public const int PEP_faXDATAII = 3013;            //For 2nd five subset XYscatter. Leveled up. Brand new feature (19Nov07)
        public const int PEP_faYDATAII = 3014;            //For 2nd five subset XYscatter. Leveled up. Brand new feature (19Nov07)
        public const int PEP_bUSINGXDATAII = 3016;        //For 2nd five subset XYscatter. Leveled up. Brand new feature (19Nov07)
        public const int PEP_bUSINGYDATAII = 3017;        //For 2nd five subset XYscatter. Leveled up. Brand new feature (19Nov07)
        public const int PEP_nDATETIMEMODE = 3018;        // for time-based along X-AXIS (19Nov07)
        public const int PEP_fBARWIDTH = 3019;            // customize bar charts in the user override method (19Nov07)
        public const int PEP_nSPECIFICPLOTMODE = 3021;    // all negatives to 0 for *.بar         (19Nov07)
        public const int PEP_bALLOWBAR = 3022;            // bar charts enhanced values are defunct at 9.9 (19Nov07)
        public const int PEP_structGRAPHLOC = 3023;       // only way to determine X position of graph (19Nov07)
        public const int PEP_faAPPENDYDATAII = 3024;      //For 2nd five subset XYscatter. Leveled up. Brand new feature (19Nov07)

        public const int PEP_bYAXISONRIGHT = 3026;      //For 2nd five subset XYscatter. Leveled up. Brand new feature (19Nov07)
        public const int PEP_nSHOWYAXIS = 3027;      // (06Dec06)
        public const int PEP_nSHOWRYAXIS = 3028; // (06Dec06)
        public const int PEP_nSHOWXAXIS = 3029;// (06Dec06)

        public const int PEP_nGRIDSTYLE = 3032;
        public const int PEP_bINVERTEDYAXIS = 3033;
        public const int PEP_bINVERTEDRYAXIS = 3034;

        public const int PEP_dwYAXISCOLOR = 3036;
        public const int PEP_dwRYAXISCOLOR = 3037;
        public const int PEP_dwXAXISCOLOR = 3038;

        public const int PEP_fFONTSIZEAXISCNTL = 3041;      // for all custom gridnumbers (19Nov07)
        public const int PEP_fFONTSIZELEGENDCNTL = 3042;      // for all legends / graphannotations /axes annotations (FUTURE)
       
       
        public const int PEP_bYAXISLONGTICKS = 3043;       // (Re-orded 19Nov07)
        public const int PEP_bRYAXISLONGTICKS = 3044;      // (Re-orded 19Nov07)
        public const int PEP_nMULTIAXESSEPARATORS = 3046;  // (09Jan07)
        public const int PEP_nZOOMMINAXIS = 3047;        // LEVEL-3 08May07
        public const int PEP_nZOOMMAXAXIS = 3048;       // LEVEL-3 08May07--data readback

        public const int PEP_rectGRAPH = 3049; // internally used customize graph position (Leveled new 19Nov07)
        public const int PEP_rectAXIS = 3051; // internally used customize graph,rx,tx position (Leveled new 19Nov07)

        public const int PEP_szLEFTMARGIN = 3052;                  // controls graph positions (19Nov07)
        public const int PEP_szTOPMARGIN = 3053;                   // controls graph positions (19Nov07)
        public const int PEP_szRIGHTMARGIN = 3054;                 // controls graph positions (19Nov07)
        public const int PEP_szBOTTOMMARGIN = 3056;                // controls graph positions (19Nov07)

        public const int PEP_bAUTOSCALEDATA = 3057;                // left over from previous release (19Nov07)
        public const int PEP_faBESTFITCOEFFS = 3058;               // left over from previous release (19Nov07)
        public const int PEP_naOVERLAPMULTIAXES = 3059;            // new stuff 01May08
        public const int PEP_bNOHIDDENLINESINAREA = 3061;          // extra lines on AREA CHART
        public const int PEP_bSPECIFICPLOTMODECOLOR = 3062;        // modified a little 19Nov07
        public const int PEP_nAUTOMINMAXPADDING = 3063;            // modified a little 19Nov07
        public const int PEP_nLOGICALLIMIT = 3064;                 // modified a little 19Nov07
        public const int PEP_bNULLDATAGAPS = 3066;                 // okok 19Nov07
        public const int PEP_bALLOWSTEP = 3067;                    // boolean used for step graphs 19Nov07
        public const int PEP_naSUBSETDEGREE = 3068;               // sample moving average and beziers 19Nov07
        public const int PEP_bSCROLLINGVERTZOOM = 3069;          // horizontal vertical
        public const int PEP_szAXISFORMATY = 3071;               // overrides numbers k11.94 19Nov07
        public const int PEP_szAXISFORMATRY = 3072;               // overrides numbers k11.94 19Nov07
        public const int PEP_fZOOMMINRY = 3073;                 // subs/minmax 19Nov07
        public const int PEP_fZOOMMAXRY = 3074;                 // subs/minmax 19Nov07
        public const int PEP_n3DTHRESHOLD = 3076;                 // for LinePoint Graphs 19Nov07
        public const int PEP_bXAXISLONGTICKS = 3078;             // into graph a little 19Nov07
        public const int PEP_bTXAXISLONGTICKS = 3079;            // this is weak compared to dTICK values 19Nov07
        public const int PEP_nHOTSPOTSIZE = 3081;                 // changed default = 9 a little 19Nov07
        public const int PEP_nLEGENDLOCATION = 3082;              // might be defunct pFeatures 27Jun06 19Nov07
        public const int PEP_bALLOWAXISLABELHOTSPOTS = 3083;     // 19Nov07
        public const int PEP_bALLOWAXISHOTSPOTS = 3084;
        public const int PEP_bAPPENDWITHNOUPDATE = 3086;          // 19Nov07
        public const int PEP_bBESTFITFIX = 3087;                  // maybe this is only sulphate 19Nov07
        public const int PEP_dwBOXPLOTCOLOR = 3088;               // 19Nov07
        public const int PEP_naGRAPHANNOTATIONHOTSPOT = 3089;      // allows controlling of whether dynamics work on annotations 19Nov07
        public const int PEP_bALLOWRIBBON = 3091;                // 19Nov07

        //=============================================
        // Added by Improt to Level-4
        //============================================
        public const int PEP_bNOGRIDLINEMULTIPLES = 3092;
        public const int PEP_nSPECIALSCALINGY = 3093;
        public const int PEP_nSPECIALSCALINGRY = 3094;
        public const int PEP_nDELTAX = 3096;
        public const int PEP_nDELTASPERDAY = 3097;
        public const int PEP_fSTARTTIME = 3098;
        public const int PEP_fENDTIME = 3099;
        //=============================================
        // Added by Improt to Level-4 (3101-3102)
        //============================================
        public const int PEP_nLOGTICKTHRESHOLD = 3101;
        public const int PEP_nMINIMUMPOINTSIZE = 3102;


        //======================================
        // POINT Chart Items
        //======================================

        public const int PEP_naAUTOSTATSUBSETS = 3300; // mean high low mean+/- deviation controls (LEVEL-3 16Jun07)
        public const int PEP_bNOSTACKEDDATA = 3305;
        public const int PEP_nPOINTSTOGRAPHINIT = 3310;
        public const int PEP_nPOINTSTOGRAPHVERSION = 3315; // (05Sep06)
        public const int PEP_nCPOINTSTOGRAPHVERSION = 3320; // (05Sep06)
        public const int PEP_nPOINTSTOGRAPH = 3325;
        public const int PEP_nCPOINTSTOGRAPH = 3330;
        public const int PEP_nHSCROLLSTYLE = 3331;
        public const int PEP_naRANDOMPOINTSTOGRAPH = 3335;
        public const int PEP_naCRANDOMPOINTSTOGRAPH = 3340;
        public const int PEP_nFORCEVERTICALPOINTS = 3345;
        public const int PEP_nCFORCEVERTICALPOINTS = 3350;
        public const int PEP_nGRAPHPLUSTABLE = 3355; // (01Jun06)
        public const int PEP_nCGRAPHPLUSTABLE = 3360; // (01Jun06)
        public const int PEP_nTABLEWHAT = 3365; // 
        public const int PEP_nCTABLEWHAT = 3370; // 
        public const int PEP_bALLOWTABLEHOTSPOTS = 3400; // (04Aug06)
        public const int PEP_bALLOWHISTOGRAM = 3401; // (04Jun06)

        public const int PEP_naALTFREQUENCIES = 3403; // IN THE GROUP OF 5 only during non-svere down points now *4Jul06
        public const int PEP_nTARGETPOINTSTOTABLE = 3404; //04Jul06
        public const int PEP_nALTFREQTHRESHOLD = 3405; //04Jul06
        public const int PEP_fMANUALSTACKEDMAXY = 3406; // 06Jul06
        public const int PEP_nMAXPOINTSTOGRAPH = 3407; // 06Jul06
        public const int PEP_bNORANDOMPOINTSTOGRAPH = 3408; // toggle? Level-3 17Jun07 15Feb07
        public const int PEP_szMANUALMAXPOINTLABEL = 3409; // Important parameter that can access name of highest total pt (Log file)
        public const int PEP_szMANUALMAXDATASTRING = 3410; // Format Text String  (Log file)
        public const int PEP_bALLOWBESTFITLINEII = 3413; // best fit appended on the end of real values (18Jul06)
        public const int PEP_bALLOWBESTFITCURVEII = 3414; // best fit appended on the end of real values (18Jul06)
        public const int PEP_bAPPENDTOEND = 3415; // (13Oct06))
        public const int PEP_bALLOWHORIZONTALBAR = 3416; // boolean of a new mode for bars (24Oct06)
        public const int PEP_bFLOATINGSTACKEDBARS = 3424; // (LEVEL-3 17Sep-07)
        public const int PEP_nSCROLLINGRANGE = 3425; // whether lines or points with bCacheMemDC added (24Oct06)
        public const int PEP_nSCROLLINGFACTOR = 3426; // whether lines or points with bCacheMemDC added (24Oct06)
        public const int PEP_nFIRSTPTLABELOFFSET = 3417; // (LEVEL-3 22Nov07)
        public const int PEP_fMANUALSTACKEDMINY = 3418; // Manual Y-ccustmization (update perfect) 17-Sep-07
        public const int PEP_bALLOWHORZBARSTACKED = 3419; // (17-Sep-07)
        public const int PEP_bTABLECOMPARISONSUBSETS = 3420; // (LEVEL-3 17-Sep-07)

        public const int PEP_nGRAPHPLUSTABLEMENU = 3430; // (24Sep07)
        public const int PEP_nFORCEVERTPOINTSMENU = 3431; // (24Sep07)
        public const int PEP_nTABLEWHATMENU = 3432; // (24Sep07)
        public const int PEP_fPOINTPADDING = 3427; // (24Sep07) used by doubleclick dialog also (LEVEL-3 07-Oct-07)
        public const int PEP_fPOINTPADDINGAREA = 3428; // (24Sep07) used by doubleclick dialog also  (LEVEL-3 07-Oct-07)
        public const int PEP_fPOINTPADDINGBAR = 3429; // (24Sep07) used by doubleclick dialog also  (LEVEL-3 07-Oct-07)
        public const int PEP_bFORMATTABLE = 3421; // (24Sep07)
        public const int PEP_bALLOWTABLE = 3422; // (24Sep07)
        public const int PEP_nAUTOXDATA = 3423; // (24Sep07)
        public const int PEP_nINCLUDEDATALABELSMENU = 3696; // (24Sep07)
        //======================================
        // CHART/TABLE Axes
        //======================================

        public const int PEP_fZOOMMINTX = 3697; // (24Sep07)
        public const int PEP_fZOOMMAXTX = 3698; // (24Sep07)
        public const int PEP_nINITIALSCALEFORXDATA = 3600; // (04Jul06)
        public const int PEP_nSCALEFORXDATA = 3605;
        public const int PEP_nXAXISSCALECONTROL = 3610;

        public const int PEP_nSHOWTICKMARKTX = 3689; // TX Ticks (04Jul06)
        public const int PEP_bCONTOURSTYLELEGEND = 3690;
        public const int PEP_bCONTOURLINESCOLORED = 3317;
        /// <summary>
        /// The trailing comment gives the limit as x=2^21-1, which is 2097151.
        /// </summary>
        public const int PEP_szaCONTOURLABELS = 3691; // x=2^21-1
        public const int PEP_bALLOWGRIDNUMBERHOTSPOTSX = 3692;
        public const int PEP_bALLOWGRIDNUMBERHOTSPOTSZ = 4057;

       
        public const int PEP_dwGRAPHANNOTBACKCOLOR = 3176;
        /// <summary>
        /// 2121 to 2123 fill the gap just above PEP_nPOINTS (2120), next to PEP_rectIMAGEMAPPOLYS
        /// at 2124.
        /// </summary>
        public const int PEP_bDARKTEXTINSET = 2123;
        public const int PEP_nGRADIENTBARS = 3178;
        public const int PEP_bLINESHADOWS = 3177;
        public const int PEP_nTEXTSHADOWS = 2122;
        public const int PEP_nPOINTLABELROWS = 3433;
        public const int PEP_fFONTSIZETBCNTL = 2121;   //2.83 for table fonts


        public const int PEP_structEXTRAAXISX = 3693; // (16Jul06)
        public const int PEP_structEXTRAAXISTX = 3694; // (16Jul06)

        public const int PEP_nMANUALSCALECONTROLX = 3615; // (01Aug06)
        public const int PEP_fMANUALMINX = 3620; //
        public const int PEP_fMANUALMAXX = 3625; //

        public const int PEP_bGRAPHDATALABELS = 3630; //
        public const int PEP_bCGRAPHDATALABELS = 3635; //

        public const int PEP_bCUSTOMGRIDNUMBERSTX = 3695; // (28Aug06)

        public const int PEP_bALLOWBUBBLE = 3640; // (LEVEL-2 07Sep06)
        public const int PEP_nBUBBLESIZE = 3641; // (LEVEL-2 07Sep06)
        public const int PEP_nALLOWDATALABELS = 3642; // (LEVEL-2 07Sep06)
        public const int PEP_szaDATAPOINTLABELS = 3643; // (LEVEL-2 02Oct06)
        public const int PEP_bMANUALXAXISTICKNLINE = 3644; // 1 MANUAL TX TICKS/LINES (31Oct06)
        public const int PEP_fMANUALXAXISTICK = 3645; // tx tick spacing (31Oct06)
        public const int PEP_fMANUALXAXISLINE = 3646; // tx grid spacing (31Oct06)
        public const int PEP_bALLOWSTICK = 3648; // (31Oct06)
       
       
        public const int PEP_bSCROLLINGHORZZOOM = 3652;
        public const int PEP_bNORANDOMPOINTSTOEXPORT = 3653;
        public const int PEP_bXAXISVERTNUMBERING = 3654;
        public const int PEP_bENGSTATIONFORMAT = 3655;

        public const int PEP_fNULLDATAVALUEX = 3656; // (09Dec06)
        public const int PEP_bASSUMESEQDATA = 3657; // assume data is equally spaced for XY and time-base scale

        public const int PEP_faAPPENDXDATA = 3658; // (09Dec06) Appended points on AutoPrompt function
        public const int PEP_faAPPENDXDATAII = 3659; // (09Dec06)


        //======================================
        // replicate Y AXIS (2D) for Tx line chart
        //======================================

        public const int PEP_nTXAXISCOMPARISONSUBSETS = 3661; // number - same as left
        public const int PEP_nTXAXISSCALECONTROL = 3662; // yes good idea - symmetrical
        public const int PEP_nINITIALSCALEFORTXDATA = 3663; // initial scaling DOO
        public const int PEP_nMANUALSCALECONTROLTX = 3664; // DOO
        public const int PEP_fMANUALMINTX = 3665; // manual min percent
        public const int PEP_fMANUALMAXTX = 3666; // manual max percent
        public const int PEP_szTXAXISLABEL = 3667; // ok they have this
        public const int PEP_nSCALEFORTXDATA = 3668; // Quick Percent Drive
        public const int PEP_bMANUALTXAXISTICKNLINE = 3669; // DOO
        public const int PEP_fMANUALTXAXISTICK = 3670; // Yp - interal use
        public const int PEP_fMANUALTXAXISLINE = 3671; // Yp - internal use
        public const int PEP_bFORCETOPXAXIS = 3672;
        public const int PEP_bXAXISONTOP = 3673;
        public const int PEP_bINVERTEDXAXIS = 3674;
        public const int PEP_bINVERTEDTXAXIS = 3675;
        public const int PEP_nSHOWTXAXIS = 3676;

        public const int PEP_dwTXAXISCOLOR = 3677;
        public const int PEP_szAXISFORMATX = 3678;
        public const int PEP_szAXISFORMATTX = 3679;


        //======================================
        // Contours
        public const int PEP_bALLOWCONTOURLINES = 3680;
        public const int PEP_bALLOWCONTOURCOLORS = 3681;
        public const int PEP_fMANUALMINZ = 3682; // custom range control for ZAxis (LEVEL-3 12Dec07)
        public const int PEP_fMANUALMAXZ = 3683; // custom range control for ZAxis (LEVEL-3 12Dec07)
        public const int PEP_nMANUALSCALECONTROLZ = 3684; // (LEVEL-3 12-Dec-07)
        public const int PEP_fMANUALZAXISLINE = 3685; // for eventual threshold chart

        public const int PEP_nCONTOURLINELABELDENSITY = 3686; // control of the contour labels (03-Aug-07)
        public const int PEP_bSPECIALDATETIMEMODE = 3687; // Add indicator which is used for three years of data and days only 26Aug07


        /// <summary>
        /// PEP_bSMITHCHART and PEP_nSMITHCHART both equal 3800 and address one setting. The n name
        /// carries the trailing comment's 0 for linear and 1 for logarithmic.
        /// </summary>
        public const int PEP_bSMITHCHART = 3800; // start new chart type 06Aug07
        public const int PEP_nSMITHCHART = 3800; // linear 0 / logarythmic 1
        public const int PEP_bSMARTGRID = 3801; // control vertical grid lines 500,400+500 degrees
        public const int PEP_nSHOWPOLARGRID = 3802; // controls angle -polar duct (0,1,2,3) see OP Manual (9Aug07)
        public const int PEP_nZERODEGREEOFFSET = 3803; // degree where grid starts
        public const int PEP_fPOLARTICKTHRESHOLD = 3804; // completely turn off ticks wheen below this number
        public const int PEP_fPOLARLINETHRESHOLD = 3805; // 90degree , etc lines not drawn at smaller level
        public const int PEP_fPOLAR30DEGTHRESHOLD = 3806; // mod EG=003 easiest

        //======================================
        // LEVEL-3 PIE CHART CUSTOMIZE
        //======================================
        public const int PEP_nGROUPINGPERCENT = 3900;
        public const int PEP_nCGROUPINGPERCENT = 3905;
        public const int PEP_nDATALABELTYPE = 3910;
        public const int PEP_nCDATALABELTYPE = 3915;
        public const int PEP_nAUTOEXPLODE = 3920;
        public const int PEP_bDISABLE3DSHADOW = 3927;
        public const int PEP_nMANUALSLICELABELLENGTH = 3928;

        //======================================
        // LEVEL-3 PIE CHART CONTEXT MENU
        //======================================

        public const int PEP_nPERCENTORVALUEMENU = 3925;
        public const int PEP_nGROUPPERCENTMENU = 3926;

        //======================================
        // LEVEL-3 PIE CHART Features
        //======================================
        public const int PEP_nSHOWPIELABELS = 3921;
        public const int PEP_bSHOWPIELEGEND = 3922;
        public const int PEP_nSLICEHATCHING = 3923;
        public const int PEP_nSLICESTARTLOCATION = 3924;

        //======================================
        // ADDITIONS (LEVEL-3) 31-Mar-08
        //======================================
        public const int PEP_szZAXISLABEL = 4000; // (LEVEL-3)
        public const int PEP_nDEGREEOFROTATION = 4001; // (LEVEL-3)
        public const int PEP_bALLOWROTATION = 4002; // (LEVEL-3)
        public const int PEP_bAUTOROTATION = 4003; // (LEVEL-3)
        public const int PEP_nROTATIONINCREMENT = 4004; // (LEVEL-3)
        public const int PEP_nROTATIONDETAIL = 4005; // (LEVEL-3)
        public const int PEP_bALLOWHORZSCROLLBAR = 4006; // (LEVEL-3)
        public const int PEP_bALLOWVERTSCROLLBAR = 4007; // (LEVEL-3)
        public const int PEP_nVIEWINGHEIGHT = 4008; // (LEVEL-3)
        /// <summary>
        /// 4054 to 4061 are placed out of order in several sections and extend the 4000 range past
        /// PEP_bDEGREEPROMPTING.
        /// </summary>
        public const int PEP_bSHADEDPOLYGONBORDERS = 4056;
        public const int PEP_nSHOWBOUNDINGBOXMENU = 4058;
        public const int PEP_nROTATIONMENU = 4059;
        public const int PEP_nCONTOURMENU = 4060;
        public const int PEP_bSURFACEPOLYGONBORDERS = 4009; //(LEVEL-3)
        /// <summary>
        /// Shares 4009 with PEP_bSURFACEPOLYGONBORDERS, so both names address the same setting
        /// despite their opposite wording.
        /// </summary>
        public const int PEP_bNOSURFACEPOLYGONBORDERS = 4009; // (LEVEL-3)

        public const int PEP_nSHOWBOUNDINGBOX = 4010; // (LEVEL-3)
        public const int PEP_nROTATIONSPEED = 4011; // (LEVEL-3)
        public const int PEP_bADDSKIRTS = 4012; // (LEVEL-3)

        //======================================
        // ADDITIONS for SURFACECHART LEVEL-3
        //======================================

        public const int PEP_nPOLYMODE = 4013;
        public const int PEP_structPOLYDATA = 4014;

        public const int PEP_dwXZBACKCOLOR = 4015;
        public const int PEP_dwYBACKCOLOR = 4016;
        public const int PEP_dwZAXISCOLOR = 4017;
        public const int PEP_nSHOWZAXIS = 4018;

        public const int PEP_bMANUALZAXISTICKNLINE = 4019;
        public const int PEP_fMANUALZAXISTICK = 4020;
        public const int PEP_bZAXISLONGTICKS = 4021;
        public const int PEP_fZDISTANCE = 4022;
        public const int PEP_bINVERTEDZAXIS = 4023;
        public const int PEP_bCUSTOMGRIDNUMBERSZ = 4055;

        public const int PEP_nSHOWCONTOUR = 4024;
        public const int PEP_bALLOWCONTOURCONTROL = 4025;
        public const int PEP_bSHOWCONTOURLEGENDS = 4026;
        public const int PEP_fMANUALCONTOURLINE = 4027;
        public const int PEP_fMANUALCONTOURMIN = 4028;
        public const int PEP_fMANUALCONTOURMAX = 4029;
        public const int PEP_nMANUALCONTOURSCALECONTROL = 4030;
        public const int PEP_nSHADINGSTYLE = 4031;
        public const int PEP_bRESETGDICACHE = 4032;

        //======================================
        // axis line annotations
        //======================================

        public const int PEP_bSHOWZAXISLINEANNOTATIONS = 4035; // added for LEVEL-3

        //each annot is a fixed reference point on the axis
        public const int PEP_faZAXISLINEANNOTATION = 4036;
        public const int PEP_szaZAXISLINEANNOTATIONTEXT = 4037;
        public const int PEP_naZAXISLINEANNOTATIONTYPE = 4038;
        public const int PEP_dwaZAXISLINEANNOTATIONCOLOR = 4039;

        //The graph annotations (Z1,text1)(Z2,text2)(Z3,text3) Actually int X&Y ac multigraph
        public const int PEP_faGRAPHANNOTATIONZ = 4040;

        public const int PEP_bANNOTATIONSONSURFACES = 4041;
        public const int PEP_bALLOWWIREFRAME = 4042;
        public const int PEP_bALLOWSURFACE = 4043;
        public const int PEP_bALLOWSURFACESHADING = 4044;
        public const int PEP_bALLOWSURFACECONTOUR = 4045;
        public const int PEP_bALLOWSURFACEPIXEL = 4046;
        public const int PEP_bUSINGZDATAII = 4047;
        public const int PEP_faZDATAII = 4048;
        public const int PEP_faAPPENDZDATA = 4049;
        public const int PEP_fNULLDATAVALUEZ = 4050;
        public const int PEP_nINITIALSCALEFORZDATA = 4051;
        public const int PEP_nSCALEFORZDATA = 4052;
        public const int PEP_faAPPENDZDATAII = 4053;
        public const int PEP_bDEGREEPROMPTING = 4054;





    }
}
