using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The states a bookmark can have, in the order of the enum.
	/// </summary>
	public static class BookmarkStates
	{
		public static IEnumerable<BookmarkState> Values { get; } = Enum.GetValues(typeof(BookmarkState)).Cast<BookmarkState>().ToList();
	}
}
