namespace Quanelin
{
	public partial class MapLoader
	{
		/// <summary>Releases the server's map; the handler wrapper goes after it, in Dispose.</summary>
		private void Destroy()
		{
			m_pMap.Release();
		}
	}
}
