/*
 * Connects native list, array and request structures to managed handler objects in the central
 * server. Each managed object is reached through a GCHandle whose integer value sits in the first
 * word of a small root structure. Init helpers allocate a handle with no target, Set helpers
 * replace the target, Access/To/Get helpers read it back, and Free helpers release the handle and
 * zero the word. Node-list helpers carve 12-byte nodes out of pooled blocks onto a free list.
 * Destroy helpers release the heap buffers owned by request and response structures. Notify and On
 * helpers forward native progress, completion and notification callbacks to whatever managed
 * handler is currently stored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using NativeLists;
using CentralServer;
using CentralServer.TwoFactorAuth;
using Quanelin;
using ClientSessions;
using Srv;
using VcaData;
using Reporting;
using VMS.Shared;

internal partial class Module1
{
	/// <summary>
	/// Allocates a second, independent GCHandle to the same target as the one stored in r and
	/// writes it into b. The two words can then be freed separately, and each copy needs its own
	/// Free call. Returns b so the call can be chained.
	/// </summary>
	[SpecialName]
	internal unsafe static MapStatusHandle* CopyMapStatusHandle(MapStatusHandle* b, MapStatusHandle* r)
	{
		IntPtr value = new IntPtr(*(int*)r);
		GCHandle gCHandle = (GCHandle)value;
		IntPtr value2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
		*(int*)b = (int)value2;
		return b;
	}

	/// <summary>
	/// Releases the GCHandle stored in b's first word, then zeroes the word so it no longer holds
	/// the released handle value.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeDomainStatusHandle(DomainStatusHandle* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	/// <summary>
	/// Same copy scheme as CopyMapStatusHandle: b receives a fresh handle to r's target, not r's
	/// handle value, so b and r are freed independently.
	/// </summary>
	[SpecialName]
	internal unsafe static DomainStatusHandle* CopyDomainStatusHandle(DomainStatusHandle* b, DomainStatusHandle* r)
	{
		IntPtr value = new IntPtr(*(int*)r);
		GCHandle gCHandle = (GCHandle)value;
		IntPtr value2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
		*(int*)b = (int)value2;
		return b;
	}

	/// <summary>
	/// Refills the free list at offset 16 only when it is empty; otherwise the existing free nodes
	/// are reused. AllocPlex links a new block into the chain at offset 12, sized for the node
	/// count stored at offset 20, with 12 bytes per node, and a null result throws out-of-memory.
	/// ptr starts at the last node of the block and the loop steps back 12 bytes each time, pushing
	/// each node onto the head. With a block size of 10 the loop runs ten times and leaves the
	/// lowest-addressed node at the head, each node linking to the next higher one.
	/// </summary>
	internal unsafe static void NewDomainHandleNodeBlock(DomainHandleList* b)
	{
		if (*(int*)((int)b + 16) == 0)
		{
			CAtlPlex* num = AllocPlex((CAtlPlex**)((int)b + 12), (uint)(*(int*)((int)b + 20)), 12u);
			if (num == null)
			{
				AtlThrow(E_OUTOFMEMORY);
			}
			uint num2 = (uint)(*(int*)((int)b + 20));
			DomainHandleList.CNode* ptr = (DomainHandleList.CNode*)((int)num + (int)(num2 * 12 - 4));
			for (int num3 = (int)num2 - 1; num3 >= 0; num3--)
			{
				*(int*)ptr = *(int*)((int)b + 16);
				*(int*)((int)b + 16) = (int)ptr;
				ptr = (DomainHandleList.CNode*)((int)ptr - 12);
			}
		}
	}

	/// <summary>
	/// Same pooled-block scheme as NewDomainHandleNodeBlock, using the same list offsets: plex
	/// chain at 12, free-list head at 16, block size at 20, 12-byte nodes.
	/// </summary>
	internal unsafe static void NewNodeHandleBlock(NodeHandleList* b)
	{
		if (*(int*)((int)b + 16) == 0)
		{
			CAtlPlex* num = AllocPlex((CAtlPlex**)((int)b + 12), (uint)(*(int*)((int)b + 20)), 12u);
			if (num == null)
			{
				AtlThrow(E_OUTOFMEMORY);
			}
			uint num2 = (uint)(*(int*)((int)b + 20));
			NodeHandleList.CNode* ptr = (NodeHandleList.CNode*)((int)num + (int)(num2 * 12 - 4));
			for (int num3 = (int)num2 - 1; num3 >= 0; num3--)
			{
				*(int*)ptr = *(int*)((int)b + 16);
				*(int*)((int)b + 16) = (int)ptr;
				ptr = (NodeHandleList.CNode*)((int)ptr - 12);
			}
		}
	}

	/// <summary>
	/// Checks are done in a fixed order. A zero source size returns 0 before the pointers are even
	/// looked at. A null destination or source sets errno to 22 and returns 22. A destination
	/// smaller than the source sets and returns 34, and nothing is copied. Only after all checks
	/// pass does memmove run, which copes with overlapping ranges. Example: destination size 8 and
	/// source size 12 returns 34.
	/// </summary>
	internal unsafe static int MemMoveSafe(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
	{
		if (_SourceSize == 0)
		{
			return 0;
		}
		if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	/// <summary>
	/// The action's first byte becomes the boolean argument (any nonzero value is true), and the
	/// int at offset 4 is passed as the second argument.
	/// </summary>
	internal unsafe static void NotifyConnectionStatus(CConnectionStatusHandlerWrapper.CNotifyAction* b, IManagedConnectionStatusHandler handler)
	{
		handler.OnConnectionStatusChanged(*(byte*)b != 0, *(int*)((int)b + 4));
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeConnectionStatusHandler(ConnectionStatusHandlerRoot* b)
	{
		// Releases the handler's GCHandle and zeroes the word, so the root no longer holds the
		// released handle value.
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static void DestroyConnectionStatusHandlerList(ConnectionStatusHandlerList.CManagedNotificationHandlerList* b)
	{
		// The handler list is handed over as a node list, so both views must share the same
		// layout, with the head at offset 0.
		RemoveAllConnectionStatusHandlers((ConnectionStatusNodeList*)b);
	}

	/// <summary>
	/// Linear search that starts at the list head, or at the node that follows posStartAfter (its
	/// first word is the next link). Nodes are compared by the managed object each node's handle
	/// refers to, not by handle value, so two different handles to one object count as a match.
	/// Each node keeps its handler root at offset 8. Returns the matching node as a position, or
	/// null when the walk ends.
	/// </summary>
	internal unsafe static __POSITION* FindConnectionStatusHandler(ConnectionStatusNodeList* b, ConnectionStatusHandlerRoot* element, __POSITION* posStartAfter)
	{
		ConnectionStatusNodeList.CNode* ptr;
		if (posStartAfter == null)
		{
			ptr = (ConnectionStatusNodeList.CNode*)(*(int*)b);
		}
		else
		{
			ptr = (ConnectionStatusNodeList.CNode*)(*(int*)posStartAfter);
		}
		while (ptr != null)
		{
			if (GetConnectionStatusHandler((ConnectionStatusHandlerRoot*)((int)ptr + 8)) == GetConnectionStatusHandler(element))
			{
				return (__POSITION*)ptr;
			}
			ptr = (ConnectionStatusNodeList.CNode*)(*(int*)ptr);
		}
		return null;
	}

	/// <summary>
	/// Clears the head at offset 0, the count at 8, the plex chain at 12 and the free list at 16,
	/// along with the word at 4. Sets the block size at offset 20 to 10, so each node block
	/// allocated later holds ten nodes.
	/// </summary>
	internal unsafe static ConnectionStatusHandlerList.CManagedNotificationHandlerList* InitConnectionStatusHandlerList(ConnectionStatusHandlerList.CManagedNotificationHandlerList* b)
	{
		*(int*)b = 0;
		*(int*)((int)b + 4) = 0;
		*(int*)((int)b + 8) = 0;
		*(int*)((int)b + 12) = 0;
		*(int*)((int)b + 16) = 0;
		*(int*)((int)b + 20) = 10;
		return b;
	}

	[SecuritySafeCritical]
	internal unsafe static IManagedConnectionStatusHandler GetConnectionStatusHandler(ConnectionStatusHandlerRoot* b)
	{
		// Returns null when the handle was allocated without a target.
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IManagedConnectionStatusHandler)gCHandle.Target;
	}

	internal unsafe static void AddTailConnectionStatusHandlers(ConnectionStatusNodeList* b, ConnectionStatusNodeList* plNew)
	{
		// A null source list throws E_FAIL before any node is read.
		if (plNew == null)
		{
			AtlThrow(E_FAIL);
		}
		__POSITION* value = (__POSITION*)(*(int*)plNew);
		if (value != null)
		{
			do
			{
				ConnectionStatusNodeList.CNode* ptr = (ConnectionStatusNodeList.CNode*)value;
				// The next link is read before the append, so the walk does not rely on the
				// current node once its handler has been passed on.
				value = (__POSITION*)(*(int*)value);
				AddTailConnectionStatusHandler(b, (ConnectionStatusHandlerRoot*)((int)ptr + 8));
			}
			while (value != null);
		}
	}

	/// <summary>
	/// Releases the node's GCHandle and pushes the node back onto the free list at offset 16. It
	/// then decrements the count at offset 8. When the count reaches zero, the whole list is handed
	/// to RemoveAllConnectionStatusHandlers.
	/// </summary>
	internal unsafe static void FreeConnectionStatusNode(ConnectionStatusNodeList* b, ConnectionStatusNodeList.CNode* pNode)
	{
		FreeConnectionStatusHandler((ConnectionStatusHandlerRoot*)((int)pNode + 8));
		*(int*)pNode = *(int*)((int)b + 16);
		*(int*)((int)b + 16) = (int)pNode;
		*(int*)((int)b + 8) = *(int*)((int)b + 8) + -1;
		if (*(int*)((int)b + 8) == 0)
		{
			RemoveAllConnectionStatusHandlers(b);
		}
	}

	/// <summary>
	/// Same pooled-block refill as NewDomainHandleNodeBlock, for connection-status nodes.
	/// </summary>
	internal unsafe static void NewConnectionStatusNodeBlock(ConnectionStatusNodeList* b)
	{
		if (*(int*)((int)b + 16) == 0)
		{
			CAtlPlex* num = AllocPlex((CAtlPlex**)((int)b + 12), (uint)(*(int*)((int)b + 20)), 12u);
			if (num == null)
			{
				AtlThrow(E_OUTOFMEMORY);
			}
			uint num2 = (uint)(*(int*)((int)b + 20));
			ConnectionStatusNodeList.CNode* ptr = (ConnectionStatusNodeList.CNode*)((int)num + (int)(num2 * 12 - 4));
			for (int num3 = (int)num2 - 1; num3 >= 0; num3--)
			{
				*(int*)ptr = *(int*)((int)b + 16);
				*(int*)((int)b + 16) = (int)ptr;
				ptr = (ConnectionStatusNodeList.CNode*)((int)ptr - 12);
			}
		}
	}

	internal unsafe static void ReleaseHandle(CHandle* b)
	{
		uint num = (uint)(*(int*)b);
		// A zero handle is skipped. After closing, the word is zeroed so that repeated calls do
		// nothing.
		if (num != 0)
		{
			CloseHandle(num);
			*(int*)b = 0;
		}
	}

	/// <summary>
	/// The buffer pointer is in word 0 and the item count in word 1. Items are destroyed in place
	/// before the buffer is freed. A null buffer means nothing is done.
	/// </summary>
	internal unsafe static void DestroyPresetArray(CPresetArray* b)
	{
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			DestroyPresetItems(num, (uint)(*((int*)b + 1)));
			free((void*)(*(int*)b));
		}
	}

	internal unsafe static void DestroyStringArrayMap(StringArrayMap* b)
	{
		// Resets the entries through the ArrayHeader2 view first, then frees the separate buffer
		// kept in word 5 (offset 20), if there is one.
		ResetArray((ArrayHeader2*)b);
		uint num = (uint)(*((int*)b + 5));
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal unsafe static void DestroyPolicyBlockList(PolicyBlockList* b)
	{
		// Same order as DestroyStringArrayMap: reset the block's contents, then free the buffer in
		// word 5.
		ResetPolicyBlock((AuditPolicyBlock*)b);
		uint num = (uint)(*((int*)b + 5));
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal unsafe static void DestroyExternalSearchItem(CExternalServiceSearchRequest.CItem* b)
	{
		// Frees only the buffer referenced by the item's second word. A null pointer is skipped.
		uint num = (uint)(*((int*)b + 1));
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal unsafe static void NotifyChannelCapabilitiesChanged(CChannelCapabilitiesChangedHandlerWrapper.CCapabilitiesChangedNotifyAction* b, IChannelCapabilitiesChangedHandler handler)
	{
		// The action's first word is a GCHandle to the event-args object, which is passed to the
		// handler unchanged.
		handler.OnChannelCapabilitiesChanged(GetCapabilitiesChangedArgs((CapabilitiesChangedArgsRoot*)b));
	}

	internal unsafe static void DestroyCapabilitiesChangedAction(CChannelCapabilitiesChangedHandlerWrapper.CCapabilitiesChangedNotifyAction* b)
	{
		// Frees the args handle, so the action must not be notified afterwards.
		FreeCapabilitiesChangedArgs((CapabilitiesChangedArgsRoot*)b);
	}

	/// <summary>
	/// Same layout and block size of 10 as InitConnectionStatusHandlerList.
	/// </summary>
	internal unsafe static ChannelCapabilitiesHandlerList.CManagedNotificationHandlerList* InitChannelCapabilitiesHandlerList(ChannelCapabilitiesHandlerList.CManagedNotificationHandlerList* b)
	{
		*(int*)b = 0;
		*(int*)((int)b + 4) = 0;
		*(int*)((int)b + 8) = 0;
		*(int*)((int)b + 12) = 0;
		*(int*)((int)b + 16) = 0;
		*(int*)((int)b + 20) = 10;
		return b;
	}

	internal unsafe static void DestroyChannelCapabilitiesHandlerList(ChannelCapabilitiesHandlerList.CManagedNotificationHandlerList* b)
	{
		// Removes every handler node, using the node-list view of the same memory.
		RemoveAllChannelCapabilitiesHandlers((ChannelCapabilitiesRootList*)b);
	}

	internal unsafe static void NotifyChannelNotification(CChannelNotificationsHandlerWrapper.CNotificationNotifyAction* b, IChannelNotificationsHandler handler)
	{
		// The args object comes from the GCHandle stored in the action's first word.
		handler.OnChannelNotification(GetChannelNotificationArgs((ChannelNotificationArgsRoot*)b));
	}

	internal unsafe static void DestroyNotificationAction(CChannelNotificationsHandlerWrapper.CNotificationNotifyAction* b)
	{
		FreeChannelNotificationArgs((ChannelNotificationArgsRoot*)b);
	}

	/// <summary>
	/// Same zeroed layout with block size 10 at offset 20 as the other handler lists.
	/// </summary>
	internal unsafe static ChannelNotificationsHandlerList.CManagedNotificationHandlerList* InitChannelNotificationsHandlerList(ChannelNotificationsHandlerList.CManagedNotificationHandlerList* b)
	{
		*(int*)b = 0;
		*(int*)((int)b + 4) = 0;
		*(int*)((int)b + 8) = 0;
		*(int*)((int)b + 12) = 0;
		*(int*)((int)b + 16) = 0;
		*(int*)((int)b + 20) = 10;
		return b;
	}

	internal unsafe static void DestroyChannelNotificationsHandlerList(ChannelNotificationsHandlerList.CManagedNotificationHandlerList* b)
	{
		RemoveAllChannelNotificationsHandlers((ChannelNotificationsRootList*)b);
	}

	internal unsafe static void OnVcaReportProgress(CVcaReportSessionHandlerWrapper* b, double fProgress)
	{
		// The managed handler root sits 12 bytes into the wrapper. The call is forwarded only when
		// a target is set, so progress that arrives before SetVcaReportHandler, or after the
		// target is cleared, is dropped.
		CVcaReportSessionHandlerWrapper* ptr = (CVcaReportSessionHandlerWrapper*)((int)b + 12);
		if (ToVcaReportHandler((VcaReportHandlerRoot*)ptr) != null)
		{
			AccessVcaReportHandler((VcaReportHandlerRoot*)ptr).OnReportProgress(fProgress);
		}
	}

	/// <summary>
	/// Same null-target guard as OnVcaReportProgress. hr is passed through untouched.
	/// </summary>
	internal unsafe static void OnVcaReportCompleted(CVcaReportSessionHandlerWrapper* b, int hr)
	{
		CVcaReportSessionHandlerWrapper* ptr = (CVcaReportSessionHandlerWrapper*)((int)b + 12);
		if (ToVcaReportHandler((VcaReportHandlerRoot*)ptr) != null)
		{
			AccessVcaReportHandler((VcaReportHandlerRoot*)ptr).OnReportCompleted(hr);
		}
	}

	internal unsafe static void DestroyReportResult(CReportResult* b)
	{
		// Frees the result buffer held in the first word, if there is one.
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			free((void*)num);
		}
	}

	/// <summary>
	/// Same offset-12 root and null-target guard as the VCA report wrapper.
	/// </summary>
	internal unsafe static void OnExternalServiceReportProgress(CExtenalServiceReportSessionHandlerWrapper* b, double fProgress)
	{
		CExtenalServiceReportSessionHandlerWrapper* ptr = (CExtenalServiceReportSessionHandlerWrapper*)((int)b + 12);
		if (ToExternalServiceReportHandler((ExternalServiceReportHandlerRoot*)ptr) != null)
		{
			AccessExternalServiceReportHandler((ExternalServiceReportHandlerRoot*)ptr).OnReportProgress(fProgress);
		}
	}

	/// <summary>
	/// Completion is forwarded only when an external-service handler is set.
	/// </summary>
	internal unsafe static void OnExternalServiceReportCompleted(CExtenalServiceReportSessionHandlerWrapper* b, int hr)
	{
		CExtenalServiceReportSessionHandlerWrapper* ptr = (CExtenalServiceReportSessionHandlerWrapper*)((int)b + 12);
		if (ToExternalServiceReportHandler((ExternalServiceReportHandlerRoot*)ptr) != null)
		{
			AccessExternalServiceReportHandler((ExternalServiceReportHandlerRoot*)ptr).OnReportCompleted(hr);
		}
	}

	/// <summary>
	/// Sets one bit per day, with the shift equal to the DayOfWeek value (Sunday is 0, Saturday is
	/// 6). Example: {Monday, Wednesday} gives 2 | 8 = 10. An empty set gives 0, and a full week
	/// gives 127.
	/// </summary>
	internal static int GetWeekDaysMask(HashSet<DayOfWeek> days)
	{
		int num = 0;
		foreach (DayOfWeek day in days)
		{
			num |= 1 << (int)day;
		}
		return num;
	}

	internal unsafe static void DestroyHeatmapRequestList(HeatmapRequestList* b)
	{
		// Delegates the whole teardown to the ref-counted list helper.
		ReleaseRefCountedList((RefCountedList*)b);
	}

	internal unsafe static void OnHeatmapProgress(CHeatmapProviderResponseHandler* b, double fProgress)
	{
		// Forwards progress to the handler referenced by the root 12 bytes into the response
		// handler.
		AccessHeatmapResponseHandler((HeatmapResponseHandlerRoot*)((int)b + 12)).OnProgressChanged(fProgress);
	}

	/// <summary>
	/// Sets doubles at offsets 0, 8, 24 and 32 to -1.0 and a fixed double at 16. The int at 40
	/// becomes 255. The -1.0 defaults match the offsets InitTimeGroupingData uses for its dates and
	/// times.
	/// </summary>
	internal unsafe static CArchiveTrackReaderGetMotionHeatmapRequestData* InitMotionHeatmapRequestData(CArchiveTrackReaderGetMotionHeatmapRequestData* b)
	{
		*(double*)b = -1.0;
		*(double*)((int)b + 8) = -1.0;
		*(double*)((int)b + 16) = 1.1574074074074073E-05;
		*(double*)((int)b + 24) = -1.0;
		*(double*)((int)b + 32) = -1.0;
		*(int*)((int)b + 40) = (int)byte.MaxValue;
		return b;
	}

	internal unsafe static void OnManageArchiveProgress(CManageArchiveHandlerWrapper* b, CManageArchiveResponse* Response)
	{
		// The args are built from the native response before the handler check. The first int
		// becomes State and the second becomes ErrorCode.
		ManageArchiveHandlerArgs manageArchiveHandlerArgs = new ManageArchiveHandlerArgs();
		manageArchiveHandlerArgs.ErrorCode = *((int*)Response + 1);
		manageArchiveHandlerArgs.State = (ManageArchiveHandlerArgs.RequestState)(*(int*)Response);
		CManageArchiveHandlerWrapper* ptr = (CManageArchiveHandlerWrapper*)((int)b + 12);
		// The progress event goes out only when a managed handler is attached.
		if (ToManageArchiveHandler((ManageArchiveHandlerRoot*)ptr) != null)
		{
			AccessManageArchiveHandler((ManageArchiveHandlerRoot*)ptr).OnManageArchiveProgress(manageArchiveHandlerArgs);
		}
	}

	internal unsafe static void DestroyVideoWallScreenSubscriptionData(CVideoWallScreenSubscriptionData* b)
	{
		// Shares the policy-block teardown: reset the contents, then free the buffer in word 5.
		ResetPolicyBlock((AuditPolicyBlock*)b);
		uint num = (uint)(*((int*)b + 5));
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal unsafe static void DestroyExternalServiceSubscriptionsData(CExternalServiceSubscriptionsData* b)
	{
		// Frees the buffer in the first word, if it is not null.
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal unsafe static void DestroyLayoutSequenceVideoWallCommandData(CLayoutSequenceVideoWallCommandData* b)
	{
		// Word 0 is the item buffer and word 1 is the count. Items are destroyed before the buffer
		// is freed.
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			DestroyLayoutSequenceItems(num, (uint)(*((int*)b + 1)));
			free((void*)(*(int*)b));
		}
	}

	internal unsafe static void DestroySaveLayoutSequenceRequest(CSaveLayoutSequenceToVideoWallScreenRequest* b)
	{
		// Here the item buffer is in word 2 and its count in word 3 (offsets 8 and 12), not at the
		// start of the structure.
		uint num = (uint)(*((int*)b + 2));
		if (num != 0)
		{
			DestroyLayoutSequenceItems(num, (uint)(*((int*)b + 3)));
			free((void*)(*((int*)b + 2)));
		}
	}

	internal unsafe static void DestroyExternalServiceSearchResponse(CExternalServiceSearchResponse* b)
	{
		// Frees the response buffer in the first word, if there is one.
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal unsafe static void DestroyUpdateBookmarkRequest(CUpdateBookmarkRequest* b)
	{
		// Only the bookmark data embedded at offset 8 owns resources.
		DestroyBookmarkData((CBookmarkData*)((int)b + 8));
	}

	internal unsafe static void DestroyUserRequestResponseData(CUserRequestResponseData* b)
	{
		// The word at offset 8 points at the string's characters. The address 16 bytes before it,
		// where the string data block begins, is what ReleaseStringData receives.
		ElementHandle* ptr = (ElementHandle*)((int)b + 8);
		ReleaseStringData(*(int*)ptr - 16);
	}

	internal unsafe static void DestroyClientMessage(CClientMessage* b)
	{
		// Clears the VARIANT embedded at offset 8, which releases whatever it owns.
		VariantClear((tagVARIANT*)((int)b + 8));
	}

	internal unsafe static void DestroyExportSnapshotRequest(CExportSnapshotRequest* b)
	{
		// Same string release as DestroyUserRequestResponseData, with the string pointer at offset
		// 12.
		ElementHandle* ptr = (ElementHandle*)((int)b + 12);
		ReleaseStringData(*(int*)ptr - 16);
	}

	/// <summary>
	/// Fills the same layout that InitTimeGroupingData sets up. From and To become OLE dates at
	/// offsets 0 and 8. FirstDayOfWeek and Interval go to offsets 16 and 20 as ints. The weekday
	/// bit mask goes to offset 40. FromTime and ToTime are converted to day values at offsets 24
	/// and 32.
	/// </summary>
	internal unsafe static void FillTimeGroupingData(CTimeGroupingData* Data, VcaReportRequestBase request)
	{
		TimeSpan value;
		*(double*)Data = Conversion.ToDATE(request.From);
		*(double*)((int)Data + 8) = Conversion.ToDATE(request.To);
		*((int*)Data + 4) = (int)request.FirstDayOfWeek;
		*((int*)Data + 5) = (int)request.Interval;
		*((int*)Data + 10) = GetWeekDaysMask(request.WeekDays);
		value = request.ToTime;
		ConvertTimeSpansToDays(request.FromTime, value, (double*)((int)Data + 24), (double*)((int)Data + 32));
	}

	/// <summary>
	/// Defaults are -1.0 for both dates and both times, -1 for the first day of the week and 1 for
	/// the interval. The mask is 255, which covers all seven day bits that GetWeekDaysMask can set
	/// (127), plus bit 7.
	/// </summary>
	internal unsafe static CTimeGroupingData* InitTimeGroupingData(CTimeGroupingData* b)
	{
		*(double*)b = -1.0;
		*(double*)((int)b + 8) = -1.0;
		*((int*)b + 4) = -1;
		*((int*)b + 5) = 1;
		*(double*)((int)b + 24) = -1.0;
		*(double*)((int)b + 32) = -1.0;
		*((int*)b + 10) = (int)byte.MaxValue;
		return b;
	}

	internal unsafe static void DestroyVcaReportRequest(VcaData.CReportRequest* b)
	{
		// The request's only owned buffer is at word 12 (offset 48).
		uint num = (uint)(*((int*)b + 12));
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal unsafe static void DestroyExternalServiceReportRequest(ExternalServiceData.CReportRequest* b)
	{
		// The item array starts at offset 48, with the buffer in its first word and the count in
		// its second. Items are destroyed before the buffer is freed.
		ReportItemArray* ptr = (ReportItemArray*)((int)b + 48);
		uint num = (uint)(*(int*)ptr);
		if (num != 0)
		{
			DestroyReportRequestItems((ExternalServiceData.CReportRequest.CItem*)num, (uint)(*((int*)ptr + 1)));
			free((void*)(*(int*)ptr));
		}
	}

	internal unsafe static void DestroyVcaCountersData(CVcaCountersData* b)
	{
		// Counter items are destroyed in place, using the count in word 1, before the buffer in
		// word 0 is freed.
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			DestroyVcaCounterDataItems((ClientSessions.CVcaCounterData*)num, (uint)(*((int*)b + 1)));
			free((void*)(*(int*)b));
		}
	}

	internal unsafe static void DestroyControlPanelActionRequest(CControlPanelActionRequest* b)
	{
		// The item value embedded at offset 8 is the only part that needs cleanup.
		DestroyControlPanelItemValue((CControlPanelItemValue*)((int)b + 8));
	}

	internal unsafe static void DestroyShareVideoResponse(CShareVideoResponse* b)
	{
		// The string pointer is the first word. Its data block starts 16 bytes earlier, and that
		// address is what gets released.
		ReleaseStringData(*(int*)b - 16);
	}

	internal unsafe static void DestroyNotificationMethodsResponse(CGetNotificationMethodsResponse* b)
	{
		// The response itself is the pointer array that is released.
		ReleaseNotificationMethods((AtlPointerArray*)b);
	}

	/// <summary>
	/// Reads the managed handler from the handle in the root's first word. The result is null when
	/// no target is set.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IManagedManageArchiveHandler AccessManageArchiveHandler(ManageArchiveHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IManagedManageArchiveHandler)gCHandle.Target;
	}

	/// <summary>
	/// Performs the same lookup as AccessManageArchiveHandler. The On helpers call it for their
	/// null test before calling Access.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IManagedManageArchiveHandler ToManageArchiveHandler(ManageArchiveHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IManagedManageArchiveHandler)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the handle that already exists, so the root must have been
	/// initialized with a handle first. The handle value in the word does not change.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ManageArchiveHandlerRoot* SetManageArchiveHandler(ManageArchiveHandlerRoot* b, IManagedManageArchiveHandler t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	/// <summary>
	/// Returns the heatmap handler target, which is null until SetHeatmapResponseHandler has run.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IHeatmapProviderResponseHandler AccessHeatmapResponseHandler(HeatmapResponseHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IHeatmapProviderResponseHandler)gCHandle.Target;
	}

	/// <summary>
	/// Swaps the target without allocating, so earlier copies of the handle value see the new
	/// handler.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static HeatmapResponseHandlerRoot* SetHeatmapResponseHandler(HeatmapResponseHandlerRoot* b, IHeatmapProviderResponseHandler t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	/// <summary>
	/// Releases the handle and zeroes the word. Access must not be called afterwards.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHeatmapResponseHandler(HeatmapResponseHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	/// <summary>
	/// Allocates a handle with a null target, so Set can later fill it in place and Access returns
	/// null until then.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static HeatmapResponseHandlerRoot* InitHeatmapResponseHandler(HeatmapResponseHandlerRoot* b)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)value;
		return b;
	}

	/// <summary>
	/// Returns the external-service handler, or null when no target is set.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IManagedExternalServiceReportHandler AccessExternalServiceReportHandler(ExternalServiceReportHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IManagedExternalServiceReportHandler)gCHandle.Target;
	}

	/// <summary>
	/// Same lookup as AccessExternalServiceReportHandler, used by the On helpers for the null test.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IManagedExternalServiceReportHandler ToExternalServiceReportHandler(ExternalServiceReportHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IManagedExternalServiceReportHandler)gCHandle.Target;
	}

	/// <summary>
	/// Retargets the existing handle. The root must already hold an allocated handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ExternalServiceReportHandlerRoot* SetExternalServiceReportHandler(ExternalServiceReportHandlerRoot* b, IManagedExternalServiceReportHandler t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	/// <summary>
	/// Returns the VCA report handler, or null when no target is set.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IManagedVcaReportHandler AccessVcaReportHandler(VcaReportHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IManagedVcaReportHandler)gCHandle.Target;
	}

	/// <summary>
	/// Same lookup as AccessVcaReportHandler, used as the guard in OnVcaReportProgress and
	/// OnVcaReportCompleted.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IManagedVcaReportHandler ToVcaReportHandler(VcaReportHandlerRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (IManagedVcaReportHandler)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target in place, so the wrappers' callbacks begin forwarding to t.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static VcaReportHandlerRoot* SetVcaReportHandler(VcaReportHandlerRoot* b, IManagedVcaReportHandler t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	/// <summary>
	/// Returns the notification args object referenced by the root's handle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ChannelNotificationEventArgs GetChannelNotificationArgs(ChannelNotificationArgsRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (ChannelNotificationEventArgs)gCHandle.Target;
	}

	/// <summary>
	/// Frees the args handle and zeroes the word.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeChannelNotificationArgs(ChannelNotificationArgsRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	/// <summary>
	/// Reads the same target as GetCapabilitiesChangedArgs.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ChannelCapabilitiesChangedEventArgs AccessCapabilitiesChangedArgs(CapabilitiesChangedArgsRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (ChannelCapabilitiesChangedEventArgs)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static ChannelCapabilitiesChangedEventArgs GetCapabilitiesChangedArgs(CapabilitiesChangedArgsRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		return (ChannelCapabilitiesChangedEventArgs)gCHandle.Target;
	}

	/// <summary>
	/// Stores t as the handle's target, so a root initialized by InitCapabilitiesChangedArgs starts
	/// returning t.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static CapabilitiesChangedArgsRoot* SetCapabilitiesChangedArgs(CapabilitiesChangedArgsRoot* b, ChannelCapabilitiesChangedEventArgs t)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return b;
	}

	/// <summary>
	/// Releases the args handle. The action's destroy path ends here.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeCapabilitiesChangedArgs(CapabilitiesChangedArgsRoot* b)
	{
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	/// <summary>
	/// Starts the root with an empty handle, so the args can be attached later through
	/// SetCapabilitiesChangedArgs.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static CapabilitiesChangedArgsRoot* InitCapabilitiesChangedArgs(CapabilitiesChangedArgsRoot* b)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)b = (int)value;
		return b;
	}

	/// <summary>
	/// This layout differs from the handler lists. The first four words are cleared, word 4 is set
	/// to 10, and word 5, the buffer freed by DestroyPolicyBlockList, starts null.
	/// </summary>
	internal unsafe static PolicyBlockList* InitPolicyBlockList(PolicyBlockList* b)
	{
		*(int*)b = 0;
		*((int*)b + 1) = 0;
		*((int*)b + 2) = 0;
		*((int*)b + 3) = 0;
		*((int*)b + 4) = 10;
		*((int*)b + 5) = 0;
		return b;
	}

	/// <summary>
	/// Grows the array by one and takes the returned old count as the new slot's index. If that
	/// index is not below the count now stored in word 1, E_INVALIDARG is thrown. Items are 24
	/// bytes long, so with 3 items the new slot is index 3, at buffer plus 72.
	/// </summary>
	internal unsafe static ExternalServiceData.CReportRequest.CItem* AddReportRequestItem(ReportItemArray* b)
	{
		uint num = AddReportRequestSlot((ReportRequestArray*)b);
		if (num >= (uint)(*((int*)b + 1)))
		{
			AtlThrow(E_INVALIDARG);
		}
		return (ExternalServiceData.CReportRequest.CItem*)((int)(num * 24u) + *(int*)b);
	}

	/// <summary>
	/// Same zeroed layout with block size 10 in word 5 as the notification handler lists.
	/// </summary>
	internal unsafe static HeatmapRequestList* InitHeatmapRequestList(HeatmapRequestList* b)
	{
		*(int*)b = 0;
		*((int*)b + 1) = 0;
		*((int*)b + 2) = 0;
		*((int*)b + 3) = 0;
		*((int*)b + 4) = 0;
		*((int*)b + 5) = 10;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeChannelNotificationsHandler(ChannelNotificationsHandlerRoot* b)
	{
		// Frees the handle and zeroes the word.
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeChannelCapabilitiesHandler(ChannelCapabilitiesRoot* b)
	{
		// Frees the handle and zeroes the word.
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeManageArchiveHandler(ManageArchiveHandlerRoot* b)
	{
		// Frees the handle and zeroes the word, which detaches the manage-archive handler.
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeExternalServiceReportHandler(ExternalServiceReportHandlerRoot* b)
	{
		// Frees the handle and zeroes the word.
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeVcaReportHandler(VcaReportHandlerRoot* b)
	{
		// Frees the handle and zeroes the word.
		IntPtr value = new IntPtr(*(int*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal unsafe static void RemoveObjectsAt(ObjectArrayHolder* b, uint iElement, uint nCount)
	{
		// The end index is checked for unsigned wrap-around: a sum smaller than either operand
		// means overflow, and that falls through to E_INVALIDARG.
		uint num = iElement + nCount;
		if (num >= iElement && num >= nCount)
		{
			uint num2 = (uint)(*((int*)b + 1));
			// Example with a count of 10, iElement 2 and nCount 3: the end is 5 and five trailing
			// entries remain. Entries 2 to 4 are destroyed, entries 5 to 9 move down to index 2,
			// and the count becomes 7. Elements are 4 bytes wide. An end past the count throws.
			if (num <= num2)
			{
				uint num3 = num2 - num;
				DestroyObjects((int)(iElement * 4) + *(int*)b, nCount);
				if (num3 > 0)
				{
					int num4 = *(int*)b;
					MoveObjects(num4 + (int)(iElement * 4), (int)(num * 4) + num4, num3);
				}
				*((int*)b + 1) = *((int*)b + 1) - (int)nCount;
				return;
			}
		}
		AtlThrow(E_INVALIDARG);
	}

	internal unsafe static __POSITION* SetMapEntry(StringBufferMap* b, char* key, ElementBuffer* value)
	{
		// An existing pair is updated in place. A missing key creates a new pair from key and
		// value.
		ArrayHeader2.CPair* ptr = (ArrayHeader2.CPair*)LookupPair((ArrayHeader2*)b, key);
		if (ptr == null)
		{
			return (__POSITION*)CreatePair((ArrayHeader2*)b, key, value);
		}
		ElementBuffer* ptr2 = (ElementBuffer*)((int)ptr + 4);
		// Assigning a pair's own buffer to itself is skipped, because clearing the buffer first
		// would lose the data to be copied.
		if ((nint)ptr2 != (nint)value)
		{
			RemoveAllElements(ptr2, false);
			CopyObjectArray((ObjectArrayHolder*)ptr2, (ObjectArrayHolder*)value);
		}
		return (__POSITION*)ptr;
	}

	/// <summary>
	/// Returns the index of the new slot, which equals the count before growth. CheckedAdd guards
	/// against the count overflowing, and a failed resize throws out-of-memory.
	/// </summary>
	internal unsafe static uint AddReportRequestSlot(ReportRequestArray* b)
	{
		uint num = (uint)(*((int*)b + 1));
		uint result = num;
		if (!SetArraySize(b, CheckedAdd(num, 1u), -1))
		{
			AtlThrow(E_OUTOFMEMORY);
		}
		return result;
	}

	/// <summary>
	/// Walks the buffer in 20-byte steps and destroys each item, then frees the buffer. A count of
	/// zero skips the loop but still frees the buffer.
	/// </summary>
	internal unsafe static void DestroySearchRequestArray(SearchRequestArray* b)
	{
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			uint num2 = (uint)(*((int*)b + 1));
			CExternalServiceSearchRequest.CItem* value = (CExternalServiceSearchRequest.CItem*)num;
			if (0 < num2)
			{
				CExternalServiceSearchRequest.CItem* ptr = value;
				uint num3 = num2;
				do
				{
					DestroySearchRequestItem(ptr, 0u);
					ptr = (CExternalServiceSearchRequest.CItem*)((int)ptr + 20);
					num3--;
				}
				while (num3 > 0);
			}
			free((void*)(*(int*)b));
		}
	}

	/// <summary>
	/// Same search as FindConnectionStatusHandler. It starts at the head or after posStartAfter,
	/// compares the managed targets of the node roots at offset 8, and returns null when there is
	/// no match.
	/// </summary>
	internal unsafe static __POSITION* FindChannelCapabilitiesHandler(ChannelCapabilitiesRootList* b, ChannelCapabilitiesRoot* element, __POSITION* posStartAfter)
	{
		ChannelCapabilitiesRootList.CNode* ptr;
		if (posStartAfter == null)
		{
			ptr = (ChannelCapabilitiesRootList.CNode*)(*(int*)b);
		}
		else
		{
			ptr = (ChannelCapabilitiesRootList.CNode*)(*(int*)posStartAfter);
		}
		while (ptr != null)
		{
			if (GetChannelCapabilitiesChangedHandler((ChannelCapabilitiesRoot*)((int)ptr + 8)) == GetChannelCapabilitiesChangedHandler(element))
			{
				return (__POSITION*)ptr;
			}
			ptr = (ChannelCapabilitiesRootList.CNode*)(*(int*)ptr);
		}
		return null;
	}
}
