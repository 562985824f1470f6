/*
 * Records the outcome of one external-service call: a central-server error code, the service's own
 * error code and text, and an optional exception. It counts as succeeded only when the server code
 * succeeds, the service code is 0 and no exception is set. ToString formats a failure for display.
 */
using System;
using VELMERIX.Application.Properties;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	public class ExternalServiceResult
	{
		public ExternalServiceResult(ExternalService service, int errorCode, int serviceErrorCode = 0, string serviceErrorText = null)
		{
			Service = service;
			ErrorCode = errorCode;
			ServiceErrorCode = serviceErrorCode;
			ServiceErrorText = serviceErrorText;
		}

		public ExternalService Service { get; set; }

		public int ErrorCode { get; set; }
		public int ServiceErrorCode { get; set; }
		public string ServiceErrorText { get; set; }
		public Exception Exception { get; set; }

		public bool IsSucceeded => CentralServer.CSException.Succeeded(ErrorCode) && ServiceErrorCode == 0 && Exception == null;

		public bool IsFailed => !IsSucceeded;

		public override string ToString()
		{
			// Meant only for failures. The exception message is preferred over the server code,
			// and a nonzero service code is appended. For example, code 5 with text "busy" adds "
			// (busy (5))".
			Trace.Assert(IsFailed);

			var message = Exception != null
				? Exception.Message
				: CentralServer.CSException.GetErrorMessage(ErrorCode);

			var result = string.Format(Properties.Resources.STR_ExternalServiceInvestigationViewModel_ServiceErrorFormat, Service, message);
			if (ServiceErrorCode != 0)
				result += string.IsNullOrWhiteSpace(ServiceErrorText) ? $" ({ServiceErrorCode})" : $" ({ServiceErrorText} ({ServiceErrorCode}))";

			return result;
		}
	}
}
