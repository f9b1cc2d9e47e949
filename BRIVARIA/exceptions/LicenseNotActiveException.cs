using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An Exception signals that the license is not active yet. It carries the start date.
    /// 
    /// </summary>
    public class LicenseNotActiveException : InvalidLicenseException
    {
        public DateTime StartDate { get; }

        public LicenseNotActiveException(DateTime startDate, String msg)
            : base(msg)
        {
            StartDate = startDate;
        }
    }

}
