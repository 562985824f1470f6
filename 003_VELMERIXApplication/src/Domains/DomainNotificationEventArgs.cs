/*
 * Carries the severity, flags and text of one domain notification as event data; the constructor
 * sets all three, and nothing outside the class can change them.
 */
using System;
using VELMERIX.Common;

namespace VELMERIX.Application.Domains
{
	public class DomainNotificationEventArgs : EventArgs
	{
		public DomainNotificationEventArgs(SeverityLevel severity, DomainNotificationFlags flags, string text)
		{
			this.Severity = severity;
			this.Flags = flags;
			this.Text = text;
		}

		public SeverityLevel Severity { get; private set; }

		public DomainNotificationFlags Flags { get; private set; }

		public string Text { get; private set; }
	}
}
