/*
 * Ties the client's lifetime to the ManagerOwner passed in at construction. Explicit Dispose, or a
 * direct InternalDispose call, releases that owner at most once. The file also adds a shortcut
 * overload for requesting a two-factor code.
 */
using System;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace CentralServer
{
	public partial class CentralServerClient : IDisposable
	{
        private bool m_bDisposed = false;

		DisposeHelper.ManagerOwner _centralServerClient;

        private string _host;
		internal CentralServerClient(DisposeHelper.ManagerOwner client, string host)
        {
            _centralServerClient = client;
            _host = host;
        }

		public Quanelin.TwoFactorAuthentication.SendCodeResponse RequestToSendTwoFactorAuthenticationCode(Quanelin.TwoFactorAuthentication.NotificationMethod Method)
		{
			// Forwards to the two-argument overload with false as its second argument.
			return RequestToSendTwoFactorAuthenticationCode(Method, false);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit path releases the owner; Dispose(false) does nothing here.
			if (disposing)
				InternalDispose();
		}
        
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

		internal void InternalDispose()
		{
			if (!m_bDisposed)
			{
				// The m_bDisposed guard above makes repeated calls, whether from Dispose or from
				// Modules, reach the owner only once.
				_centralServerClient?.InternalDispose();

                m_bDisposed = true;
			}
		}
    }
}
