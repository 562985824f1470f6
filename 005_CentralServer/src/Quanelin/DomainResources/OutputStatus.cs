/*
 * Output value enum and an AccessControlItemStatus subclass that adds one Value; Unknown is 0,
 * which is the default.
 */
using CentralServer;
using ClientSessions;

namespace Quanelin.DomainResources
{
	public enum OutputValue
	{
		Unknown,
		Active,
		Inactive
	}
	public class OutputStatus : AccessControlItemStatus
	{
		private OutputValue _value;
		public OutputValue Value
		{
			get => _value;
			set => _value = value;
		}
	}
}
