using System;

namespace BRIVARIA
{
    /**
     * Bean holding the decoded content of a license string.
     */
    public class SimpleLicenseBean : ILicense
    {
        private readonly string licenseString;
        private readonly int applicationId;
        private readonly string authorizationString;
        private readonly DateTime creationDate;
        private readonly DateTime startDate;
        private readonly DateTime expirationDate;
        private readonly string hardwareId;
        private readonly int licenseNumber;
        private readonly bool[] licenseParameter;
        private readonly int numberOfUsers;
        private readonly int publicationVersion;

        public SimpleLicenseBean(string licenseString, int applicationId, string authorizationString, DateTime creationDate, DateTime startDate,
            DateTime expirationDate, string hardwareId, int licenseNumber, bool[] licenseParameter, int numberOfUsers, int publicationVersion)
        {
            this.licenseString = licenseString;
            this.applicationId = applicationId;
            this.authorizationString = authorizationString;
            this.creationDate = creationDate;
            this.startDate = startDate;
            this.expirationDate = expirationDate;
            this.hardwareId = hardwareId;
            this.licenseNumber = licenseNumber;
            this.licenseParameter = licenseParameter;
            this.numberOfUsers = numberOfUsers;
            this.publicationVersion = publicationVersion;
        }

        public int getApplicationId() { return applicationId; }

        public string getAuthorizationString() { return authorizationString; }

        public DateTime getCreationDate() { return creationDate; }

        public DateTime getExpirationDate() { return expirationDate; }

        public string getHardwareId() { return hardwareId; }

        public int getLicenseNumber() { return licenseNumber; }

        public bool[] getLicenseParameter() { return licenseParameter; }

        public string getLicenseString() { return licenseString; }

        public int getNumberOfUsers() { return numberOfUsers; }

        public int getPublicationVersion() { return publicationVersion; }

        public DateTime getStartDate() { return startDate; }
    }
}
