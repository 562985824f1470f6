using System;
using VMS.Shared;

namespace VMS.Shared
{
	public partial class HeatmapProviderHandle
	{
		public unsafe void Attach(IHeatmapProvider* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}
}

namespace Quanelin
{
	public partial class HeatmapProvider
	{
		private readonly IHeatmapProviderResponseHandler _handler;

		/// <summary>
		/// A motion heatmap request of the track on the domain's server; the answer goes to handler.
		/// </summary>
		internal unsafe HeatmapProvider(IDomain* domain, DomainResources.ArchiveTrack track, IHeatmapProviderResponseHandler handler)
		{
			_handler = handler;
			m_pHeatmapProvider = new HeatmapProviderHandle();
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(domain);
			m_pHeatmapProvider.Attach((IHeatmapProvider*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(server.CreateRequestSession(VMSServer.RequestKind.Heatmap)));
		}

		/// <summary>
		/// Sends the request; the handler gets the server's heatmap, or its code and no heatmap when
		/// it failed the request.
		/// </summary>
		public unsafe void Send(HeatmapProviderRequest request)
		{
			VMSServer.IRequestSession session = NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pHeatmapProvider.GetPtr());
			try
			{
				if (NativeModule.ReadServerReply(session.Send).Length != 0)
				{
					throw new NotSupportedException("The server stand-in holds no recordings.");
				}
			}
			catch (CentralServer.CSException e)
			{
				_handler.OnResponseReceived(e.ErrorCode, null);
				return;
			}
			_handler.OnResponseReceived(0, new Heatmap { Data = new uint[0] });
		}

		/// <summary>
		/// Releases the server's heatmap provider; the handle then holds nothing.
		/// </summary>
		private void ReleaseProvider()
		{
			m_pHeatmapProvider.Release();
		}
	}
}
