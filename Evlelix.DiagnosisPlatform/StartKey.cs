/*
 * Holds a read-only set of license values taken from an ILicense at construction, with its dates
 * turned into yyyy-MM-dd strings. The properties return the stored values, and ToString joins them
 * into one descriptive line.
 */
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;
using System;
using System.Text;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Wrapper class for StartKey license interface
    /// </summary>
    public class StartKey
    {
        private readonly int appId;

        private readonly string authString;

        /// <summary>
        /// Creation date as text, exposed through the CreationDate property.
        /// </summary>
        private readonly string readableDate;

        private readonly string expirationDate;

        private readonly string uuidHardware;

        /// <summary>
        /// Holds the array reference obtained from the license, and Parameters returns that same
        /// reference.
        /// </summary>
        private readonly bool[] param;

        private readonly int lizenzNr;

        private readonly int publicationVersion;

        private readonly string startDate;

        private readonly string lizenzString;
        /// <summary>
        /// Reads each license property once here, and later reads go through the stored fields
        /// only.
        /// </summary>
        internal StartKey(ILicense license)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }
            this.appId = license.ApplicationId;
            this.authString = license.AuthorizationString;
            // The custom pattern gives a zero-padded four-digit year, two-digit month and
            // two-digit day separated by hyphens, with no time part.
            this.readableDate = license.CreationDate.ToString("yyyy-MM-dd");
            this.expirationDate = license.ExpirationDate.ToString("yyyy-MM-dd");
            this.uuidHardware = license.HardwareId;
            this.param = license.LicenseParameter;
            this.lizenzNr = license.LicenseNumber;
            this.publicationVersion = license.PublicationVersion;
            this.startDate = license.StartDate.ToString("yyyy-MM-dd");
            this.lizenzString = license.LicenseString;
           
        }
        public int AppId
        {
            get
            {
                return this.appId;
            }
        }

        public string AuthorizationString
        {
            get
            {
                return this.authString;
            }
        }

        public string CreationDate
        {
            get
            {
                return this.readableDate;
            }
        }

        public string ExpirationDate
        {
            get
            {
                return this.expirationDate;
            }
        }

        public string HardwareId
        {
            get
            {
                return this.uuidHardware;
            }
        }

        public bool[] Parameters
        {
            get
            {
                return this.param;
            }
        }

        public int Number
        {
            get
            {
                return this.lizenzNr;
            }
        }

        public int PublicationVersion
        {
            get
            {
                return this.publicationVersion;
            }
        }

        public string StartDate
        {
            get
            {
                return this.startDate;
            } 
        }

        /// <summary>
        /// Returns the text taken from ILicense.LicenseString.
        /// </summary>
        public string Value
        {
            get
            {
                return this.lizenzString;
            }

        }

        /// <summary>
        /// Produces comma-separated Name: 'value' pairs in a fixed order, with one entry per
        /// parameter numbered from zero. For parameters true and false the middle reads ",
        /// Parameter: [0] 'True', Parameter: [1] 'False'".
        /// </summary>
        public override string ToString()
        {
            string backVal;
            int i = 0;
            StringBuilder sb = new StringBuilder(string.Format("AppId: '{0}'", this.AppId));
            sb.Append(", AuthorizationString: '" + this.AuthorizationString + "'");
            sb.Append(", CreationDate: '" + this.CreationDate + "'");
            sb.Append(", ExpirationDate: '" + this.ExpirationDate + "'");
            sb.Append(", HardwareId: '" + this.HardwareId + "'");
            // Each bool formats as 'True' or 'False', and an empty parameter array adds no
            // entries.
            foreach (bool param in this.Parameters)
            {
                sb.Append(string.Format(", Parameter: [{0}] '{1}'", i++, param));
            }

            sb.Append(string.Format(", Number: '{0}'", this.Number));
            sb.Append(string.Format(", PublicationVersion: '{0}'", this.PublicationVersion));
            sb.Append(", StartDate: '" + this.StartDate + "'");
            sb.Append(", StartKey-Value: '" + this.Value + "'");
            backVal = sb.ToString();
            return backVal;
        }
    }

}
