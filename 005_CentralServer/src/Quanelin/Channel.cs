/*
 * Wraps a native channel interface and three native handler wrappers, letting managed callers
 * subscribe to connection status, capability and notification events and read capabilities,
 * presets and tours through the capabilities wrapper. Each subscribe or unsubscribe call adds 12
 * bytes to the matching wrapper's raw pointer, casts the result to a handler list and hands it to
 * Module1 with the managed handler. Dispose() runs Destroy and then releases every wrapper and the
 * channel handle, each step reached through a finally block.
 */
using System;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace Quanelin
{
	public partial class Channel : IDisposable
	{
		private readonly ChannelHandle m_pChannel;

		private readonly ConnectionStatusHandlerHandle m_pConnectionStatusHandlerWrapper;

		private readonly ChannelCapabilitiesHandlerWrapper m_pCapabilitiesChangedHandlerWrapper;

		private readonly ChannelNotificationsHandlerWrapper m_pChannelNotificationsHandlerWrapper;

		/// <summary>
		/// Returns the raw pointer held by the channel handle without adding a reference; the
		/// handle releases it on Dispose, so callers must not keep it past that.
		/// </summary>
		internal unsafe Srv.IChannel* GetNative() => this.m_pChannel.GetPtr();

		public unsafe void AddConnectionHandler(IManagedConnectionStatusHandler p) => Module1.AddConnectionStatusHandler((Srv.ConnectionStatusHandlerList*)((byte*)this.m_pConnectionStatusHandlerWrapper.op_MemberSelection() + 12), p);

		public unsafe void RemoveConnectionHandler(IManagedConnectionStatusHandler p)
		{
			// When the wrapper holds no native pointer the call does nothing, so removing a
			// handler after the wrapper has been released is harmless.
			if (this.m_pConnectionStatusHandlerWrapper.op_Explicit())
			{
				Module1.RemoveConnectionStatusHandler((Srv.ConnectionStatusHandlerList*)((byte*)this.m_pConnectionStatusHandlerWrapper.op_MemberSelection() + 12), p);
			}
		}

		public unsafe void AddCapabilitiesChangedHandler(IChannelCapabilitiesChangedHandler p) => Module1.AddChannelCapabilitiesHandler((Srv.ChannelCapabilitiesHandlerList*)((byte*)this.m_pCapabilitiesChangedHandlerWrapper.op_MemberSelection() + 12), p);

		public unsafe void RemoveCapabilitiesChangedHandler(IChannelCapabilitiesChangedHandler p)
		{
			if (this.m_pCapabilitiesChangedHandlerWrapper.op_Explicit())
			{
				Module1.RemoveChannelCapabilitiesHandler((Srv.ChannelCapabilitiesHandlerList*)((byte*)this.m_pCapabilitiesChangedHandlerWrapper.op_MemberSelection() + 12), p);
			}
		}

		public unsafe void AddNotificationsHandler(IChannelNotificationsHandler p) => Module1.AddChannelNotificationsHandler((Srv.ChannelNotificationsHandlerList*)((byte*)this.m_pChannelNotificationsHandlerWrapper.op_MemberSelection() + 12), p);

		public unsafe void RemoveNotificationsHandler(IChannelNotificationsHandler p)
		{
			if (this.m_pChannelNotificationsHandlerWrapper.op_Explicit())
			{
				Module1.RemoveChannelNotificationsHandler((Srv.ChannelNotificationsHandlerList*)((byte*)this.m_pChannelNotificationsHandlerWrapper.op_MemberSelection() + 12), p);
			}
		}

		/// <summary>
		/// Module1 receives the capabilities wrapper pointer itself, with no offset, rather than
		/// the channel handle.
		/// </summary>
		public unsafe ChannelCapabilities GetCapabilities() => Module1.GetReportedCapabilities(this.m_pCapabilitiesChangedHandlerWrapper.op_MemberSelection());

		public unsafe Preset[] GetPresets() => Module1.GetReportedPresets(this.m_pCapabilitiesChangedHandlerWrapper.op_MemberSelection());

		public unsafe Tour[] GetTours() => Module1.GetReportedTours(this.m_pCapabilitiesChangedHandlerWrapper.op_MemberSelection());

		/// <summary>
		/// With disposing false nothing is released here, so native references are then freed only
		/// by the handle and wrapper finalizers.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.Destroy();
				}
				finally
				{
					// The nested finally blocks make each later release run even if Destroy or an
					// earlier Dispose throws; the order is notifications, capabilities, connection
					// status, then the channel itself.
					try
					{
						((IDisposable)this.m_pChannelNotificationsHandlerWrapper).Dispose();
					}
					finally
					{
						try
						{
							((IDisposable)this.m_pCapabilitiesChangedHandlerWrapper).Dispose();
						}
						finally
						{
							try
							{
								((IDisposable)this.m_pConnectionStatusHandlerWrapper).Dispose();
							}
							finally
							{
								((IDisposable)this.m_pChannel).Dispose();
							}
						}
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize((object)this);
		}
	}
}
