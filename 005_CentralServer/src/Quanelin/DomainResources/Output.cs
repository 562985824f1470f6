/*
 * Output resource that reads its base resource data, access control id and, when flagged, an
 * action list from a native CSecurityItemData.
 */
using CentralServer;

namespace Quanelin.DomainResources
{
	public class Output : AccessControlItem
	{
		private const int E_INVALIDARG = unchecked((int)0x80070057);

		public Output() : base(ResourceType.Output)
		{
		}

		internal unsafe void Init(ClientSessions.CSecurityItemData* Data)
		{
			base.Init((CResourceData*)Data);
			AccessControlId = Data->accessControlId;
			// Actions are read only when bit 0x80 of actionsInitialized is set; Partition tests
			// 0x40 for this and Zone tests 0x20.
			if ((Data->actionsInitialized & 0x80u) != 0)
			{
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
