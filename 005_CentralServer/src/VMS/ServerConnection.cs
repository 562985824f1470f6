/*
 * Ties one central server connection to three native handles and to a managed client, admin
 * session and audit journal. ReleaseConnection flags the object disposed, frees the native
 * connection, drops the event handler and then runs InternalDispose, which detaches the native
 * client and disposes and nulls each managed wrapper. ValidateClient swaps in a new native client
 * pointer and tears the wrappers down when it differs from the one held.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS
{
    public partial class ServerConnection : IDisposable
	{
		/// <summary>
		/// Options for opening a connection; only AutoAuthorize starts true, and the rest start at
		/// their defaults.
		/// </summary>
		public class ConnectionArgs
		{
			private string _host;

			private int _port;

			private bool _userPasswordRemember;

			private bool _autoReconnect;

			private bool _autoAuthorize;

			private string _userName;

			private string _password;

			private CloudConnectionData _cloudConnectionData;

			public string Host
			{
				get
				{
					return _host;
				}
				set
				{
					_host = value;
				}
			}

			public int Port
			{
				get
				{
					return _port;
				}
				set
				{
					_port = value;
				}
			}

			public bool UserPasswordRemember
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return _userPasswordRemember;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					_userPasswordRemember = value;
				}
			}

			public bool AutoReconnect
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return _autoReconnect;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					_autoReconnect = value;
				}
			}

			public bool AutoAuthorize
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return _autoAuthorize;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					_autoAuthorize = value;
				}
			}

			public string UserName
			{
				get
				{
					return _userName;
				}
				set
				{
					_userName = value;
				}
			}

			public string Password
			{
				get
				{
					return _password;
				}
				set
				{
					_password = value;
				}
			}

			public CloudConnectionData CloudConnectionData
			{
				get
				{
					return _cloudConnectionData;
				}
				set
				{
					_cloudConnectionData = value;
				}
			}

			public ConnectionArgs()
			{
				_autoAuthorize = true;
			}
		}

		/// <summary>
		/// Set by ReleaseConnection so that a later Dispose(true) does not release again.
		/// </summary>
		private bool m_isDisposed;

		private readonly ServerConnectionHandle m_nativeConnection;

		private readonly ConnectionEventHandlerHandle m_nativeEventHandler;

		private readonly ServerClientHandle m_nativeClient;

		private CentralServer.CentralServerClient m_managedClient;

		private CentralServer.AdminSession m_managedAdminSession;

		private CentralServer.Audit.AuditJournal m_managedAuditJournal;

		public unsafe ServerConnectionState GetConnectionState()
		{
			// Reads the state through the event handler pointer, which is null after
			// ReleaseConnection.
			return Module1.GetNativeConnectionState(m_nativeEventHandler.op_MemberSelection());
		}

		public List<OAuth2ClientAuthData> GetOAuth2Clients()
		{
			// The cast makes the call pick the string overload.
			return GetOAuth2Clients((string)null);
		}

		public CentralServer.ServerErrorCode CreateAdminSession(string authToken)
		{
			return CreateAdminSession((CentralServer.IAdminSessionEventHandler)null, authToken);
        }

		public CentralServer.Audit.AuditJournal AuditJournal
		{
			get
			{
				lock (this)
				{
					// Null once InternalDispose has run.
					return m_managedAuditJournal;
				}
			}
		}

		public CentralServer.AdminSession AdminSession
		{
			get
			{
				lock (this)
				{
					return m_managedAdminSession;
				}
			}
		}

		private unsafe void ReleaseConnection()
		{
			// The flag is set first, so it stays set even if a later step throws.
			m_isDisposed = true;
			m_nativeConnection.Release();
			m_nativeEventHandler.Attach(null);
			InternalDispose();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool ValidateClient(NativeLists.NativeClientHandle* pClient)
		{
			// A differing pointer disposes the managed client, admin session and audit journal
			// before the swap; the same pointer keeps them.
			if (*(DVRServerCentral.ICSServerClient**)pClient != m_nativeClient.GetPtr())
			{
				InternalDispose();
			}
			DVRServerCentral.ICSServerClient* client = *(DVRServerCentral.ICSServerClient**)pClient;
			// A null client returns false, and by then the handle is already empty whenever it
			// held a pointer.
			if (client == null)
			{
				return false;
			}
			m_nativeClient.Attach(client);
			return true;
        }

		private unsafe void InternalDispose()
		{
			m_nativeClient.Attach(null);
			CentralServer.CentralServerClient managedClient = m_managedClient;
			// Each wrapper is read into a local, disposed if present and its field cleared, so a
			// second call finds nulls and does nothing more.
			if (managedClient != null)
			{
				managedClient.InternalDispose();
			}
			m_managedClient = null;
			CentralServer.AdminSession managedAdminSession = m_managedAdminSession;
			if (managedAdminSession != null)
			{
				managedAdminSession.InternalDispose();
			}
			m_managedAdminSession = null;
			CentralServer.Audit.AuditJournal managedAuditJournal = m_managedAuditJournal;
			if (managedAuditJournal != null)
			{
				managedAuditJournal.InternalDispose();
			}
			m_managedAuditJournal = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Releases the connection unless that was already done, then disposes the client,
			// event handler and connection handles in that order, each inside a finally so one
			// throwing does not skip the rest.
			if (A_0)
			{
				try
				{
					if (!m_isDisposed)
					{
						ReleaseConnection();
					}
				}
				finally
				{
					try
					{
						((IDisposable)m_nativeClient).Dispose();
					}
					finally
					{
						try
						{
							((IDisposable)m_nativeEventHandler).Dispose();
						}
						finally
						{
							((IDisposable)m_nativeConnection).Dispose();
						}
					}
				}
			}
			else
			{
				// Releases the connection with no m_isDisposed check and does not dispose the
				// handle objects.
				ReleaseConnection();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
