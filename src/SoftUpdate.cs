using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;

namespace NFCSmartTool
{
    /// <summary>
    /// Looks for a newer version of a program in the update description at the UpdateUrl setting
    /// and downloads it. The description holds one SOFT element per program, with its NAME, its
    /// VERSION and the URL of its file, relative to the description.
    /// </summary>
    class SoftUpdate
    {
        private readonly string strExePath;
        private readonly string strName;
        private string strStorePath = "";
        private Uri fileUri;

        public event UpdateFinishState UpdateFinish;
        public event UpdateFailState UpdateFail;

        public SoftUpdate(string exePath, string name)
        {
            strExePath = exePath;
            strName = name;
        }

        /// <summary>
        /// The folder that Update downloads into.
        /// </summary>
        public string StorePath
        {
            get { return strStorePath; }
            set { strStorePath = value; }
        }

        /// <summary>
        /// True when the served version of the program is newer than the assembly at the path
        /// given. A failed fetch throws.
        /// </summary>
        public bool IsUpdate
        {
            get
            {
                Uri descriptionUri = new Uri(ConfigurationManager.AppSettings["UpdateUrl"]);
                XmlDocument doc = new XmlDocument();
                using (WebClient client = new WebClient())
                {
                    doc.LoadXml(client.DownloadString(descriptionUri));
                }
                foreach (XmlElement soft in doc.SelectNodes("//SOFT"))
                {
                    if (soft.GetAttribute("NAME").Equals(strName))
                    {
                        fileUri = new Uri(descriptionUri, soft.GetAttribute("URL"));
                        return new Version(soft.GetAttribute("VERSION")) > AssemblyName.GetAssemblyName(strExePath).Version;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Downloads the file that IsUpdate found into StorePath, then raises UpdateFinish, or
        /// UpdateFail when the download fails.
        /// </summary>
        public void Update()
        {
            bool bOk;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(fileUri, Path.Combine(strStorePath, Path.GetFileName(fileUri.LocalPath)));
                }
                bOk = true;
            }
            catch (Exception)
            {
                bOk = false;
            }

            if (bOk)
            {
                UpdateFinish?.Invoke();
            }
            else
            {
                UpdateFail?.Invoke();
            }
        }
    }
}
