/*
 * AccessControlItemStatus subclass that adds a Mask and a Value of ZoneStatusFlags, stored exactly
 * as set.
 */
using CentralServer;

namespace Quanelin.DomainResources
{
	public class ZoneStatus : AccessControlItemStatus
	{
		private ZoneStatusFlags _mask;
		private ZoneStatusFlags _value;
		public ZoneStatusFlags Mask
		{
			get => _mask;
			set => _mask = value;
		}
		public ZoneStatusFlags Value
		{
			get => _value;
			set => _value = value;
		}
	}
}
