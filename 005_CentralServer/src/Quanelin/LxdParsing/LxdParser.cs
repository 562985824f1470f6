using System;
using System.Collections.Generic;

namespace Quanelin.LxdParsing
{
	/// <summary>
	/// Reads the servers of a configuration file exported from LW (a docfile).
	/// </summary>
	public class LxdParser
	{
		/// <summary>
		/// Throws <see cref="NotSupportedException"/>: the docfile is read by the native LXD parser
		/// (the <c>Srv.LxdParsing.CServerData</c> records), which this library does not hold.
		/// </summary>
		public static List<ServerData> Import(string path)
		{
			throw new NotSupportedException("The native reader of LXD files is not part of this library.");
		}
	}
}
