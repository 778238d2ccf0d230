// Stand-in for the Sleuth engine's direct interface (SleuthEngine.dll, IfxSleuthEngine): a plain
// engine that takes what it is told and keeps none of it. No adapter is present, so no MAC
// address verifies.
namespace EvvaVel
{
    public class IfxSleuthEngine
    {
        private static IfxSleuthEngine s_oThisInstance = new IfxSleuthEngine();

        public static IfxSleuthEngine ThisInstance
        {
            get { return s_oThisInstance; }
        }

        public void ExecInitializer() { }

        public bool VerifyPhysicalMacAddress(string strMacAddress)
        {
            return false;
        }

        public void CallSetComputedEncryptedCipher(string strCipher) { }
        public void CallSetUserRegistrationCode(string strCode) { }
        public static void EnableDemoMode(int iEnable) { }
        public static void SetActiveServiceName(string strServiceName) { }
    }
}
