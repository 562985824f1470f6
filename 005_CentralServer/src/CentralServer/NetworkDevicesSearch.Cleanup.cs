/*
 * Gives up the search object held in m_pNetworkDevicesSearch by calling its Release method.
 */
namespace CentralServer
{
	public partial class NetworkDevicesSearch
	{
		private void Cleanup()
		{
			m_pNetworkDevicesSearch.Release();
		}
	}
}
