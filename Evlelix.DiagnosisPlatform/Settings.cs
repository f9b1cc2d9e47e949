/*
 * Holds one flag for whether the current desktop user's proxy is used, defaulting to true, and
 * persists it to an XML file and back through ObjectXmlSerializer. Save and Load are static and
 * turn the listed argument, IO and format errors into NetworkSettingsException.
 */
using System;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Xml;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Settings class used to store the settings.
    /// Will be de/serialized to an xml file.
    /// </summary>
    [Serializable]
    public class Settings
    {
        private bool cm;

        /// <summary>
        /// A new instance starts with the proxy flag on. Code outside the assembly can only obtain
        /// instances through Load.
        /// </summary>
        internal Settings()
        {
            IsCurrentDesktopUserProxyEnabled = true;
        }

        [XmlElement]
        public bool IsCurrentDesktopUserProxyEnabled
        {
            get => cm;
            set => cm = value;
        }

        public static void Save(string filename, Settings settings)
        {
            try
            {
                new ObjectXmlSerializer<Settings>().Save(settings, filename);
            }
            catch (Exception exc) when
            (exc is ArgumentException
             || exc is System.IO.IOException
             || exc is UnauthorizedAccessException
             || exc is System.Security.SecurityException
             || exc is System.Runtime.Serialization.SerializationException)
            {
                throw new NetworkSettingsException("Error saving 'Settings'", exc);
            }
        }

        public static Settings Load(string filename)
        {
            // The existence check runs first, so a missing file is reported with a
            // FileNotFoundException naming the file as the inner cause.
            if (!System.IO.File.Exists(filename))
                throw new NetworkSettingsException("Error loading 'Settings'",
                                                   new System.IO.FileNotFoundException("File '" + filename +
                                                                                       "' not found"));

            Settings result;
            try
            {
                 // UnauthorizedAccessException and SecurityException are not in this filter, so
                 // they escape Load unwrapped, while Save wraps both.
                 result = new ObjectXmlSerializer<Settings>().Load(filename, XMLvalidation.Dtd);
            }
            catch (Exception exc) when
            (exc is ArgumentException
             || exc is System.IO.IOException
             || exc is FormatException
             || exc is InvalidOperationException)
            {
                throw new NetworkSettingsException("Error loading 'Settings'", exc);
            }

            return result;
        }
    }
}
