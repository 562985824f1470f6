/*
 * Supplies what is needed to register the subject of an external service event. This covers the
 * dialog, subject and tag titles, the subject text, the services, the hidden tag identifiers and
 * an image view model, together with a check and the registration call.
 */
using System.Collections.Generic;
using VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation {
    public interface IEventSubjectRegistrationProcessor {

		string GetDialogTitle();

		string GetSubjectTitle();

		string GetSubject(ExternalServiceEvent e);

		string GetTagTitle();

		List<ExternalService> GetServices(ExternalServiceEvent e);

		List<string> GetHiddenTagIdentifiers();

		ISubjectImageViewModel CreateImageViewModel(ExternalServiceEvent e);

		bool CanRegister(ExternalServiceEvent e);

		void Register(EventSubjectRegistrationRequest request);
	}
}
