using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VMS
{
	public partial class ServerConnection
	{
		/// <summary>
		/// The server's session behind the connection's event handler (the stand-in's domain).
		/// </summary>
		private unsafe VMSServer.IDomain Session
		{
			get
			{
				if (m_nativeEventHandler.GetPtr() == null)
				{
					CentralServer.CSException.Throw((int)CentralServer.ServerErrorCode.E_WAIT_CONNECTION);
				}
				return NativeModule.FromServerPointer<VMSServer.IDomain>(m_nativeEventHandler.GetPtr());
			}
		}

		/// <summary>
		/// The OAuth2 providers the server offers for state (all when null); the server stand-in
		/// offers none.
		/// </summary>
		public List<OAuth2ClientAuthData> GetOAuth2Clients(string state)
		{
			VMSServer.IDomain session = Session;
			object[] providers = NativeModule.ReadServerReply(reply => session.Request(VMSServer.RequestKind.Configuration, reply));
			if (providers.Length != 0)
			{
				throw new NotSupportedException("The server stand-in offers no OAuth2 providers.");
			}
			return new List<OAuth2ClientAuthData>();
		}

		/// <summary>
		/// Opens the administration session of the authorized connection; its events go to
		/// handler.
		/// </summary>
		public unsafe CentralServer.ServerErrorCode CreateAdminSession(CentralServer.IAdminSessionEventHandler handler, string authToken)
		{
			VMSServer.IDomain session = Session;
			if (session.GetState() != (int)ServerConnectionState.Authorized)
			{
				return CentralServer.ServerErrorCode.E_WAIT_CONNECTION;
			}
			lock (this)
			{
				m_managedAdminSession?.InternalDispose();
				Marshal.AddRef((IntPtr)m_nativeEventHandler.GetPtr());
				m_managedAdminSession = new CentralServer.AdminSession(new DisposeHelper.AdminSessionHandle((IDomain*)m_nativeEventHandler.GetPtr()), new Dictionary<CentralServer.AdminSession.ServerCapability, int>());
			}
			return CentralServer.ServerErrorCode.OK;
		}
	}
}
