// Stand-in for MyRawEther's licence-type check, which stays refusing.
namespace WlanBRAVATIX
{
    public static class MyRawEther
    {
        public static bool IsAllOkay
        {
            get { return false; }
        }
    }
}
