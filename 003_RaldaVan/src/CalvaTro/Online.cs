using System;
using System.Configuration;
using System.Net;
using System.Xml;

namespace CalvaTro
{
    /// <summary>
    /// The update check's web calls. The two URLs come from the program's .config (appSettings
    /// keys DefaultUrlXmlVersionFile and DefaultUrlInstallationFile). The version file is a small
    /// XML file whose version element holds the latest version, e.g.
    /// &lt;product&gt;&lt;version&gt;1.2.0.0&lt;/version&gt;&lt;/product&gt;.
    /// </summary>
    public static class Online
    {
        public static string DefaultUrlXmlVersionFile
        {
            get { return (ConfigurationManager.AppSettings["DefaultUrlXmlVersionFile"]); }
        }

        public static string DefaultUrlInstallationFile
        {
            get { return (ConfigurationManager.AppSettings["DefaultUrlInstallationFile"]); }
        }

        /// <summary>
        /// Downloads the version file and reads its version element into oVersion. Returns false,
        /// leaving oVersion as it was, when the file cannot be fetched or read.
        /// </summary>
        public static bool GetLatestProductVersionFromWebsite(string strUrl, ref Version oVersion)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (WebClient client = new WebClient())
                {
                    doc.LoadXml(client.DownloadString(strUrl));
                }
                oVersion = new Version(doc.SelectSingleNode("//version").InnerText.Trim());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks the server for the file's headers; any failure (no server, 404, bad URL) is false.
        /// </summary>
        public static bool DoesFileUrlExist(string strUrl)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strUrl);
                request.Method = "HEAD";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return (response.StatusCode == HttpStatusCode.OK);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
