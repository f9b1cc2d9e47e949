using System;

namespace BRIVARIA.exceptions
{

    /// <summary>
    /// 
    /// An Exception signals that the license has expired. It carries the expiration date.
    /// 
    /// </summary>
    public class LicenseExpiredException : InvalidLicenseException
    {
        public DateTime ExpirationDate { get; }

        public LicenseExpiredException(DateTime expirationDate, String msg)
            : base(msg)
        {
            ExpirationDate = expirationDate;
        }
    }

}
