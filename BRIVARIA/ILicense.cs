using System;

namespace BRIVARIA
{
    /**
     * The decoded content of a license string.
     */
    public interface ILicense
    {
        int getApplicationId();

        string getAuthorizationString();

        DateTime getCreationDate();

        DateTime getExpirationDate();

        string getHardwareId();

        int getLicenseNumber();

        bool[] getLicenseParameter();

        string getLicenseString();

        int getNumberOfUsers();

        int getPublicationVersion();

        DateTime getStartDate();
    }
}
