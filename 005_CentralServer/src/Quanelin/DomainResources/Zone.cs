/*
 * Zone resource that reads its base data, access control id and, when bit 0x20 is set, an action
 * list from a native CSecurityItemData.
 */
using CentralServer;

namespace Quanelin.DomainResources
{
	public class Zone : AccessControlItem
	{
		private const int E_INVALIDARG = unchecked((int)0x80070057);

		public Zone() : base(ResourceType.Zone)
		{
		}

		internal unsafe void Init(ClientSessions.CSecurityItemData* Data)
		{
			base.Init((CResourceData*)Data);
			AccessControlId = Data->accessControlId;
			if ((Data->actionsInitialized & 0x20u) != 0)
			{
				int* actionList = (int*)((byte*)Data + 40);
				uint count = (uint)actionList[1];
				int offset = 0;
				for (uint index = 0u; index != count; index++)
				{
					// The count is read again on every pass; if it is no longer above the index,
					// AtlThrow is called with E_INVALIDARG and the method returns.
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
