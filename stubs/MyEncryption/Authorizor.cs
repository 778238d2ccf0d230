// Stand-in for the licence library MyEncryption (Authorizor and its result enums): it keeps the
// state RegistrationCode reads and writes, and authorises no registration code. No product has
// worked until RegistrationCode sets one.
using System;
using System.Collections;
using CalvaTro;

namespace MyEncryption
{
    public enum AuthorizationResult { None, Failed, Success, RunDemoMode, ExitApplication }

    public enum AuthorizorProductID
    {
        AirHorn, AirHornDbx, WifiCopper, WifiEagle, VeraLink, IMMITest, PacCapTransmitter,
        AirSleuthPro, AirSleuthLite, WifiSleuth
    }

    public class Authorizor
    {
        private static Authorizor s_oInstance;
        private static ArrayList s_alistSerialNumbers = new ArrayList();

        public static Authorizor Instance
        {
            get
            {
                if (s_oInstance == null)
                    s_oInstance = new Authorizor();
                return s_oInstance;
            }
        }

        public static string ProductName { get; set; } = "";
        public static string SerialNumber { get; set; } = "";
        public static string UserRegistrationCode { get; set; } = "";
        public static string ComputedRegistrationCodeWithHyphens { get; set; } = "";
        public static string TheMacAddressThatWorked { get; set; } = "";
        public static AuthorizorProductID TheProductIdThatWorked { get; set; } = (AuthorizorProductID)(-1);
        public static WhichAppIsRunning TheRunningApp { get; set; } = WhichAppIsRunning.Unknown;
        public static AuthorizationResult Value { get; set; } = AuthorizationResult.None;

        public static ArrayList ListOfSerialNumbers
        {
            get { return s_alistSerialNumbers; }
        }

        /// <summary>
        /// The product ID is the number of an AuthorizorProductID; any other ID has no name.
        /// </summary>
        public static string GetProductNameFromID(string strProductID)
        {
            int iId;
            if (int.TryParse(strProductID, out iId) && Enum.IsDefined(typeof(AuthorizorProductID), iId))
                return ((AuthorizorProductID)iId).ToString();
            return "";
        }

        /// <summary>
        /// Products carry the app's name (AirHORN as AirHorn); the AirHORN control driver is
        /// licensed as VeraLink. An app with no product gets an ID that matches none.
        /// </summary>
        public static AuthorizorProductID GetProductIdFromWhichAppIsRunning(WhichAppIsRunning eApp)
        {
            AuthorizorProductID eId;
            if (eApp == WhichAppIsRunning.AirHORNCtrlDriver)
                return AuthorizorProductID.VeraLink;
            if (Enum.TryParse(eApp.ToString(), true, out eId))
                return eId;
            return (AuthorizorProductID)(-1);
        }

        /// <summary>
        /// The stand-in holds no key material, so every code is refused for every serial number.
        /// </summary>
        public static bool AuthorizeSerialNumber_AES_CheckMultipleMacAddresses(string strRegistrationCode, ref string strCipher)
        {
            UserRegistrationCode = strRegistrationCode;
            strCipher = "";
            Value = AuthorizationResult.Failed;
            return false;
        }
    }
}
