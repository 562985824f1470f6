namespace DisposeHelper
{
	/// <summary>
	/// Holds the server's administration session (the stand-in's domain, as its interface pointer)
	/// and releases it once, from InternalDispose.
	/// </summary>
	internal class AdminSessionHandle : IInternalDispose
	{
		private readonly object m_Lock = new object();

		private unsafe IDomain* m_pSession;

		internal unsafe AdminSessionHandle(IDomain* session)
		{
			m_pSession = session;
		}

		/// <summary>The server's session; throws once the handle is disposed.</summary>
		internal unsafe VMSServer.IDomain Session
		{
			get
			{
				lock (m_Lock)
				{
					if (m_pSession == null)
					{
						CentralServer.CSException.Throw((int)CentralServer.ServerErrorCode.E_CONNECTION_STOPPED);
					}
					return NativeModule.FromServerPointer<VMSServer.IDomain>(m_pSession);
				}
			}
		}

		public virtual unsafe void InternalDispose()
		{
			IDomain* session;
			lock (m_Lock)
			{
				session = m_pSession;
				m_pSession = null;
			}
			if (session != null)
			{
				System.Runtime.InteropServices.Marshal.Release((System.IntPtr)session);
			}
		}
	}
}
