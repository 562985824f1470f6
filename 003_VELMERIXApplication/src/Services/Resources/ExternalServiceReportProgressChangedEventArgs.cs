/*
 * Event data carrying a single progress value for an external-service report.
 */
using System;

namespace VELMERIX.Application.Services.Resources
{
	public class ExternalServiceReportProgressChangedEventArgs : EventArgs
	{
		public double Progress { get; set; }
	}
}
