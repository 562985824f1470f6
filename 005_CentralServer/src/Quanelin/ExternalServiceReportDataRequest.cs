/*
 * Extends the VCA report request with a list of external service targets, each target adding a
 * free-form AdditionalData string to ExternalServiceTargets.
 */
using System.Collections.Generic;
using Quanelin.DomainResources;

namespace Quanelin
{
	public class ExternalServiceReportDataTargets : Quanelin.DomainResources.ExternalServiceTargets
	{
		private string _AdditionalData;
		public string AdditionalData
		{
			get { return _AdditionalData; }
			set { _AdditionalData = value; }
		}
	}
	public class ExternalServiceReportDataRequest : VcaReportRequestBase
	{
		private List<ExternalServiceReportDataTargets> _ExternalServiceTarget;

		public List<ExternalServiceReportDataTargets> ServiceTargets
		{
			get
			{
				return _ExternalServiceTarget;
			}
			set
			{
				_ExternalServiceTarget = value;
			}
		}

		public ExternalServiceReportDataRequest()
		{
			// ServiceTargets starts empty; date, time and weekday settings come from
			// VcaReportRequestBase.
			ServiceTargets = new List<ExternalServiceReportDataTargets>();
		}
	}
}
