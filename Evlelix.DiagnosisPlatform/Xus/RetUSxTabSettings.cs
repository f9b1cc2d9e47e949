/*
 * Reads an XML settings file and keeps the text of an Address element found under any
 * RetusConfiguration element as IpAddress, backed by the field ds. Load wraps file and XML
 * failures in NetworkSettingsException.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform.Xus
{
    /// <summary>
    /// RetUS tab (session) settings.
    /// </summary>
    public class RetUSxTabSettings
    {
        /// <summary>
        /// Gets or sets RetUS IP address (host/DNS name/IP address).
        /// </summary>
        public string IpAddress { get => ds; set => ds = value; }

        internal static RetUSxTabSettings Load(string filename)
        {
            RetUSxTabSettings result = new RetUSxTabSettings();

            try
            {
                // A missing file is not an error. The result has a null IpAddress, as it does when
                // no Address element exists.
                if (!File.Exists(filename))
                {
                    result.IpAddress = null;
                    return result;
                }

                XElement xElem;
                using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    xElem = XElement.Load(fileStream);
                }

                // Every matching RetusConfiguration is searched at any depth, so with several
                // Address elements the last one wins. An empty element yields an empty string.
                foreach (XElement element in xElem.Descendants("RetusConfiguration").Elements())
                {
                    if (object.Equals(element.Name.LocalName, "Address"))
                    {
                        result.IpAddress = element.Value;
                    }
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is FormatException || ex is InvalidOperationException || ex is XmlException)
            {
                throw new NetworkSettingsException("Error loading 'RetUSxTabSettings'", ex);
            }

            return result;
        }

        #region Fields
        private string ds;
        #endregion
    }
}
