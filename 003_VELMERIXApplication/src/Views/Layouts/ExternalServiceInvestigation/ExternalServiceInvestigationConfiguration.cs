/*
 * Plain field bag that configures one investigation layout; searching channels by identifier and
 * showing tags are on by default.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	public class ExternalServiceInvestigationConfiguration
	{
		public bool SearchChannelByIdentifier = true;
		public bool ShowTags = true;

		public string Identifier;
		public Guid GroupType;
		public string GroupTitle;
		public string ImageCriteriaIdentifier;
		public bool SingleSelection;
		public IEventSubjectRegistrationProcessor EventSubjectRegistrationProcessor;
	}
}
