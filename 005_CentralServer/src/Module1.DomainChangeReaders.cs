/*
 * Turns native change arrays into managed domain objects, keeps a growable native buffer of
 * 56-byte external service event records, and releases GCHandle-backed status handles held in
 * native linked lists. Every Read*Changes method walks an array whose header holds the data
 * pointer at offset 0 and the element count at offset 4, and sorts each new object into the
 * caller's added or updated list. The event buffer header holds data at 0, size at 4, capacity at
 * 8 and grow-by at 12. SetExternalServiceEventCount calls GrowExternalServiceEventBuffer when the
 * request exceeds capacity, and that method moves elements with CopyExternalServiceEvents. The
 * node handle lists keep the handle 8 bytes into each node, a live count at offset 8 and a free
 * chain at offset 16.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Quanelin;
using Quanelin.DomainResources;

internal partial class Module1{
	/// <summary>
	/// Walks every node of plNew and removes its handle from list; a null plNew throws E_FAIL
	/// before anything is touched.
	/// </summary>
	internal static unsafe void FreeNodeList(NativeLists.NodeHandleList* list, NativeLists.NodeHandleList* plNew){
		__POSITION* c;
		if (plNew == null) {
			ThrowHResult(E_FAIL);
		}

		// The first int of plNew is the head position; when the head is null the loop body never
		// runs and list is left as it was.
		c = (__POSITION*)(*(int*)plNew);
		if (c != null) {
			do {
				// A position and its node share one address, so this cast reinterprets the same
				// pointer rather than looking anything up.
				NativeLists.NodeHandleList.CNode* d = (NativeLists.NodeHandleList.CNode*)c;
				// The next link is read before removal, because RemoveMapStatusHandle may free or
				// recycle node d and its link field would no longer be valid.
				c = (__POSITION*)(*(int*)c);
				// The handle sits 8 bytes into each node, after the node's link fields.
				RemoveMapStatusHandle(list, (MapStatusHandle*)((nint)d + 8));
			} while (c != null);
		}
	}

	/// <summary>
	/// Each Read*Changes method copies a native array of change records into managed objects:
	/// change type 0 goes to added, 1 to updated, and any other value creates the object but drops
	/// it. An empty array leaves both lists unchanged.
	/// </summary>
	internal static unsafe void ReadAccessControlItemStatusValueChanges(List<AccessControlItemStatusValue> added, List<AccessControlItemStatusValue> updated, NativeLists.StatusValueArray* Items){
		uint changeType;
		AccessControlItemStatusValue item;
		uint count;
		int i;
		int offset;
		ClientSessions.CSecurityStatusValue* item_Check;

		// The array header holds the data pointer at offset 0 and the element count at offset 4.
		count = (uint)(*(int*)(((int)Items) + 4));
		// The count is unsigned, so this test only excludes 0; without it the do-while would
		// process one record of an empty array.
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				// Bounds check on the native array; with the loop condition it can only trip if
				// the count shrank during Init, and then it throws E_INVALIDARG.
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				// Records are 32 bytes apart here, so element i starts at data + i * 32; for i = 3
				// that is data + 96.
				item_Check = (ClientSessions.CSecurityStatusValue*)(offset + ((nint)(*(int*)Items)));

				// A new instance is made for every record, and Init gets the native pointer before
				// the change type is read, so records that end up dropped are still initialised.
				item = CreateDefaultInstance<AccessControlItemStatusValue>();
				item.Init(item_Check);
				// For this record type the change type is the first field; other types keep it at
				// offset 24 or 56.
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				// i and offset advance together, so offset always equals i times the record size
				// used by this method.
				i += 1;
				offset += 32;
				// The count is read again after each element, so the loop follows the live header
				// rather than a cached value.
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Nothing in this method clears added or updated, so objects already in those lists stay and
	/// the new ones are appended after them; the same holds for every Read*Changes method.
	/// </summary>
	internal static unsafe void ReadServerChanges(List<Server> added, List<Server> updated, NativeLists.ServerArray* Items){
		uint changeType;
		Server item;
		uint count;
		int i;
		int offset;
		ClientSessions.CServerData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				// With 52-byte records, the third record (i = 2) starts at data + 104.
				item_Check = (ClientSessions.CServerData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<Server>();
				item.Init(item_Check);
				// Server records keep the change type at offset 24 within a 52-byte record.
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 52;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Uses the same ChannelArray type as ReadChannelStatusChanges, so one native array can be read
	/// into Channel objects here and into ChannelStatus objects there.
	/// </summary>
	internal static unsafe void ReadChannelChanges(List<Quanelin.DomainResources.Channel> added, List<Quanelin.DomainResources.Channel> updated, NativeLists.ChannelArray* Items){
		uint changeType;
		Quanelin.DomainResources.Channel item;
		uint count;
		int i;
		int offset;
		ClientSessions.CChannelData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CChannelData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<Quanelin.DomainResources.Channel>();
				item.Init(item_Check);
				// ReadChannelStatusChanges reads the same 52-byte channel records, with the change
				// type at offset 24.
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 52;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Resource records are 28 bytes with the change type at offset 24, so the change type is the
	/// last int of each record.
	/// </summary>
	internal static unsafe void ReadResourceChanges(List<Resource> added, List<Resource> updated, NativeLists.ResourceArray* Items){
		uint changeType;
		Resource item;
		uint count;
		int i;
		int offset;
		ClientSessions.CResourceData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CResourceData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<Resource>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				// The step of 28 must match the native record size; a wrong step would misread
				// every record after the first.
				offset += 28;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Fills List&lt;Layout&gt; just as ReadLayoutChanges does, though it reads CLayoutTemplateData
	/// records instead of CLayoutData.
	/// </summary>
	internal static unsafe void ReadLayoutTemplateChanges(List<Layout> added, List<Layout> updated, NativeLists.LayoutTemplateArray* Items){
		uint changeType;
		Layout item;
		uint count;
		int i;
		int offset;
		ClientSessions.CLayoutTemplateData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CLayoutTemplateData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<Layout>();
				item.Init(item_Check);
				// Layout template and layout records are both 60 bytes, with the change type at
				// offset 56.
				changeType = (uint)(*(int*)(((int)item_Check) + 56));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 60;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Offset 56 plus 4 bytes reaches the end of the 60-byte record, so the change type is the
	/// final field of each layout record.
	/// </summary>
	internal static unsafe void ReadLayoutChanges(List<Layout> added, List<Layout> updated, NativeLists.LayoutArray* Items){
		uint changeType;
		Layout item;
		uint count;
		int i;
		int offset;
		ClientSessions.CLayoutData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CLayoutData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<Layout>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 56));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 60;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// The second video wall record starts at data + 64, while its change type is read at the same
	/// offset 56 used for layouts.
	/// </summary>
	internal static unsafe void ReadVideoWallChanges(List<VideoWall> added, List<VideoWall> updated, NativeLists.VideoWallArray* Items){
		uint changeType;
		VideoWall item;
		uint count;
		int i;
		int offset;
		ClientSessions.CVideoWallData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CVideoWallData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<VideoWall>();
				item.Init(item_Check);
				// Video wall records are 64 bytes, with the change type at offset 56.
				changeType = (uint)(*(int*)(((int)item_Check) + 56));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 64;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// External service records are 72 bytes with the change type at offset 24; record i = 2 starts
	/// at data + 144.
	/// </summary>
	internal static unsafe void ReadExternalServiceChanges(List<ExternalService> added, List<ExternalService> updated, NativeLists.ExternalServiceArray* Items){
		uint changeType;
		ExternalService item;
		uint count;
		int i;
		int offset;
		ClientSessions.CExternalServiceData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CExternalServiceData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<ExternalService>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 72;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// External service group records are 40 bytes with the change type at offset 24.
	/// </summary>
	internal static unsafe void ReadExternalServiceGroupChanges(List<ExternalServiceGroup> added, List<ExternalServiceGroup> updated, NativeLists.ExternalServiceGroupArray* Items){
		uint changeType;
		ExternalServiceGroup item;
		uint count;
		int i;
		int offset;
		ClientSessions.CExternalServiceGroupData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CExternalServiceGroupData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<ExternalServiceGroup>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 40;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Access control records are 40 bytes; the leading part is read through the Resource base Init
	/// as a CentralServer.CResourceData record, and one extra flag is read separately.
	/// </summary>
	internal static unsafe void ReadAccessControlChanges(List<AccessControl> added, List<AccessControl> updated, NativeLists.AccessControlArray* Items){
		uint changeType;
		uint count;
		int i;
		int offset;
		AccessControl item;
		bool isMergeDoors_Check;
		ClientSessions.CAccessControlData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CAccessControlData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<AccessControl>();
				((Resource)item).Init((CentralServer.CResourceData*)item_Check);
				// Only bit 0 of the int at offset 28 is used, so any odd value sets IsMergeDoors.
				isMergeDoors_Check = (*(int*)(((int)item_Check) + 28) & 1) > 0;
				item.IsMergeDoors = isMergeDoors_Check;
				// The change type sits at offset 24, which is where ReadResourceChanges also finds
				// it in resource records.
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 40;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Access control item records are 40 bytes with the change type at offset 24.
	/// </summary>
	internal static unsafe void ReadAccessControlItemChanges(List<AccessControlItem> added, List<AccessControlItem> updated, NativeLists.AccessControlItemArray* Items){
		uint changeType;
		AccessControlItem item;
		uint count;
		int i;
		int offset;
		ClientSessions.CSecurityItem* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CSecurityItem*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<AccessControlItem>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 40;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Action records are 44 bytes with the change type as their first field; record i = 1 starts
	/// at data + 44.
	/// </summary>
	internal static unsafe void ReadAccessControlItemActionChanges(List<AccessControlItemAction> added, List<AccessControlItemAction> updated, NativeLists.AccessControlItemActionArray* Items){
		uint changeType;
		AccessControlItemAction item;
		uint count;
		int i;
		int offset;
		ClientSessions.CSecurityAction* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CSecurityAction*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<AccessControlItemAction>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 44;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Status records are 36 bytes with the change type as their first field.
	/// </summary>
	internal static unsafe void ReadAccessControlItemStatusChanges(List<AccessControlItemStatus> added, List<AccessControlItemStatus> updated, NativeLists.AccessControlItemStatusArray* Items){
		uint changeType;
		AccessControlItemStatus item;
		uint count;
		int i;
		int offset;
		ClientSessions.CSecurityStatus* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CSecurityStatus*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<AccessControlItemStatus>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 36;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Client unit records are also 36 bytes, but their change type is at offset 24 rather than at
	/// the start.
	/// </summary>
	internal static unsafe void ReadClientUnitChanges(List<ClientUnit> added, List<ClientUnit> updated, NativeLists.ClientUnitArray* Items){
		uint changeType;
		ClientUnit item;
		uint count;
		int i;
		int offset;
		ClientSessions.CClientUnitData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CClientUnitData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<ClientUnit>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 36;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Data provider records are 32 bytes with the change type as their first field.
	/// </summary>
	internal static unsafe void ReadDataProviderChanges(List<DataProvider> added, List<DataProvider> updated, NativeLists.DataProviderArray* Items){
		uint changeType;
		DataProvider item;
		uint count;
		int i;
		int offset;
		ClientSessions.CDataProviderData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CDataProviderData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<DataProvider>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 32;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Quick access records are 16 bytes with the change type first, so record i = 5 starts at data
	/// + 80.
	/// </summary>
	internal static unsafe void ReadQuickAccessItemChanges(List<QuickAccessItem> added, List<QuickAccessItem> updated, NativeLists.QuickAccessItemArray* Items){
		uint changeType;
		QuickAccessItem item;
		uint count;
		int i;
		int offset;
		ClientSessions.CQuickAccessItem* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CQuickAccessItem*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<QuickAccessItem>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 16;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Resource icon records are 12 bytes with the change type as their first field.
	/// </summary>
	internal static unsafe void ReadResourceIconChanges(List<ResourceIcon> added, List<ResourceIcon> updated, NativeLists.ResourceIconArray* Items){
		uint changeType;
		ResourceIcon item;
		uint count;
		int i;
		int offset;
		ClientSessions.CResourceIcon* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CResourceIcon*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<ResourceIcon>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 12;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Watermark records are 12 bytes with the change type first, the same layout step as resource
	/// icons.
	/// </summary>
	internal static unsafe void ReadOsdWatermarkChanges(List<OsdWatermark> added, List<OsdWatermark> updated, NativeLists.OsdWatermarkArray* Items){
		uint changeType;
		OsdWatermark item;
		uint count;
		int i;
		int offset;
		ClientSessions.COsdWatermark* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.COsdWatermark*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<OsdWatermark>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 12;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Control panel records are 48 bytes with the change type at offset 24.
	/// </summary>
	internal static unsafe void ReadControlPanelChanges(List<Quanelin.DomainResources.ControlPanel> added, List<Quanelin.DomainResources.ControlPanel> updated, NativeLists.ControlPanelArray* Items){
		uint changeType;
		Quanelin.DomainResources.ControlPanel item;
		uint count;
		int i;
		int offset;
		ClientSessions.CControlPanel* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CControlPanel*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<Quanelin.DomainResources.ControlPanel>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 48;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Control panel item records are 32 bytes with the change type as their first field.
	/// </summary>
	internal static unsafe void ReadControlPanelItemChanges(List<ControlPanelItem> added, List<ControlPanelItem> updated, NativeLists.ControlPanelItemArray* Items){
		uint changeType;
		ControlPanelItem item;
		uint count;
		int i;
		int offset;
		ClientSessions.CControlPanelItem* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CControlPanelItem*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<ControlPanelItem>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 32;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Data provider resource records are 16 bytes with the change type as their first field.
	/// </summary>
	internal static unsafe void ReadDataProviderResourceChanges(List<DataProviderResource> added, List<DataProviderResource> updated, NativeLists.DataProviderResourceArray* Items){
		uint changeType;
		DataProviderResource item;
		uint count;
		int i;
		int offset;
		ClientSessions.CDataProviderResourceData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CDataProviderResourceData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<DataProviderResource>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 16;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Indicator status records are 40 bytes with the change type as their first field.
	/// </summary>
	internal static unsafe void ReadIndicatorStatusChanges(List<IndicatorStatus> added, List<IndicatorStatus> updated, NativeLists.IndicatorStatusArray* Items){
		uint changeType;
		IndicatorStatus item;
		uint count;
		int i;
		int offset;
		ClientSessions.CIndicatorStatus* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CIndicatorStatus*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<IndicatorStatus>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)item_Check);
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 40;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Reads the same 52-byte CChannelData records as ReadChannelChanges, but builds ChannelStatus
	/// objects from them.
	/// </summary>
	internal static unsafe void ReadChannelStatusChanges(List<Quanelin.DomainResources.ChannelStatus> added, List<Quanelin.DomainResources.ChannelStatus> updated, NativeLists.ChannelArray* Items){
		uint changeType;
		Quanelin.DomainResources.ChannelStatus item;
		uint count;
		int i;
		int offset;
		ClientSessions.CChannelData* item_Check;

		count = (uint)(*(int*)(((int)Items) + 4));
		if (0u < count) {
			i = 0;
			offset = 0;
			do {
				if (i >= count) {
					ThrowHResult(E_INVALIDARG);
					return;
				}

				item_Check = (ClientSessions.CChannelData*)(offset + ((nint)(*(int*)Items)));

				item = CreateDefaultInstance<Quanelin.DomainResources.ChannelStatus>();
				item.Init(item_Check);
				changeType = (uint)(*(int*)(((int)item_Check) + 24));
				if (changeType == 0) {
					added.Add(item);
				} else if (changeType == 1) {
					updated.Add(item);
				}

				i += 1;
				offset += 52;
				count = (uint)(*(int*)(((int)Items) + 4));
			} while (i < count);
		}
	}

	/// <summary>
	/// Destroys the event in place; the 56-byte block is freed only when bit 0 of deleteFlags is
	/// set. The pointer is returned either way, and the caller must not use it after a freeing
	/// call.
	/// </summary>
	internal static unsafe void* DestroyExternalServiceEvent(CentralServer.CExternalServiceEventData* eventData, uint deleteFlags){
		// The destructor runs before any free, so the block is still valid memory while it is
		// being torn down.
		DestructExternalServiceEvent(eventData);
		if ((deleteFlags & 1u) != 0) {
			delete(((void*)eventData), 56u);
		}

		return ((void*)eventData);
	}

	[SecuritySafeCritical]
	unsafe internal static Quanelin.IManagedMapStatusHandler GetMapStatusHandler(MapStatusHandle* handle){
		IntPtr intPtr;

		// The handle stores a GCHandle as a 32-bit value; the cast throws if the target is not an
		// IManagedMapStatusHandler.
		intPtr = new IntPtr(*(int*)handle);
		// An explicit conversion from a zero IntPtr to GCHandle throws InvalidOperationException,
		// so a handle already zeroed by FreeMapStatusHandle cannot be read here.
		return (Quanelin.IManagedMapStatusHandler)((GCHandle)intPtr).Target;
	}

	[SecuritySafeCritical]
	unsafe internal static Quanelin.IManagedDomainStatusHandler GetDomainStatusHandler(DomainStatusHandle* handle){
		IntPtr intPtr;

		// Reads a domain handle the same way as GetMapStatusHandler; the cast throws if the target
		// is not an IManagedDomainStatusHandler.
		intPtr = new IntPtr(*(int*)handle);
		return (Quanelin.IManagedDomainStatusHandler)((GCHandle)intPtr).Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetExternalServiceEventCount(NativeLists.ExternalServiceEventBuffer* buffer, uint nNewSize, int nGrowBy){
		uint data;
		uint oldSize;

		// A grow-by of -1 means keep the current setting.
		if (nGrowBy != -1) {
			*(int*)(((int)buffer) + 12) = nGrowBy;
		}

		// A size of 0 destroys every element and frees the storage, so the capacity also drops to
		// 0.
		if (nNewSize == 0) {
			// Only the first size elements are destroyed, because slots between size and capacity
			// were never constructed.
			data = (uint)(*(int*)buffer);
			if (data != 0u) {
				DestroyExternalServiceEvents((CentralServer.CExternalServiceEventData*)data, (uint)(*(int*)(((int)buffer) + 4)));
				free((void*)(*(int*)buffer));
				*(int*)buffer = 0;
			}

			*(int*)(((int)buffer) + 4) = 0;
			*(int*)(((int)buffer) + 8) = 0;
		} else {
			// Within capacity, only the difference between old and new size is constructed or
			// destroyed; growing from 2 to 5 constructs elements 2 to 4 at data + 112.
			if (nNewSize <= (uint)(*(int*)(((int)buffer) + 8))) {
				// For a request within capacity no allocation happens, so the data pointer and
				// capacity stay the same.
				oldSize = (uint)(*(int*)(((int)buffer) + 4));
				if (nNewSize > oldSize) {
					ConstructExternalServiceEvents((CentralServer.CExternalServiceEventData*)((int)((oldSize * 56) + ((uint)(*(int*)buffer)))), (nNewSize - oldSize));
				} else if (oldSize > nNewSize) {
					// Shrinking from 5 to 2 destroys elements 2 to 4, starting at data + 112; the
					// storage and capacity are kept for later growth.
					DestroyExternalServiceEvents((CentralServer.CExternalServiceEventData*)((int)((nNewSize * 56) + ((uint)(*(int*)buffer)))), (oldSize - nNewSize));
				}

				*(int*)(((int)buffer) + 4) = (int)nNewSize;
			} else {
				// When growing fails, size, data and capacity stay as they were, but a grow-by
				// value written at the top of this method is kept.
				if (!GrowExternalServiceEventBuffer(buffer, nNewSize)) {
					return false;
				}

				oldSize = (uint)(*(int*)(((int)buffer) + 4));
				// The size is read again after growing, because the grow step only copies the
				// existing elements and never changes the size.
				ConstructExternalServiceEvents((CentralServer.CExternalServiceEventData*)((int)((oldSize * 56) + ((uint)(*(int*)buffer)))), (nNewSize - oldSize));
				*(int*)(((int)buffer) + 4) = (int)nNewSize;
			}
		}

		// Success covers the clear, shrink, in-place grow and reallocating paths alike.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GrowExternalServiceEventBuffer(NativeLists.ExternalServiceEventBuffer* buffer, uint nNewSize){
		uint newCapacity;
		uint growBy;
		CentralServer.CExternalServiceEventData* newData;
		uint largerCapacity;
		uint grownCapacity;
		uint capacity;
		uint missing;
		void* memory;
		uint initialCapacity;
		uint initialGrowBy;
		uint initialSize;
		uint effectiveGrowBy;

		capacity = (uint)(*(int*)(((int)buffer) + 8));
		if (nNewSize > capacity) {
			// A null data pointer marks a buffer that has never been allocated, which takes the
			// first-allocation path.
			if ((uint)(*(int*)buffer) == 0) {
				initialGrowBy = (uint)(*(int*)(((int)buffer) + 12));
				// The first allocation uses max(grow-by, nNewSize); with grow-by 10 and a request
				// for 4, capacity becomes 10.
				if (initialGrowBy <= nNewSize) {
					initialSize = nNewSize;
				} else {
					initialSize = initialGrowBy;
				}

				initialCapacity = initialSize;
				// calloc zero-fills the block, so slots beyond the constructed elements hold zeros
				// rather than leftover memory.
				memory = calloc(initialCapacity, 56u);
				*(int*)buffer = (int)memory;
				// The null result is already stored in the data pointer, but the buffer was empty
				// before, so nothing is lost.
				if (memory == null) {
					return false;
				}

				*(int*)(((int)buffer) + 8) = (int)initialCapacity;
			} else {
				growBy = (uint)(*(int*)(((int)buffer) + 12));
				if (growBy == 0u) {
					// A grow-by of 0 means grow by half the capacity, or by the shortfall if that
					// is larger. For capacity 8 and a request for 20, half is 4 and the shortfall
					// is 12, so the step is 12 and the new capacity is 20.
					growBy = capacity >> 1;
					missing = nNewSize - capacity;
					if (missing <= growBy) {
						effectiveGrowBy = growBy;
					} else {
						effectiveGrowBy = missing;
					}

					growBy = effectiveGrowBy;
				}

				// With capacity 8, grow-by 5 and a request for 20, the grown capacity is 13, which
				// is below 20, so the new capacity becomes 20.
				grownCapacity = growBy + capacity;
				if (nNewSize >= grownCapacity) {
					largerCapacity = nNewSize;
				} else {
					largerCapacity = grownCapacity;
				}

				newCapacity = largerCapacity;
				// The new block is allocated before the old one is freed, so a failed calloc
				// returns false with the old data, size and capacity unchanged.
				newData = (CentralServer.CExternalServiceEventData*)(calloc(newCapacity, 56u));
				if (newData == null) {
					return false;
				}

				// The elements are copied bytewise, so they must stay valid after being moved to a
				// new address.
				CopyExternalServiceEvents(newData, (CentralServer.CExternalServiceEventData*)(*(int*)buffer), (uint)(*(int*)(((int)buffer) + 4)));
				// The old block is freed only after its elements have been copied into newData.
				free((void*)(*(int*)buffer));
				*(int*)buffer = (int)newData;
				*(int*)(((int)buffer) + 8) = (int)newCapacity;
			}
		}

		return true;
	}

	/// <summary>
	/// The node's first int is overwritten with the free-chain link, so any list link stored there
	/// is lost once this method runs.
	/// </summary>
	internal static unsafe void ReleaseDomainHandleNode(NativeLists.DomainHandleList* list, NativeLists.DomainHandleList.CNode* pNode){
		// Frees the GCHandle stored 8 bytes into the node, then pushes the node onto the free list
		// whose head is at offset 16.
		FreeDomainStatusHandle((DomainStatusHandle*)(((int)(pNode)) + 8));
		*(int*)pNode = *(int*)(((int)list) + 16);
		*(int*)(((int)list) + 16) = (int)pNode;
		*(int*)(((int)list) + 8) = *(int*)(((int)list) + 8) + -1;
		// A live count of 0 triggers ClearDomainHandleList, which runs after the node has already
		// been put on the free chain.
		if (*(int*)(((int)list) + 8) == 0) {
			ClearDomainHandleList(list);
		}

		return;
	}

	/// <summary>
	/// Does the same for map handle lists, and frees the handle through FreeMapStatusHandle, which
	/// also zeroes the stored value.
	/// </summary>
	internal static unsafe void ReleaseMapHandleNode(NativeLists.NodeHandleList* list, NativeLists.NodeHandleList.CNode* pNode){
		FreeMapStatusHandle((MapStatusHandle*)(((int)(pNode)) + 8));
		*(int*)pNode = *(int*)(((int)list) + 16);
		*(int*)(((int)list) + 16) = (int)pNode;
		*(int*)(((int)list) + 8) = *(int*)(((int)list) + 8) + -1;
		if (*(int*)(((int)list) + 8) == 0) {
			ClearNodeHandleList(list);
		}

		return;
	}

	internal static unsafe void CopyExternalServiceEvents(CentralServer.CExternalServiceEventData* pDest, CentralServer.CExternalServiceEventData* pSrc, uint nElements){
		uint num;
		int result;

		// The same byte count is passed as both the destination size and the copy length, so pDest
		// must hold at least nElements elements; the grow path allocates at least nNewSize, which
		// is larger than the old capacity.
		num = nElements * 56;
		// The copy size is the element count times 56, for example 3 elements give 168 bytes. The
		// result is an errno-style code.
		result = CopyMemorySafe((void*)pDest, num, (void*)pSrc, num);
		// A result of 0 or 80 counts as success.
		if (result == 0 || result == 80) {
			return;
		}

		// Code 12 maps to E_OUTOFMEMORY; codes 22 and 34 map to E_INVALIDARG; anything else maps
		// to E_FAIL.
		if (result == 12) {
			ThrowHResult(E_OUTOFMEMORY);
		}

		if (result == 12 || result == 22 || result == 34) {
			ThrowHResult(E_INVALIDARG);
		}

		ThrowHResult(E_FAIL);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	unsafe internal static void FreeMapStatusHandle(MapStatusHandle* handle){
		IntPtr intPtr;

		// Frees the GCHandle and zeroes the stored value so that a stale handle is not reused.
		intPtr = new IntPtr(*(int*)handle);
		((GCHandle)intPtr).Free();
		*(int*)handle = 0;
	}
};
