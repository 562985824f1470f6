namespace Quanelin
{
	public partial class Channel
	{
		/// <summary>
		/// Releases the server's channel; the handler wrappers go after it, in Dispose.
		/// </summary>
		private void Destroy()
		{
			m_pChannel.Release();
		}
	}
}
