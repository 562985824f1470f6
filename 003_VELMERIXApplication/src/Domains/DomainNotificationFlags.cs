/*
 * Flags for a domain notification; only None, zero, is defined.
 */
using System;

namespace VELMERIX.Application.Domains
{
	[Flags]
	public enum DomainNotificationFlags
	{
		None = 0
	}
}
