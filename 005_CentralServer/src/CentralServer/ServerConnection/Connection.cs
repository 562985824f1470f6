/*
 * Wraps a native connection object owned through ConnectionImplHandle. Host, credentials, the
 * reconnect flag and the connect, disconnect, abort and keep-alive commands become direct native
 * calls on the raw pointer. Native lifecycle notifications reach the connection through the nested
 * ConnectionImplEvents, which forwards each one to an overridable method on its owner. Disposal
 * runs DisposeCore first, then releases the server statistic handle and finally the native
 * connection.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;
using VMS.Shared;
using CentralServer.ServerConnection._Details;


namespace CentralServer.ServerConnection
{
	public partial class Connection : IDisposable
	{
		#region Nested Classes

		/// <summary>
		/// Adapter handed to the native side as IConnectionImplEvents. It holds only a
		/// back-reference, so each callback lands on the owning Connection's virtual methods, and
		/// subclasses react by overriding those.
		/// </summary>
		private class ConnectionImplEvents : IConnectionImplEvents
		{
			private Connection _owner;

			public ConnectionImplEvents(Connection owner)
			{
				_owner = owner;
			}

			public virtual void OnConnecting()
			{
				_owner.OnConnecting();
			}

			public virtual void OnConnected(Modules modules)
			{
				_owner.OnConnected(modules);
			}

			public virtual void OnDisconnecting(int result)
			{
				_owner.OnDisconnecting(result);
			}

			public virtual void OnDisconnected(int result)
			{
				_owner.OnDisconnected(result);
			}

			public virtual void OnKeepAlive(Modules modules)
			{
				_owner.OnKeepAlive(modules);
			}
		}

		#endregion

		#region Fields
		private ConnectionImplEvents _events;

		private readonly ConnectionImplHandle _impl;

		private readonly ServerStatisticHandle _nativeServerStatistic;
		#endregion

		#region Properties

		public unsafe string Host
		{
			get => NativeModule.ConnectionImplGetHost(_impl.op_MemberSelection());
			set => NativeModule.ConnectionImplSetHost(_impl.op_MemberSelection(), value);
		}

		public unsafe string User
		{
			get => NativeModule.ConnectionImplGetUser(_impl.op_MemberSelection());
			set => NativeModule.ConnectionImplSetUser(_impl.op_MemberSelection(), value);
		}

		public unsafe string Password
		{
			get => NativeModule.ConnectionImplGetPassword(_impl.op_MemberSelection());
			set => NativeModule.ConnectionImplSetPassword(_impl.op_MemberSelection(), value);
		}

		public unsafe bool AutoReconnect
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get => NativeModule.ConnectionImplGetAutoReconnect(_impl.op_MemberSelection());
			[param: MarshalAs(UnmanagedType.U1)]
			set => NativeModule.ConnectionImplSetAutoReconnect(_impl.op_MemberSelection(), value);
		}

		/// <summary>
		/// Write-only: the token is passed to the native object and cannot be read back through
		/// this class.
		/// </summary>
		public unsafe string AuthToken
		{
			set => NativeModule.ConnectionImplSetAuthToken(_impl.op_MemberSelection(), value);
		}

		#endregion

		public unsafe void Connect()
		{
			NativeModule.ConnectionImplConnect(_impl.op_MemberSelection());
		}

		public unsafe void Disconnect()
		{
			NativeModule.ConnectionImplDisconnect(_impl.op_MemberSelection());
		}

		public unsafe void Abort()
		{
			NativeModule.ConnectionImplAbort(_impl.op_MemberSelection());
		}

		public unsafe void ForceKeepAlive()
		{
			NativeModule.ConnectionImplForceKeepAlive(_impl.op_MemberSelection());
		}

		public unsafe ClientUpgradeData GetClientUpgradeData()
		{
			return NativeModule.ConnectionImplGetClientUpgradeData(_impl.op_MemberSelection());
		}

		public unsafe ServerVersionInfo GetServerVersionInfo()
		{
			return NativeModule.ConnectionImplGetServerVersionInfo(_impl.op_MemberSelection());
		}

		/// <summary>
		/// Empty hooks called through ConnectionImplEvents; override them to react to connection
		/// progress, disconnect result codes or keep-alive module data.
		/// </summary>
		protected virtual void OnConnecting()
		{
		}

		protected virtual void OnDisconnecting(int result)
		{
		}

		protected virtual void OnKeepAlive(Modules modules)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The nested finally blocks release the statistic handle and the native connection
				// even when DisposeCore or the statistic release throws, with the connection
				// always released last.
				try
				{
					DisposeCore();
				}
				finally
				{
					try
					{
						_nativeServerStatistic.Dispose();
					}
					finally
					{
						_impl.Dispose();
					}
				}
			}
		}

		public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
	}
}
