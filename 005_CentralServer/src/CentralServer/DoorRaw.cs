/*
 * Plain holder for a door's title and system id strings, with no defaults or checks.
 */
using System.Runtime.CompilerServices;

namespace CentralServer
{
	public class DoorRaw
	{
		private string _title;
		private string _systemId;
		public string Title
		{
			get => _title;
			set => _title = value;
		}
		public string SystemId
		{
			get => _systemId;
			set => _systemId = value;
		}
	}
}
