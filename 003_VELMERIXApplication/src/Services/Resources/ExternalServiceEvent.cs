using System;
using System.Windows.Media;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// An event an external service sent (a recognized plate or face ...): when, from which
	/// service about which resource, and its data lines, with what the client reads of them.
	/// </summary>
	public class ExternalServiceEvent : NotifyPropertyChanged
	{
		public ExternalServiceEvent(Server server)
		{
			Server = server;
			Identifier = string.Empty;
			Message = string.Empty;
		}

		public Server Server { get; private set; }

		/// <summary>
		/// The service's own identifier of the event (its "__ID" line).
		/// </summary>
		public string Identifier { get; set; }

		public DateTime Time { get; set; }

		public ExternalServiceGroup ServiceGroup { get; set; }

		public Guid ServiceGroupType => ServiceGroup?.GroupType ?? Guid.Empty;

		/// <summary>
		/// The resource the event is about (a channel mostly).
		/// </summary>
		public int TargetIdentifier { get; set; }

		public Resource Target => Server?.FindResource(TargetIdentifier);

		public Channel Channel => Target as Channel;

		public ExternalServiceEventDataDictionary DataDictionary { get; set; }

		public string Message { get; set; }

		public ImageSource Image { get; set; }

		public Color TagColor { get; set; }

		public Color BackgroundColor { get; set; }
	}
}
