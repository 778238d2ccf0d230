// Stand-in for the licence library's CRijndael and Encryptor: Rijndael (AES-256, CBC) encryption
// of a string, with key and IV derived from a pass phrase and salt. The secret pass phrase and
// salt are not in the code: they come from the appSettings keys EncryptorPassPhrase and
// EncryptorSaltValue. None ship; with either missing the encryptor refuses and makes no key.
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace MyEncryption
{
    public static class Encryptor
    {
        public static string PassPhrase
        {
            get { return Secret("EncryptorPassPhrase"); }
        }

        public static string SaltValue
        {
            get { return Secret("EncryptorSaltValue"); }
        }

        private static string Secret(string strKey)
        {
            string strValue = ConfigurationManager.AppSettings[strKey];
            if (string.IsNullOrEmpty(strValue))
                throw new ConfigurationErrorsException("The encryptor's setting " + strKey + " is missing.");
            return strValue;
        }
    }

    public class CRijndael
    {
        private byte[] m_abKey;
        private byte[] m_abIV;

        public CRijndael(string strPassPhrase, string strSaltValue)
        {
            using (SHA256 sha = SHA256.Create())
                m_abKey = sha.ComputeHash(Encoding.UTF8.GetBytes(strSaltValue + "|" + strPassPhrase));
            using (MD5 md5 = MD5.Create())
                m_abIV = md5.ComputeHash(Encoding.UTF8.GetBytes(strPassPhrase + "|" + strSaltValue));
        }

        /// <summary>
        /// Keeps letters and digits only (drops blanks, hyphens, colons...).
        /// </summary>
        public string RemoveExtraneousCharacters(string strText)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
                if (char.IsLetterOrDigit(c))
                    sb.Append(c);
            return sb.ToString();
        }

        /// <summary>
        /// Returns the cipher text as Base64.
        /// </summary>
        public string EncryptString(string strPlainText)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor(m_abKey, m_abIV))
            {
                byte[] abPlain = Encoding.UTF8.GetBytes(strPlainText);
                return System.Convert.ToBase64String(encryptor.TransformFinalBlock(abPlain, 0, abPlain.Length));
            }
        }

        /// <summary>
        /// Each character becomes its two-digit upper-case hex code.
        /// </summary>
        public string AsciiToHexadecimal(string strText)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
                sb.Append(((int)c).ToString("X2"));
            return sb.ToString();
        }
    }
}
