// Stand-in for DevMgr, which disables and re-enables a wireless adapter through the device
// manager to jump-start it: no such device is present, so every reset fails.
namespace WlanBRAVATIX
{
    public static class DevMgr
    {
        public static bool Generic80211_DisableEnableDevice(string strDeviceName) { return false; }
        public static bool IMMI_DisableEnableDevice() { return false; }
        public static bool WifiEagle_DisableEnableDevice() { return false; }
        public static bool Zydas1211_DisableEnableDevice() { return false; }
        public static bool WifiCopper_DisableEnableDevice() { return false; }
    }
}
