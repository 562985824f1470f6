namespace CentralServer
{
	public partial class NetworkServerSearch
	{
		/// <summary>Stops the server's search by releasing it; the handle is disposed after.</summary>
		private void Cleanup()
		{
			m_pNetworkServerSearch.Release();
		}
	}

	public partial class DataSourceDataReceiver
	{
		/// <summary>Stops the data the server sends by releasing the receiver.</summary>
		private void Cleanup()
		{
			m_pDataSourceDataReceiver.Release();
		}
	}
}
