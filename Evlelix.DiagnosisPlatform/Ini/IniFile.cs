using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Evlelix.DiagnosisPlatform.Ini
{
    /// <summary>
    /// This class enables ini file reading
    /// </summary>
    internal class IniFile
    {
        /// <summary>
        /// ini file path
        /// </summary>
        private readonly string filePath;

        /// <summary>
        /// Get private profile string implementation
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">key</param>
        /// <param name="defaultValue">default value</param>
        /// <param name="returnValue">return value</param>
        /// <param name="size">size</param>
        /// <param name="filePath">file path</param>
        /// <returns>return value</returns>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
#pragma warning disable SA1600 // Elements should be documented
        internal static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder returnValue, int size, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        internal static extern int GetPrivateProfileString(int section, string key, string defaultValue,
            [MarshalAs(UnmanagedType.LPArray)] byte[] returnValue, int size, string fileName);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        internal static extern int GetPrivateProfileString(string section, string key, string defaultValue,
            [MarshalAs(UnmanagedType.LPArray)] byte[] returnValue, int size, string fileName);

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        internal static extern long WritePrivateProfileString(string section, string key, string value, string filePath);
#pragma warning restore SA1600 // Elements should be documented

        #region classs Section

        /// <summary>
        /// Public class <see cref="IniFile"/> to do file iNI handling
        /// </summary>
        public class Section
        {
            /// <summary>
            /// ini file 
            /// </summary>
            private readonly IniFile iniFile;

            /// <summary>
            /// name of section
            /// </summary>
            private readonly string name;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="name">name of section</param>
            /// <param name="iniFile">ini file</param>
            public Section(string name, IniFile iniFile)
            {
                this.name = name;
                this.iniFile = iniFile;
            }

            /// <summary>
            ///  Get the name of the section
            /// </summary>
            public string Name
            {
                get { return this.name; }
            }

            /// <summary>
            /// value of the section
            /// </summary>
           
            public string this[string key]
            {
                get { return this.iniFile.IniReadValue(this.name, key); }

                set
                {
                    // Writes only when the value differs from what is stored, which skips touching
                    // the file when nothing changes.
                    if (value != this[key])
                    {
                        this.iniFile.IniWriteValue(this.name, key, value);
                    }
                }
            }

            /// <summary>
            /// Gets the keys.
            /// </summary>
            /// <param name="key">The key.</param>
            public string GetKeyByName(string key)
            {
                string[] keys = this.iniFile.IniReadKeys(this.name);

                string value = null;
                foreach (string foundKey in keys)
                {
                    // Key names are matched case-insensitively, but the caller's spelling is what
                    // gets passed to the read.
                    if (foundKey.Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        value = this.iniFile.IniReadValue(this.name, key);
                        break;
                    }
                }

                // Stays null when the key is not in the section, unlike the indexer, which returns
                // an empty string.
                return value;
            }
        }

        #endregion

        /// <summary>
        /// Constructor for the Inifile
        /// </summary>
        /// <param name="filePath">path of the file</param>
        public IniFile(string filePath)
        {
            // Resolves to an absolute path now, because the profile API looks in the Windows
            // directory when given a bare file name.
            this.filePath = new FileInfo(filePath).FullName;
        }

        /// <summary>
        /// Gets the value
        /// </summary>
        /// <value>  The value. </value>
        public IniFile.Section this[string section]
        {
            // Always builds a section wrapper, even when the section does not exist; reads then
            // return empty strings and a write creates the section.
            get {  return new IniFile.Section(section, this);}
        }

    
        /// <summary>
        /// Gets the section by name.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <returns>
        /// Evlelix.DiagnosisPlatform.Ini.IniFile.Section - Section
        /// </returns>
        public IniFile.Section GetSectionByName(string section)
        {
            IniFile.Section cc = null;
            string[] sec = IniReadSections();
            foreach(string ss in sec)
            {
                // Returns null when no section matches, ignoring case, so callers can tell a
                // missing section apart from the indexer's result.
                if (ss.Equals(section, StringComparison.OrdinalIgnoreCase))
                {
                    cc = new IniFile.Section(section, this);
                    break;
                }
                    
            }
            return cc;
        }

        /// <summary>
        /// Function to read the section
        /// </summary>
        /// <param name="section">sub path</param>
        /// <returns>name of the sub path</returns>
        protected string[] IniReadKeys(string section)
        {
            string returnStr;
            string[] sections = new string[0];

            int bufferSize = 500;
            while (true)
            {
                byte[] buffer = new byte[bufferSize];
                // Passing a null key makes the API return every key name in the section, each
                // ended by a null character, with an extra null at the end.
                int bytesReturned = GetPrivateProfileString(section, null, string.Empty, buffer, bufferSize, this.filePath);
                // The API returns bufferSize - 2 when the list is truncated, so only a smaller
                // count proves the whole list fit; otherwise the buffer doubles (500, 1000,
                // 2000...) and the call repeats.
                if (bytesReturned < bufferSize - 2)
                {
                    // Drops the final null terminator before splitting so no trailing empty entry
                    // appears; an empty section gives zero bytes and one empty string.
                    returnStr = Encoding.ASCII.GetString(buffer, 0, bytesReturned - (bytesReturned > 0 ? 1 : 0));
                    break;
                }

                bufferSize *= 2;
            }

            if (returnStr != null)
            {
                sections = returnStr.Split(new char[] { '\0' });
            }

            return sections;
        }

        /// <summary>
        /// Function to read the complete file
        /// </summary>
        /// <returns>Containing the name and value pairs</returns>
        protected string[] IniReadSections()
        {
            string returnStr;
            string[] sections = new string[0];

            int bufferSize = 500;
            while (true)
            {
                byte[] buffer = new byte[bufferSize];
                // The int overload sends a null section pointer, which makes the API list every
                // section name in the file instead of reading a value.
                int bytesReturned = GetPrivateProfileString(0, string.Empty, String.Empty, buffer, bufferSize, this.filePath);
                if (bytesReturned < bufferSize - 2)
                {
                    returnStr = Encoding.ASCII.GetString(buffer, 0, bytesReturned - (bytesReturned > 0 ? 1 : 0));
                    break;
                }

                bufferSize *= 2;
            }

            if (returnStr != null)
            {
                sections = returnStr.Split(new char[] { '\0' });
            }

            return sections;
        }

        /// <summary>
        /// Function to read the value
        /// </summary>
        /// <param name="section">sub path</param>
        /// <param name="key">name key</param>
        /// <returns>value of the ini file</returns>
        protected string IniReadValue(string section, string key)
        {
            StringBuilder temp = new StringBuilder(1024);

            // Values longer than 1023 characters are cut off silently, and a missing key reads as
            // an empty string, so "absent" and "empty" look the same.
            GetPrivateProfileString(section, key, string.Empty, temp, temp.Capacity, this.filePath);
            return temp.ToString();
        }

        /// <summary>
        /// Function to write the value
        /// </summary>
        /// <param name="section">sub path</param>
        /// <param name="key">name key</param>
        /// <param name="value">value</param>
        protected void IniWriteValue(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, this.filePath);
        }
    }
}
