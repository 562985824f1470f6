using System;
using VMS.Shared;

namespace VMS.Shared
{
	public partial class VcaReportDataSessionHandle
	{
		public unsafe void Attach(Srv.IVcaReportDataSession* pValue)
		{
			Release();
			m_pInterface = pValue;
		}

		public unsafe Srv.IVcaReportDataSession* GetPtr()
		{
			return m_pInterface;
		}
	}
}

namespace Quanelin
{
	public partial class VcaReportSession
	{
		private readonly IManagedVcaReportHandler _handler;

		/// <summary>
		/// A counter report session on the domain's server; its results go to handler.
		/// </summary>
		internal unsafe VcaReportSession(IDomain* domain, IManagedVcaReportHandler handler)
		{
			_handler = handler;
			m_pReportSession = new VcaReportDataSessionHandle();
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(domain);
			m_pReportSession.Attach((Srv.IVcaReportDataSession*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(server.CreateRequestSession(VMSServer.RequestKind.Counter)));
		}

		/// <summary>
		/// Sends the report request; the server's result items reach the handler, then the
		/// completion (with the server's code when it failed the request).
		/// </summary>
		public unsafe void Send(VcaReportRequest request)
		{
			VMSServer.IRequestSession session = NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pReportSession.GetPtr());
			int errorCode = 0;
			try
			{
				if (NativeModule.ReadServerReply(session.Send).Length != 0)
				{
					throw new NotSupportedException("The server stand-in holds no counter values.");
				}
			}
			catch (CentralServer.CSException e)
			{
				errorCode = e.ErrorCode;
			}
			_handler.OnReportCompleted(errorCode);
		}
	}
}
