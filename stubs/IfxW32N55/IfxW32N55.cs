// Stand-in for IfxW32N55, the interface of the W32N55 NDIS protocol driver that enumerates the
// machine's network adapters: no wireless adapter is ever found.
using System.Collections;
using CalvaTro;

namespace EvvaVel
{
    public class IfxW32N55
    {
        private static IfxW32N55 s_oThisInstance = new IfxW32N55();

        public static IfxW32N55 ThisInstance
        {
            get { return s_oThisInstance; }
        }

        /// <summary>Enumerates the adapters the driver is bound to: none.</summary>
        public void EnumInfo_Dump() { }

        public void EnumInfo_SetConnectionNamesOf80211Adapters()
        {
            for (int i = 0; i < DataGlobals.ConnectionNamesOf80211Adapters.Length; i++)
                DataGlobals.ConnectionNamesOf80211Adapters[i] = "";
            DataGlobals.Count_80211Adapters = 0;
        }

        public bool EnumInfo_GetMacAddrZydasDevice(ref string strMacAddress) { return NoAdapter(ref strMacAddress); }
        public bool EnumInfo_GetMacAddr80211Device(ref string strMacAddress) { return NoAdapter(ref strMacAddress); }
        public bool EnumInfo_GetMacAddrHomeRFDevice(ref string strMacAddress) { return NoAdapter(ref strMacAddress); }
        public bool EnumInfo_GetDeviceNameAirHORNDevice(string strMacAddress, ref string strDeviceName) { return NoAdapter(ref strDeviceName); }
        public static bool GetServiceNameFromMacAddress(string strMacAddress, ref string strServiceName) { return NoAdapter(ref strServiceName); }

        private static bool NoAdapter(ref string strResult)
        {
            strResult = "";
            return false;
        }

        /// <summary>Lists the adapters of one hardware generation into aoAdapters (none) and returns their count.</summary>
        public static int EnumTest_QUANERA(ArrayList aoAdapters, ref string strError) { return EnumTest(aoAdapters, ref strError); }
        public static int EnumTest_WELTAVIO(ArrayList aoAdapters, ref string strError) { return EnumTest(aoAdapters, ref strError); }

        private static int EnumTest(ArrayList aoAdapters, ref string strError)
        {
            strError = "No wireless adapter found";
            return 0;
        }

        public static void w32n55ifx_EnableDebugLogFile(int iTrueFalse, string strBaseLogFilename) { }
    }
}
