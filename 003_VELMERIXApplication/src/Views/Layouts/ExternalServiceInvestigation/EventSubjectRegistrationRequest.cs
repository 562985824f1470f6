using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	/// <summary>
	/// Registers the subject of an event (a plate, a face) with one service under the chosen tag.
	/// </summary>
	public class EventSubjectRegistrationRequest
	{
		public ExternalService Service { get; set; }

		public ExternalServiceEvent Event { get; set; }

		public string Subject { get; set; }

		public string TagIdentifier { get; set; }

		public string TagTitle { get; set; }
	}
}
