// Stand-in for ToggleWZCService, which unchecks Windows' own wireless configuration (WZC) for the
// active connection: no connection belongs to a wireless adapter here.
namespace EvvaVel
{
    public static class ToggleWZCService
    {
        public static string ActiveDeviceName { get; set; } = "";
        public static string ActiveConnectionName { get; set; } = "";
        public static string ActiveMacAddress { get; set; } = "";
        public static string ActiveServiceName { get; set; } = "";

        public static string ConvertMacAddressToConnectionName(string strMacAddress) { return ""; }
        public static string ConvertServiceNameToConnectionName(string strServiceName) { return ""; }

        /// <summary>Fails: there is no wireless connection to change.</summary>
        public static bool UncheckWZCService()
        {
            return false;
        }
    }
}
