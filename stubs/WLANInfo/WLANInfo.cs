// Stand-in for WLANInfo, the process-wide client of the system's WLAN service.
namespace WlanBRAVATIX
{
    public class WLANInfo
    {
        private static WLANInfo s_oInstance = new WLANInfo();

        public static WLANInfo Instance
        {
            get { return s_oInstance; }
        }
    }
}
