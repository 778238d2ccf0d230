// Stand-in for the Sleuth engine's direct interface (SleuthEngine.dll, IfxSleuthEngine): a plain
// engine that keeps what it is told. No adapter is present, so no MAC address verifies.
namespace EvvaVel
{
    public class IfxSleuthEngine
    {
        private static IfxSleuthEngine s_oThisInstance = new IfxSleuthEngine();

        public static IfxSleuthEngine ThisInstance
        {
            get { return s_oThisInstance; }
        }

        public static bool IsDemoMode { get; private set; }
        public static string ActiveServiceName { get; private set; } = "";
        public bool IsInitialized { get; private set; }
        public string ComputedEncryptedCipher { get; private set; } = "";
        public string UserRegistrationCode { get; private set; } = "";

        public void ExecInitializer()
        {
            IsInitialized = true;
        }

        public bool VerifyPhysicalMacAddress(string strMacAddress)
        {
            return false;
        }

        public void CallSetComputedEncryptedCipher(string strCipher)
        {
            ComputedEncryptedCipher = strCipher;
        }

        public void CallSetUserRegistrationCode(string strCode)
        {
            UserRegistrationCode = strCode;
        }

        public static void EnableDemoMode(int iEnable)
        {
            IsDemoMode = (iEnable != 0);
        }

        public static void SetActiveServiceName(string strServiceName)
        {
            ActiveServiceName = strServiceName;
        }
    }
}
