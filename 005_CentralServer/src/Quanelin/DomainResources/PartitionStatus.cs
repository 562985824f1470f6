/*
 * AccessControlItemStatus subclass that adds a Mask and a Value, both PartitionStatusFlags, with
 * no code linking the two.
 */
using CentralServer;
using ClientSessions;

namespace Quanelin.DomainResources
{
	public class PartitionStatus : AccessControlItemStatus
	{
		private PartitionStatusFlags _mask;
		private PartitionStatusFlags _value;
		public PartitionStatusFlags Mask
		{
			get => _mask;
			set => _mask = value;
		}
		public PartitionStatusFlags Value
		{
			get => _value;
			set => _value = value;
		}
	}
}
