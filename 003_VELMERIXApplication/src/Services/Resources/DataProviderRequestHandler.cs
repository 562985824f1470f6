/*
 * Runs one request against a data provider and turns its callbacks into dispatcher-side state and
 * events. The constructor stamps the provider's identifier on the request and opens a session with
 * this object as handler. Send may then be called once, and Cancel or Dispose stops the request.
 * Response, error, progress and completion callbacks are all queued onto the dispatcher, where
 * each converted response raises ResponseReceived unless the request was cancelled. Subclasses
 * supply PrepareResponse to convert a raw response and count its items, and completion sets a
 * nothing-found message when neither items nor any other result arrived.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Quanelin.DataProviders;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Ralsavel.Diagnostics;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Services.Resources
{
	public abstract class DataProviderRequestHandler<TRequestResponse, TResponse> : NotifyPropertyChanged, IResponseEventHandler, IDisposable
		where TRequestResponse : Response
	{
		private readonly Request _request;
		private readonly IRequestSession _requestSession;
		private bool _sent;
		private bool _cancelled;
		private bool _isRunning;
		private double _progress;
		private object _requestResult;
		/// <summary>
		/// Running total of items from delivered responses, changed only on the dispatcher;
		/// OnCompleted reads it to choose the nothing-found message.
		/// </summary>
		private int _itemsCount;

		/// <summary>
		/// Converts one raw response and reports its item count. It runs on the callback thread,
		/// and any exception it throws is shown as an invalid-response error.
		/// </summary>
		protected abstract TResponse PrepareResponse(int recordingServerIdentifier, TRequestResponse requestResponse, out int itemsCount);

		protected DataProviderRequestHandler(DataProvider provider, Request request)
		{
			DataProvider = provider;

			_request = request;
			// The request is stamped with this provider's identifier before the session is created
			// from it.
			_request.ProviderId = DataProvider.Identifier;
			// Passing this makes the handler the target of the session's response, error, progress
			// and completion callbacks.
			_requestSession = Server.Domain.CreateDataProviderRequestSession(_request, this);

			CancelCommand = new RelayCommand(OnCancel, CanCancel);
		}

		public event EventHandler<DataProviderResponseEventArgs<TResponse>> ResponseReceived;

		public DataProvider DataProvider { get; }

		public Server Server => DataProvider.Server;

		public bool IsRunning
		{
			get => _isRunning;
			set
			{
				// Re-queries command states whenever the running flag changes, so CancelCommand is
				// enabled and disabled with it.
				if (SetProperty(ref _isRunning, value))
					CommandManager.InvalidateRequerySuggested();
			}
		}

		public double Progress
		{
			get => _progress;
			set
			{
				SetProperty(ref _progress, value);
			}
		}

		public ICommand CancelCommand { get; }

		public object RequestResult
		{
			get => _requestResult;
			set
			{
				SetProperty(ref _requestResult, value);
			}
		}

		public void Send()
		{
			// A handler sends its request only once; a second Send throws.
			if (_sent)
				throw new InvalidOperationException();

			Trace.Write(
				$"Provider \"{_request.ProviderId}\", "
				+ $"Resources {_request.Resources.ElementsToString(", ")}, "
				+ $"ServerId {_request.ServerId}");

			_requestSession.SendRequest();
			// Set only after SendRequest returns, so if sending throws, Cancel stays a no-op.
			_sent = true;

			IsRunning = true;
		}

		public void Cancel()
		{
			// Does nothing before Send or after an earlier Cancel, so Dispose can always call it.
			if (_cancelled || !_sent)
				return;

			_requestSession.CancelRequest();
			_cancelled = true;

			IsRunning = false;
			// Clears any result message set so far.
			RequestResult = null;
		}

		public void OnProgressChanged(double progress)
		{
			// Queues the update so Progress and its change notification are set on the dispatcher
			// thread, not the callback thread.
			CurrentDomain.Dispatcher.BeginInvoke(new Action(() => Progress = progress));
		}

		public void OnResponseReceived(ResponseEventArgs args)
		{
			var e = new DataProviderResponseEventArgs<TResponse>();
			int itemsCount;

			// PrepareResponse runs here on the callback thread; only its result goes to the
			// dispatcher.
			try
			{
				e.Response = PrepareResponse(
					args.ServerId,
					(TRequestResponse)args.Response,
					out itemsCount);
			}
			catch (Exception exception)
			{
				CurrentDomain.Dispatcher.BeginInvoke(new Action(() => OnError(
					String.Format(
						Properties.Resources.STR_DataProviderRequestHandler_InvalidResponseError, exception.Message))));
				// A response that fails to convert is dropped and adds nothing to the item count.
				return;
			}

			CurrentDomain.Dispatcher.BeginInvoke(new Action(
				() =>
				{
					// Checked on the dispatcher because responses queued before Cancel may run
					// after it; those are discarded.
					if (_cancelled)
						return;

					_itemsCount += itemsCount;
					OnResponseReceived(e);
				}));
		}

		public void OnErrorReceived(ErrorEventArgs args)
		{
			Trace.Write(
				"Errors " +
				args.Errors.Select(x => $"{CentralServer.CSException.GetErrorMessage(x.ErrorCode)} ({x.ErrorDescription})").ElementsToString(", "));

			CurrentDomain.Dispatcher.BeginInvoke(new Action(
				() =>
				{
					// Each error sends its own notification, and RequestResult ends as the generic
					// error text.
					foreach (var error in args.Errors)
						OnError(error);
				}));
		}

		public void OnCompleted(CompletedEventArgs args)
		{
			// The completion error is traced every time, even when its code means success.
			Trace.Write("Error " +
				CentralServer.CSException.GetErrorMessage(args.Error.ErrorCode) +
				$" ({args.Error.ErrorDescription})");

			CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
			{
				// Only a failing completion code is reported; a successful one just ends the run.
				if (CentralServer.CSException.Failed(args.Error.ErrorCode))
					OnError(args.Error);

				IsRunning = false;

				// Example: a run whose responses held 0 items and raised no error ends with the
				// nothing-found message. Any error text or any counted item leaves RequestResult
				// unchanged.
				if (RequestResult == null && _itemsCount == 0)
					RequestResult = Properties.Resources.STR_SearchResult_NothingFoundMessage;
			}));
		}

		public void Dispose()
		{
			Cancel();
		}

		protected virtual void OnResponseReceived(DataProviderResponseEventArgs<TResponse> e) => ResponseReceived?.Invoke(this, e);

		/// <summary>
		/// Cancel is offered only while the request is running.
		/// </summary>
		private bool CanCancel(object obj) => IsRunning;

		private void OnCancel(object obj) => Cancel();

		/// <summary>
		/// For an Error, uses the message for its code, followed by ". " and its description when
		/// that is non-empty. For an Exception, uses its Message, and otherwise ToString.
		/// </summary>
		private string FormatError(object e)
		{
			if (e is Error error)
			{
				string message = CentralServer.CSException.GetErrorMessage(error.ErrorCode);

				if (!String.IsNullOrEmpty(error.ErrorDescription))
					message += ". " + error.ErrorDescription;

				return message;
			}

			if (e is Exception exception)
				return exception.Message;

			return e.ToString();
		}

		/// <summary>
		/// Sets the generic error text as the result and notifies the domain, prefixed with the
		/// provider title. All callers invoke it on the dispatcher.
		/// </summary>
		private void OnError(object error)
		{
			RequestResult = Properties.Resources.STR_DataProviderRequestHandler_Error;
			CurrentDomain.Domain.Notify(SeverityLevel.Error, DataProvider.Title + ": " + FormatError(error));
		}
	}
}
