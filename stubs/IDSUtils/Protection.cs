// Stand-in for the vendor's licence server client (IDSUtils.License). The licence server cannot be
// reached from here, so this stand-in always refuses: no product is ever licensed and no licence
// information is ever given.
using System;
using System.Collections.Generic;

namespace IDSUtils.License
{
    public class Protection
    {
        public class LicenseInformation
        {
            public class SubLicenseInformation
            {
                public string subLicenseExpirationDate;
            }

            public string expirationDate;
            public List<SubLicenseInformation> subLicenseInformationList = new List<SubLicenseInformation>();
        }

        /// <summary>Asks the licence server whether the product is licensed; always refused.</summary>
        public bool checkLicense(string productIdentifier)
        {
            return false;
        }

        public LicenseInformation getLicenseInformation(string licenseData, string password)
        {
            throw new UnauthorizedAccessException("The licence server refused the request.");
        }
    }
}
