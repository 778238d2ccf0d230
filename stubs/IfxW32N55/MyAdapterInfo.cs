// Stand-in for MyAdapterInfo, the adapter record the W32N55 driver interface lists in its
// enumeration tests (IfxW32N55.EnumTest_*).
namespace EvvaVel
{
    public class MyAdapterInfo
    {
        public string CurrentMacAddress { get; set; } = "";
    }
}
