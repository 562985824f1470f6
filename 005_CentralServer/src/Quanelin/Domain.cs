using System;
using System.Collections.Generic;
using System.Threading;
using VMS.Shared;

namespace VMS.Shared
{
	public partial class DomainHandle
	{
		/// <summary>
		/// The domain already held is released before pValue is stored; attaching null only
		/// releases.
		/// </summary>
		public unsafe void Attach(IDomain* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}

	public partial class DomainStatusHandlerHandle
	{
		public unsafe void Attach(Srv.CDomainStatusHandlerWrapper* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}
}

namespace Quanelin
{
	public partial class Domain
	{
		/// <summary>
		/// Hands the server's connection state changes on to the domain's status handlers.
		/// </summary>
		private sealed class ServerStatusHandler : VMSServer.IConnectionHandler
		{
			private readonly Domain _owner;

			private VMSServer.Domain _server;

			public ServerStatusHandler(Domain owner)
			{
				_owner = owner;
			}

			public VMSServer.Domain Server
			{
				set { _server = value; }
			}

			public void OnConnecting()
			{
			}

			public unsafe void OnConnected()
			{
				Quanelin.DomainResources.Server centralServer = new Quanelin.DomainResources.Server
				{
					ServerGuid = _server.GetCentralServerId()
				};
				DomainStatusConnectingEventArgs args = new DomainStatusConnectingEventArgs(centralServer, centralServer, null, 0, DomainStatusConnectingMode.Main);
				NativeModule.NotifyDomainStatusHandlers(_owner.m_pManagedHandlerWrapper.op_MemberSelection(), handler => handler.OnConnected(args));
				_owner.DispatchResources(_server);
				_owner.DispatchLicenseInfo(_server);
			}

			public void OnDisconnecting(int result)
			{
			}

			/// <summary>
			/// A refusal (a failure code) or the end of the connection; ConnectionStopped tells a
			/// client's own Disconnect.
			/// </summary>
			public unsafe void OnDisconnected(int result)
			{
				DomainStatusDisconnectingEventArgs args = new DomainStatusDisconnectingEventArgs(result, result == (int)CentralServer.ServerErrorCode.E_CONNECTION_STOPPED, DomainStatusConnectingMode.Main);
				NativeModule.NotifyDomainStatusHandlers(_owner.m_pManagedHandlerWrapper.op_MemberSelection(), handler => handler.OnDisconnected(args));
			}

			public void OnKeepAlive()
			{
			}

			public void OnVideoWallCommand(object[] command)
			{
				_owner.DispatchVideoWallCommands(command);
			}

			public void OnLayoutRemoved(int layoutId)
			{
				_owner.DispatchRemovedLayout(layoutId);
			}
		}

		public unsafe Domain()
		{
			_threadIdentifier = Thread.CurrentThread.ManagedThreadId;
			m_pDomain = new DomainHandle();
			m_pManagedHandlerWrapper = new DomainStatusHandlerHandle();
			m_pManagedHandlerWrapper.Attach(NativeModule.CreateDomainStatusHandlerWrapper());
		}

		/// <summary>
		/// Connects to the server that answers to connectArgs.Host. The outcome reaches the status
		/// handlers: OnConnected, or OnDisconnected with the code of the refusal.
		/// </summary>
		public unsafe void Connect(DomainConnectArgs connectArgs)
		{
			ReleaseDomain();
			ServerStatusHandler handler = new ServerStatusHandler(this);
			VMSServer.Domain server = new VMSServer.Domain(handler);
			handler.Server = server;
			m_pDomain.Attach((IDomain*)NativeModule.ToServerPointer<VMSServer.IDomain>(server));
			server.Connect(connectArgs.Host, connectArgs.User, connectArgs.Password, connectArgs.TwoFactorAuthToken);
			DispatchServerEvents(server);
		}

		/// <summary>
		/// One reader for each of streams that the server's archive holds of the track.
		/// </summary>
		public unsafe List<StreamReader> CreateStreamReaders(DomainResources.ArchiveTrack track, ArchiveOperationType operationType, DomainResources.ArchiveTrackStreams streams)
		{
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(m_pDomain.GetPtr());
			object[] archiveStreams = NativeModule.ReadServerReply(reply => server.GetArchiveStreams(track.ChannelGuid, (int)streams, reply));
			List<StreamReader> readers = new List<StreamReader>();
			foreach (int stream in archiveStreams)
			{
				readers.Add(new StreamReader(server.CreateRequestSession(VMSServer.RequestKind.Archive), StreamReader.GetStreamType((DomainResources.ArchiveTrackStreams)stream)));
			}
			return readers;
		}

		/// <summary>
		/// The VCA counters of the server's channels, that counter reports can be made of (each
		/// record: channel, counter id, name).
		/// </summary>
		public unsafe List<VcaCounters.Counter> GetVcaCounters()
		{
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(m_pDomain.GetPtr());
			List<VcaCounters.Counter> counters = new List<VcaCounters.Counter>();
			foreach (object[] counter in NativeModule.ReadServerReply(reply => server.GetResources(VMSServer.ResourceList.VcaCounters, reply)))
			{
				counters.Add(new VcaCounters.Counter { ChannelId = (int)counter[0], DeviceCounterId = (int)counter[1], Name = (string)counter[2] });
			}
			return counters;
		}

		/// <summary>
		/// A counter report session on the server; its results go to handler.
		/// </summary>
		public unsafe VcaReportSession CreateVcaReportSession(IManagedVcaReportHandler handler)
		{
			return new VcaReportSession(m_pDomain.GetPtr(), handler);
		}

		/// <summary>
		/// Ends the connection (the handlers hear it) and releases the server's domain.
		/// </summary>
		private unsafe void ReleaseDomain()
		{
			IDomain* p = m_pDomain.GetPtr();
			if (p != null)
			{
				NativeModule.FromServerPointer<VMSServer.IDomain>(p).Disconnect();
				m_pDomain.Attach(null);
			}
		}
	}
}
