/*
 * A report filter that fills request data for a service, validates, resets and describes itself.
 */
using VELMERIX.Application.Services.Resources;
using Quanelin.Serialization.ExternalServices;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Reports {
    internal interface IRequestDataFilter {
		bool FillRequestData(ExternalService service, ReportRequestData data);
		bool IsValid();
		void Reset();
		string GetDescription();
	}
}
