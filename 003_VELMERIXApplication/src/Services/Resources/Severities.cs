using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The severities a bookmark can have, in the order of the enum.
	/// </summary>
	public static class Severities
	{
		public static IEnumerable<Severity> Values { get; } = Enum.GetValues(typeof(Severity)).Cast<Severity>().Where(x => x != Severity.Unknown).ToList();
	}
}
