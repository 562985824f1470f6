/*
 * Event data that passes a LicenseInfo object to handlers; the constructor stores it as given and
 * the setter can replace it.
 */
using CentralServer;

namespace Quanelin
{
    public class LicenseInfoEventArgs
    {
        public LicenseInfoEventArgs(LicenseInfo data)
        {
            m_oLicenseInfo = data;
        }

        public LicenseInfo LicenseInfo
        {
            get { return m_oLicenseInfo; }
            set { m_oLicenseInfo = value; }
        }

        private LicenseInfo m_oLicenseInfo;
    }
}
