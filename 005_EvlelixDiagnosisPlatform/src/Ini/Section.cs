namespace Evlelix.DiagnosisPlatform.Ini
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public partial class IniFile
    {
        /// <summary>
        /// Represents a section in the INI file.
        /// </summary>
        public partial class Section
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="Section" /> class.
            /// </summary>
            /// <param name="name">The name of the section.</param>
            /// <param name="iniFile">The ini file the section belongs to.</param>
            /// <exception cref="ArgumentNullException">section name or ini file</exception>
            public Section(string name, IniFile iniFile)
            {
                // An empty name is rejected too, reported as a null argument.
                if (string.IsNullOrEmpty(name))
                {
                    throw new ArgumentNullException("name");
                }

                // The section reads and writes only through its file, so a file is required.
                if (iniFile is null)
                {
                    throw new ArgumentNullException("iniFile");
                }

                this.Name = name;
                this.IniFile = iniFile;
            }

            /// <summary>
            /// Gets the name of the section.
            /// </summary>
            /// <value>
            /// The name.
            /// </value>
            public string Name { get; }

            /// <summary>
            /// Gets or sets the <see cref="string"/> with the specified key.
            /// </summary>
            /// <param name="key">The key.</param>
            /// <returns>value to a key.</returns>
            /// <exception cref="KeyNotFoundException">Throws if key is not found</exception>
            public string this[string key]
            {
                get
                {
                    // Contains is checked first so a missing key throws instead of returning the
                    // null from GetKeyByName.
                    if (this.Contains(key))
                    {
                        return this.GetKeyByName(key);
                    }

                    throw new KeyNotFoundException($"a key with the name {key} can not be found in the section {this.Name}");
                }

                // Writes straight to the file with no existence check, so setting an unknown key
                // adds it.
                set => this.IniFile.WriteString(this.Name, key, value);
            }

            /// <summary>
            /// Returns null when the section has no entry named key.
            /// </summary>
            public string GetKeyByName(string key)
            {
                IEnumerator<string> entries = this.IniFile.GetEntryNames(this.Name);
                while (entries.MoveNext())
                {
                    // Match is ordinal and case-sensitive, so a key differing only in case is not
                    // found.
                    if (entries.Current.Equals(key))
                    {
                        // The value is read by key from the file after a match, not from the
                        // enumerator.
                        return this.IniFile.ReadString(this.Name, key);
                    }
                }

                return null;
            }
        }
    }
}
