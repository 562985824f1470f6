/*
 * Event data for an external-service report: a result per service in a dictionary the constructor
 * creates empty, and a list of counter series that stays null until set.
 */
using System;
using System.Collections.Generic;
using Quanelin;
using static Quanelin.VcaCounters;

namespace VELMERIX.Application.Services.Resources
{
	public class ExternalServiceReportResultEventArgs : EventArgs
	{
		public ExternalServiceReportResultEventArgs()
		{
			ServiceResults = new Dictionary<ExternalService, ExternalServiceResult>();
		}

		public Dictionary<ExternalService, ExternalServiceResult> ServiceResults { get; set; }
		public List<Counter> SeriesCollection { get; set; }
	}
}
