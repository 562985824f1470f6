/*
 * Partition resource that reads its base data, access control id and, when bit 0x40 is set, an
 * action list from a native CSecurityItemData.
 */
using CentralServer;
using ClientSessions;

namespace Quanelin.DomainResources
{
	public class Partition : AccessControlItem
	{
		private const int E_INVALIDARG = unchecked((int)0x80070057);

		public Partition() : base(ResourceType.Partition)
		{
		}
		internal unsafe void Init(ClientSessions.CSecurityItemData* Data)
		{
			base.Init((ClientSessions.CResourceData*)Data);
			AccessControlId = Data->accessControlId;
			if ((Data->actionsInitialized & 0x40u) != 0)
			{
				// At byte 40 there are two ints: a base value and an element count. Action i is
				// built from base + 24 * i; for example, index 2 gives base + 48.
				int* actionList = (int*)((byte*)Data + 40);
				uint count = (uint)actionList[1];
				int offset = 0;
				for (uint index = 0u; index != count; index++)
				{
					if (index >= (uint)actionList[1])
					{
						NativeMethods.AtlThrow(E_INVALIDARG);
						return;
					}
					Actions.Add(new AccessControlItemAction(actionList[0] + offset));
					offset += 24;
				}
			}
		}
	}
}
