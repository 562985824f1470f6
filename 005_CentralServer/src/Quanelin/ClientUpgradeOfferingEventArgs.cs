/*
 * Event data that hands a ClientUpgradeData object to handlers; the constructor stores it and the
 * setter can swap it later.
 */
using CentralServer;

namespace Quanelin
{
    public class ClientUpgradeOfferingEventArgs
    {
        public ClientUpgradeOfferingEventArgs(ClientUpgradeData upgradeData)
        {
            m_oUpgradeData = upgradeData;
        }

        public ClientUpgradeData UpgradeData
        {
            get { return m_oUpgradeData; }
            set { m_oUpgradeData = value; }
        }

        private ClientUpgradeData m_oUpgradeData;
    }
}
