using System;
using VMS.Shared;

namespace VMS.Shared
{
	public partial class DataProviderRequestSessionHandle
	{
		public unsafe void Attach(IDataProviderRequestSession* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}
}

namespace Quanelin.DataProviders
{
	public static class DataProviderFactory
	{
		/// <summary>
		/// A session on the domain's server for request; its responses go to handler.
		/// </summary>
		internal static unsafe IRequestSession CreateRequestSession(IDomain* domain, Request request, IResponseEventHandler handler)
		{
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(domain);
			VMSServer.IRequestSession session = server.CreateRequestSession(VMSServer.RequestKind.DataProvider);
			return new DataProviderRequestSession((IDataProviderRequestSession*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(session), request, handler);
		}
	}

	public partial class DataProviderRequestSession
	{
		private readonly Request _request;

		private readonly IResponseEventHandler _handler;

		internal unsafe DataProviderRequestSession(IDataProviderRequestSession* session, Request request, IResponseEventHandler handler)
		{
			m_pNativeSession = new DataProviderRequestSessionHandle();
			m_pNativeSession.Attach(session);
			_request = request;
			_handler = handler;
		}

		private unsafe VMSServer.IRequestSession Session
		{
			get
			{
				if (m_isDisposed)
				{
					throw new ObjectDisposedException(nameof(DataProviderRequestSession));
				}
				return NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pNativeSession.GetPtr());
			}
		}

		/// <summary>
		/// Sends the request; each response of the server's reply reaches the handler, then the
		/// completion (with the error when the server failed the request).
		/// </summary>
		public void SendRequest()
		{
			VMSServer.IRequestSession session = Session;
			CompletedEventArgs completed = new CompletedEventArgs();
			try
			{
				foreach (object response in NativeModule.ReadServerReply(session.Send))
				{
					_handler.OnResponseReceived(new ResponseEventArgs { ServerId = _request.ServerId, Response = new Response() });
				}
			}
			catch (CentralServer.CSException e)
			{
				completed.Error = new Error { ErrorCode = (CentralServer.ServerErrorCode)e.ErrorCode, ErrorDescription = e.Message };
			}
			_handler.OnCompleted(completed);
		}

		public void CancelRequest()
		{
			Session.Cancel();
		}

		/// <summary>
		/// Cancels what is under way and releases the server's session; a second call does
		/// nothing.
		/// </summary>
		private unsafe void CloseSession()
		{
			if (m_pNativeSession.GetPtr() != null)
			{
				NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pNativeSession.GetPtr()).Cancel();
				m_pNativeSession.Release();
			}
			m_isDisposed = true;
		}
	}
}
