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
		/// Sends the report request: each counter's items (its readings from From through the day To on the
		/// WeekDays within FromTime to ToTime, in the form FillTimeGroupingData gives them, grouped
		/// by Interval, with the counter's cookie) reach the handler, then the completion (with the
		/// server's code when it failed the request).
		/// </summary>
		public unsafe void Send(VcaReportRequest request)
		{
			VMSServer.IRequestSession session = NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pReportSession.GetPtr());
			int errorCode = 0;
			double* times = stackalloc double[2];
			Module1.ConvertTimeSpansToDays(request.FromTime, request.ToTime, times, times + 1);
			try
			{
				VcaReportResult result = new VcaReportResult();
				foreach (VcaReportRequest.Counter counter in request.Counters)
				{
					foreach (object[] item in NativeModule.ReadServerReply(reply => session.SendCounterReport(counter.ChannelId, counter.DeviceCounterId, request.From.ToOADate(), request.To.ToOADate(), (int)request.Interval, (int)request.FirstDayOfWeek, Module1.GetWeekDaysMask(request.WeekDays), times[0], times[1], reply)))
					{
						result.Items.Add(new VcaReportResult.Item
						{
							Cookie = counter.Cookie,
							IntervalTime = DateTime.FromOADate((double)item[0]),
							Interval = (int)item[1],
							MaxValue = (int)item[2],
							MinValue = (int)item[3],
							StartValue = (int)item[4],
							EndValue = (int)item[5],
							AverageValue = (double)item[6]
						});
					}
				}
				_handler.OnReportResult(result);
			}
			catch (CentralServer.CSException e)
			{
				errorCode = e.ErrorCode;
			}
			_handler.OnReportCompleted(errorCode);
		}
	}
}
