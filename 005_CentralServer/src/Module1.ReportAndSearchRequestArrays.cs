internal partial class Module1
{
	/// <summary>
	/// Searches the list for a node whose stored root resolves, through
	/// GetChannelNotificationsHandler, to the same managed object as element. Matching is by object
	/// identity, not by root address. With no posStartAfter the walk starts at the head pointer
	/// stored at the start of the list. Otherwise it starts at the node after posStartAfter, so
	/// passing the previous result finds later matches. Returns the matching node as a position, or
	/// null when the chain ends.
	/// </summary>
	internal static unsafe __POSITION* FindNodeByElement(NativeLists.ChannelNotificationsRootList* list, ChannelNotificationsRoot* element, __POSITION* posStartAfter)
	{
		NativeLists.ChannelNotificationsRootList.CNode* node;
		if (posStartAfter == null)
		{
			node = *(NativeLists.ChannelNotificationsRootList.CNode**)list;
		}
		else
		{
			node = *(NativeLists.ChannelNotificationsRootList.CNode**)posStartAfter;
		}
		while (node != null)
		{
			// The element is embedded 8 bytes into each node and the next pointer sits at offset
			// 0, which is what the walk reads. If both handles have no target, the two null
			// references compare equal and count as a match.
			if (object.ReferenceEquals(GetChannelNotificationsHandler((ChannelNotificationsRoot*)((nint)node + 8)), GetChannelNotificationsHandler(element)))
			{
				return (__POSITION*)node;
			}
			node = *(NativeLists.ChannelNotificationsRootList.CNode**)node;
		}
		return null;
	}

	/// <summary>
	/// Same search as the channel-notifications overload, but identity comes from
	/// GetDomainStatusHandler on each node's embedded handle.
	/// </summary>
	internal static unsafe __POSITION* FindNodeByElement(NativeLists.DomainHandleList* list, DomainStatusHandle* element, __POSITION* posStartAfter)
	{
		NativeLists.DomainHandleList.CNode* node;
		if (posStartAfter == null)
		{
			node = *(NativeLists.DomainHandleList.CNode**)list;
		}
		else
		{
			node = *(NativeLists.DomainHandleList.CNode**)posStartAfter;
		}
		while (node != null)
		{
			if (object.ReferenceEquals(GetDomainStatusHandler((DomainStatusHandle*)((nint)node + 8)), GetDomainStatusHandler(element)))
			{
				return (__POSITION*)node;
			}
			node = *(NativeLists.DomainHandleList.CNode**)node;
		}
		return null;
	}

	/// <summary>
	/// Same search as the channel-notifications overload, but identity comes from
	/// GetMapStatusHandler on each node's embedded handle.
	/// </summary>
	internal static unsafe __POSITION* FindNodeByElement(NativeLists.NodeHandleList* list, MapStatusHandle* element, __POSITION* posStartAfter)
	{
		NativeLists.NodeHandleList.CNode* node;
		if (posStartAfter == null)
		{
			node = *(NativeLists.NodeHandleList.CNode**)list;
		}
		else
		{
			node = *(NativeLists.NodeHandleList.CNode**)posStartAfter;
		}
		while (node != null)
		{
			if (object.ReferenceEquals(GetMapStatusHandler((MapStatusHandle*)((nint)node + 8)), GetMapStatusHandler(element)))
			{
				return (__POSITION*)node;
			}
			node = *(NativeLists.NodeHandleList.CNode**)node;
		}
		return null;
	}

	/// <summary>
	/// Destroys each notification method held in the array's buffer, then frees the buffer. The
	/// item count comes from offset 4 and items are 8 bytes apart. DestroyNotificationMethod gets
	/// flag 0, so items are torn down in place and only the whole buffer is freed afterwards.
	/// Nothing happens when the data pointer is null.
	/// </summary>
	internal static unsafe void ReleaseNotificationMethods(NativeLists.AtlPointerArray* array)
	{
		CentralServer.TwoFactorAuth.CNotificationMethod* data = *(CentralServer.TwoFactorAuth.CNotificationMethod**)array;
		if (data != null)
		{
			uint count = *(uint*)((nint)array + 4);
			CentralServer.TwoFactorAuth.CNotificationMethod* item = data;
			for (uint remaining = count; remaining > 0u; remaining--)
			{
				DestroyNotificationMethod(item, 0u);
				item = (CentralServer.TwoFactorAuth.CNotificationMethod*)((nint)item + 8);
			}
			free(data);
		}
	}

	/// <summary>
	/// Converts a pair of spans into fractional days for the two output slots. When both spans are
	/// zero, both outputs are -1.0. Otherwise from is converted directly and a zero to becomes 1.0.
	/// Example: from of 36 hours with to of zero gives 1.5 and 1.0; from of zero with to of 12
	/// hours gives 0.0 and 0.5.
	/// </summary>
	internal static unsafe void ConvertTimeSpansToDays(System.TimeSpan from, System.TimeSpan to, double* convertedFrom, double* convertedTo)
	{
		if (from == System.TimeSpan.Zero && to == System.TimeSpan.Zero)
		{
			*convertedTo = -1.0;
			*convertedFrom = -1.0;
		}
		else
		{
			*convertedFrom = from.TotalDays;
			double convertedToValue;
			if (to == System.TimeSpan.Zero)
			{
				convertedToValue = 1.0;
			}
			else
			{
				convertedToValue = to.TotalDays;
			}
			*convertedTo = convertedToValue;
		}
	}

	/// <summary>
	/// Allocates a normal GCHandle that has no target yet and writes its IntPtr into the first slot
	/// of root. Returns root so the call can be chained. The handle stays allocated until something
	/// frees it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe GcRootHandle* AllocGCHandle(GcRootHandle* root)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)root = handle;
		return root;
	}

	/// <summary>
	/// Recovers the managed handler from a root by reading its first 32 bits as a GCHandle value
	/// and casting the target. A zero value makes the GCHandle conversion throw
	/// InvalidOperationException. A target of another type makes the cast throw
	/// InvalidCastException. A handle with no target returns null.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe Quanelin.IChannelNotificationsHandler GetChannelNotificationsHandler(ChannelNotificationsRoot* root)
	{
		System.IntPtr handle = new System.IntPtr(*(int*)root);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
		return (Quanelin.IChannelNotificationsHandler)gcHandle.Target;
	}

	/// <summary>
	/// Same lookup as GetChannelNotificationsHandler, yielding the capabilities-changed handler.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe Quanelin.IChannelCapabilitiesChangedHandler GetChannelCapabilitiesChangedHandler(ChannelCapabilitiesRoot* root)
	{
		System.IntPtr handle = new System.IntPtr(*(int*)root);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
		return (Quanelin.IChannelCapabilitiesChangedHandler)gcHandle.Target;
	}

	/// <summary>
	/// Empties the buffer in one of two ways. With bKeepBuffer, the last element is removed
	/// repeatedly, and the count at offset 4 is reread on each pass, so elements go from the end
	/// while the allocation stays. Otherwise SetArrayCount is asked for a count of zero, with -1 as
	/// its grow setting.
	/// </summary>
	internal static unsafe void RemoveAllElements(NativeLists.ElementBuffer* buffer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bKeepBuffer)
	{
		if (bKeepBuffer)
		{
			uint count;
			while ((count = *(uint*)((nint)buffer + 4)) != 0u)
			{
				RemoveElementsAt((NativeLists.ObjectArrayHolder*)buffer, count - 1u, 1u);
			}
			return;
		}
		SetArrayCount((NativeLists.ObjectArrayHolder*)buffer, 0u, -1);
	}

	/// <summary>
	/// Returns a node to the list's free chain. The node's first word gets the old free head from
	/// offset 16 and the node becomes the new head. Then the element count at offset 8 drops by
	/// one. The node's neighbours are not touched here and its element is not destroyed. When the
	/// count reaches zero, RemoveAllNodes resets the whole list.
	/// </summary>
	internal static unsafe void ReleaseNode(NativeLists.RefCountedList* list, NativeLists.RefCountedList.CNode* pNode)
	{
		*(void**)pNode = *(void**)((nint)list + 16);
		*(void**)((nint)list + 16) = pNode;
		*(int*)((nint)list + 8) = *(int*)((nint)list + 8) - 1;
		if (*(int*)((nint)list + 8) == 0)
		{
			RemoveAllNodes(list);
		}
	}

	/// <summary>
	/// Grows the buffer of 12-byte report counters so it holds at least nNewSize items; the item
	/// count at offset 4 is left unchanged. Offset 8 holds the capacity and offset 12 the grow
	/// step. Returns true when no growth is needed or growth succeeds, and false when calloc fails.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EnsureReportCounterCapacity(NativeLists.ReportCounterArray* array, uint nNewSize)
	{
		uint maxSize = *(uint*)((nint)array + 8);
		if (nNewSize > maxSize)
		{
			uint growBy = *(uint*)((nint)array + 12);
			if (*(void**)array == null)
			{
				// A first allocation takes the larger of nNewSize and the grow step; for example,
				// step 16 with a request of 5 gives 16 slots.
				uint allocSize = growBy <= nNewSize ? nNewSize : growBy;
				void* data = calloc(allocSize, 12u);
				*(void**)array = data;
				if (data == null)
				{
					return false;
				}
				*(uint*)((nint)array + 8) = allocSize;
			}
			else
			{
				// With no grow step set, capacity grows by half, or by the shortfall if that is
				// larger. Example: capacity 10 with request 12 gives step 5 and 15 slots, while
				// request 30 gives step 20 and 30 slots.
				if (growBy == 0u)
				{
					growBy = maxSize >> 1;
					uint needed = nNewSize - maxSize;
					if (needed > growBy)
					{
						growBy = needed;
					}
				}
				uint grownSize = growBy + maxSize;
				uint allocSize = nNewSize >= grownSize ? nNewSize : grownSize;
				VcaData.CReportCounter* newData = (VcaData.CReportCounter*)calloc(allocSize, 12u);
				if (newData == null)
				{
					return false;
				}
				// Existing items are copied bytewise into the new zeroed buffer before the old one
				// is freed. When calloc fails, the old buffer and capacity are left as they were.
				CopyReportCounters(newData, *(VcaData.CReportCounter**)array, *(uint*)((nint)array + 4));
				free(*(void**)array);
				*(void**)array = newData;
				*(uint*)((nint)array + 8) = allocSize;
			}
		}
		return true;
	}

	/// <summary>
	/// Sets the item count of a 24-byte report-request array, constructing or destroying items at
	/// the tail so only the first count slots hold live items. An nGrowBy of -1 keeps the stored
	/// grow step at offset 12.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool SetArraySize(NativeLists.ReportRequestArray* array, uint nNewSize, int nGrowBy)
	{
		if (nGrowBy != -1)
		{
			*(int*)((nint)array + 12) = nGrowBy;
		}
		// A size of zero destroys every live item, frees the buffer and zeroes both count and
		// capacity.
		if (nNewSize == 0u)
		{
			ExternalServiceData.CReportRequest.CItem* data = *(ExternalServiceData.CReportRequest.CItem**)array;
			if (data != null)
			{
				DestroyReportRequestItems(data, *(uint*)((nint)array + 4));
				free(data);
				*(void**)array = null;
			}
			*(int*)((nint)array + 4) = 0;
			*(int*)((nint)array + 8) = 0;
		}
		else if (nNewSize <= *(uint*)((nint)array + 8))
		{
			uint count = *(uint*)((nint)array + 4);
			nint data = (nint)(*(void**)array);
			// Within capacity, only the tail changes. Raising the count from 3 to 5 constructs two
			// items starting 72 bytes into the buffer, and lowering it from 5 to 3 destroys the
			// two items from that point.
			if (nNewSize > count)
			{
				ConstructReportRequestItems((ExternalServiceData.CReportRequest.CItem*)(data + (nint)(count * 24u)), nNewSize - count);
			}
			else if (count > nNewSize)
			{
				DestroyReportRequestItems((ExternalServiceData.CReportRequest.CItem*)(data + (nint)(nNewSize * 24u)), count - nNewSize);
			}
			*(uint*)((nint)array + 4) = nNewSize;
		}
		else
		{
			// Past capacity, the buffer is grown first. If that fails, false is returned with the
			// count untouched; otherwise new items are constructed after the old count.
			if (!EnsureReportRequestCapacity(array, nNewSize))
			{
				return false;
			}
			uint count = *(uint*)((nint)array + 4);
			nint data = (nint)(*(void**)array);
			ConstructReportRequestItems((ExternalServiceData.CReportRequest.CItem*)(data + (nint)(count * 24u)), nNewSize - count);
			*(uint*)((nint)array + 4) = nNewSize;
		}
		return true;
	}

	/// <summary>
	/// Runs DestructReportRequestItem on nElements consecutive 24-byte items starting at pElements;
	/// the storage itself is not freed.
	/// </summary>
	internal static unsafe void DestroyReportRequestItems(ExternalServiceData.CReportRequest.CItem* pElements, uint nElements)
	{
		ExternalServiceData.CReportRequest.CItem* item = pElements;
		for (uint remaining = nElements; remaining > 0u; remaining--)
		{
			DestructReportRequestItem(item);
			item = (ExternalServiceData.CReportRequest.CItem*)((nint)item + 24);
		}
	}

	/// <summary>
	/// Same growth rule as EnsureReportCounterCapacity, for 8-byte subscription items copied with
	/// CopySubscriptionItems.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EnsureSubscriptionsCapacity(NativeLists.SubscriptionsArray* array, uint nNewSize)
	{
		uint maxSize = *(uint*)((nint)array + 8);
		if (nNewSize > maxSize)
		{
			uint growBy = *(uint*)((nint)array + 12);
			if (*(void**)array == null)
			{
				uint allocSize = growBy <= nNewSize ? nNewSize : growBy;
				void* data = calloc(allocSize, 8u);
				*(void**)array = data;
				if (data == null)
				{
					return false;
				}
				*(uint*)((nint)array + 8) = allocSize;
			}
			else
			{
				if (growBy == 0u)
				{
					growBy = maxSize >> 1;
					uint needed = nNewSize - maxSize;
					if (needed > growBy)
					{
						growBy = needed;
					}
				}
				uint grownSize = growBy + maxSize;
				uint allocSize = nNewSize >= grownSize ? nNewSize : grownSize;
				ClientSessions.CExternalServiceSubscriptionsData.CItem* newData = (ClientSessions.CExternalServiceSubscriptionsData.CItem*)calloc(allocSize, 8u);
				if (newData == null)
				{
					return false;
				}
				CopySubscriptionItems(newData, *(ClientSessions.CExternalServiceSubscriptionsData.CItem**)array, *(uint*)((nint)array + 4));
				free(*(void**)array);
				*(void**)array = newData;
				*(uint*)((nint)array + 8) = allocSize;
			}
		}
		return true;
	}

	/// <summary>
	/// For each 24-byte item, reads the 32-bit value stored at offset 8 and passes
	/// ReleaseStringData the address 16 bytes below it. Nothing else in the items is released and
	/// their storage is not freed.
	/// </summary>
	internal static unsafe void DestroyVcaCounterDataItems(ClientSessions.CVcaCounterData* pElements, uint nElements)
	{
		nint field = (nint)pElements + 8;
		for (uint remaining = nElements; remaining > 0u; remaining--)
		{
			ReleaseStringData(*(int*)field - 16);
			field = field + 24;
		}
	}

	/// <summary>
	/// Same growth rule as EnsureReportCounterCapacity, for 20-byte search-request items copied
	/// with CopySearchRequestItems.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EnsureSearchRequestCapacity(NativeLists.SearchRequestArray* array, uint nNewSize)
	{
		uint maxSize = *(uint*)((nint)array + 8);
		if (nNewSize > maxSize)
		{
			uint growBy = *(uint*)((nint)array + 12);
			if (*(void**)array == null)
			{
				uint allocSize = growBy <= nNewSize ? nNewSize : growBy;
				void* data = calloc(allocSize, 20u);
				*(void**)array = data;
				if (data == null)
				{
					return false;
				}
				*(uint*)((nint)array + 8) = allocSize;
			}
			else
			{
				if (growBy == 0u)
				{
					growBy = maxSize >> 1;
					uint needed = nNewSize - maxSize;
					if (needed > growBy)
					{
						growBy = needed;
					}
				}
				uint grownSize = growBy + maxSize;
				uint allocSize = nNewSize >= grownSize ? nNewSize : grownSize;
				ClientSessions.CExternalServiceSearchRequest.CItem* newData = (ClientSessions.CExternalServiceSearchRequest.CItem*)calloc(allocSize, 20u);
				if (newData == null)
				{
					return false;
				}
				CopySearchRequestItems(newData, *(ClientSessions.CExternalServiceSearchRequest.CItem**)array, *(uint*)((nint)array + 4));
				free(*(void**)array);
				*(void**)array = newData;
				*(uint*)((nint)array + 8) = allocSize;
			}
		}
		return true;
	}

	/// <summary>
	/// Appends every element of plNew to the tail of list, keeping plNew's order. A null plNew
	/// leads to ThrowHResult with E_FAIL before any walk starts.
	/// </summary>
	internal static unsafe void AppendNodeList(NativeLists.ChannelCapabilitiesRootList* list, NativeLists.ChannelCapabilitiesRootList* plNew)
	{
		if (plNew == null)
		{
			ThrowHResult(E_FAIL);
		}
		__POSITION* position = *(__POSITION**)plNew;
		while (position != null)
		{
			NativeLists.ChannelCapabilitiesRootList.CNode* node = (NativeLists.ChannelCapabilitiesRootList.CNode*)position;
			// The next position is read before AddNodeTail runs, so the walk does not depend on
			// anything AddNodeTail changes in list. The element passed is the one embedded 8 bytes
			// into the node.
			position = *(__POSITION**)position;
			AddNodeTail(list, (ChannelCapabilitiesRoot*)((nint)node + 8));
		}
	}

	/// <summary>
	/// Frees the GC handle held in the node's element, then pushes the node onto the free chain at
	/// offset 16 and decrements the count at offset 8. When the count reaches zero, RemoveAllNodes
	/// resets the list. Unlinking the node from its neighbours is not done here.
	/// </summary>
	internal static unsafe void RemoveNode(NativeLists.ChannelCapabilitiesRootList* list, NativeLists.ChannelCapabilitiesRootList.CNode* pNode)
	{
		FreeGCHandle((ChannelCapabilitiesRoot*)((nint)pNode + 8));
		*(void**)pNode = *(void**)((nint)list + 16);
		*(void**)((nint)list + 16) = pNode;
		*(int*)((nint)list + 8) = *(int*)((nint)list + 8) - 1;
		if (*(int*)((nint)list + 8) == 0)
		{
			RemoveAllNodes(list);
		}
	}

	/// <summary>
	/// Same append as AppendNodeList, for the notifications list.
	/// </summary>
	internal static unsafe void AppendPositionList(NativeLists.ChannelNotificationsRootList* list, NativeLists.ChannelNotificationsRootList* plNew)
	{
		if (plNew == null)
		{
			ThrowHResult(E_FAIL);
		}
		__POSITION* position = *(__POSITION**)plNew;
		while (position != null)
		{
			NativeLists.ChannelNotificationsRootList.CNode* node = (NativeLists.ChannelNotificationsRootList.CNode*)position;
			position = *(__POSITION**)position;
			AddNodeTail(list, (ChannelNotificationsRoot*)((nint)node + 8));
		}
	}

	/// <summary>
	/// Same release as RemoveNode, for the notifications list: the element's GC handle is freed
	/// before the node is recycled.
	/// </summary>
	internal static unsafe void RemoveCNode(NativeLists.ChannelNotificationsRootList* list, NativeLists.ChannelNotificationsRootList.CNode* pNode)
	{
		FreeGCHandle((ChannelNotificationsRoot*)((nint)pNode + 8));
		*(void**)pNode = *(void**)((nint)list + 16);
		*(void**)((nint)list + 16) = pNode;
		*(int*)((nint)list + 8) = *(int*)((nint)list + 8) - 1;
		if (*(int*)((nint)list + 8) == 0)
		{
			RemoveAllNodes(list);
		}
	}

	/// <summary>
	/// Assigns into an optional-style holder whose engaged flag is the byte at offset 24. An
	/// engaged holder gets a member-wise copy over its existing value. An empty holder is
	/// constructed in place from _Right, and the flag is set only after construction returns.
	/// </summary>
	internal static unsafe void AssignCloudConnectionData(std.OptionalCloudConnectionData* target, ServerConnection.CCloudConnectionData* _Right)
	{
		if (*(byte*)((nint)target + 24) != 0)
		{
			CopyCloudConnectionData((ServerConnection.CCloudConnectionData*)target, _Right);
		}
		else
		{
			ConstructCloudConnectionData((ServerConnection.CCloudConnectionData*)target, _Right);
			*(byte*)((nint)target + 24) = 1;
		}
	}

	/// <summary>
	/// Destructs one 24-byte report-request item and, when bit 0 of flags is set, also frees its
	/// storage. The item address is returned either way, so a caller that set bit 0 must not use it
	/// further.
	/// </summary>
	internal static unsafe void* DestroyReportRequestItem(ExternalServiceData.CReportRequest.CItem* item, uint flags)
	{
		DestructReportRequestItem(item);
		if ((flags & 1u) != 0u)
		{
			delete(item, 24u);
		}
		return item;
	}

	/// <summary>
	/// Frees the buffer pointed to at offset 4 of the 20-byte search-request item if it is
	/// non-null. When bit 0 of flags is set, it also frees the item itself. The item address is
	/// returned in both cases.
	/// </summary>
	internal static unsafe void* DestroySearchRequestItem(ClientSessions.CExternalServiceSearchRequest.CItem* item, uint flags)
	{
		void* buffer = *(void**)((nint)item + 4);
		if (buffer != null)
		{
			free(buffer);
		}
		if ((flags & 1u) != 0u)
		{
			delete(item, 20u);
		}
		return item;
	}

	/// <summary>
	/// Copies the two string references at offsets 0 and 4 through AssignStringRef, then copies the
	/// four 32-bit values at offsets 8 to 20 directly. Returns target for chaining.
	/// </summary>
	internal static unsafe ServerConnection.CCloudConnectionData* CopyCloudConnectionData(ServerConnection.CCloudConnectionData* target, ServerConnection.CCloudConnectionData* source)
	{
		AssignStringRef((NativeLists.StringRef*)target, (NativeLists.StringRef*)source);
		AssignStringRef((NativeLists.StringRef*)((nint)target + 4), (NativeLists.StringRef*)((nint)source + 4));
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)((nint)target + 12) = *(int*)((nint)source + 12);
		*(int*)((nint)target + 16) = *(int*)((nint)source + 16);
		*(int*)((nint)target + 20) = *(int*)((nint)source + 20);
		return target;
	}

	internal static unsafe void CopySearchRequestItems(ClientSessions.CExternalServiceSearchRequest.CItem* pDest, ClientSessions.CExternalServiceSearchRequest.CItem* pSrc, uint nElements)
	{
		// The byte count is nElements times the 20-byte item size, and source and destination are
		// given the same size.
		uint size = nElements * 20u;
		// Result codes from SecureMemoryCopy map onto HRESULTs. 0 and 80 are treated as success,
		// 12 as out of memory, 22 and 34 as invalid argument, and anything else as E_FAIL.
		switch (SecureMemoryCopy(pDest, size, pSrc, size))
		{
		case 0:
		case 80:
			break;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	/// <summary>
	/// Same copy and result mapping as CopySearchRequestItems, with 8-byte items.
	/// </summary>
	internal static unsafe void CopySubscriptionItems(ClientSessions.CExternalServiceSubscriptionsData.CItem* pDest, ClientSessions.CExternalServiceSubscriptionsData.CItem* pSrc, uint nElements)
	{
		uint size = nElements * 8u;
		switch (SecureMemoryCopy(pDest, size, pSrc, size))
		{
		case 0:
		case 80:
			break;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	/// <summary>
	/// Same copy and result mapping as CopySearchRequestItems, with 12-byte report counters.
	/// </summary>
	internal static unsafe void CopyReportCounters(VcaData.CReportCounter* pDest, VcaData.CReportCounter* pSrc, uint nElements)
	{
		uint size = nElements * 12u;
		switch (SecureMemoryCopy(pDest, size, pSrc, size))
		{
		case 0:
		case 80:
			break;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	/// <summary>
	/// Same allocation as AllocGCHandle: a targetless normal handle is written into root, and root
	/// is returned.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe GcRootHandleB* AllocGcRootHandleB(GcRootHandleB* root)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)root = handle;
		return root;
	}

	/// <summary>
	/// Same allocation as AllocGCHandle: a targetless normal handle is written into root, and root
	/// is returned.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe GcRootHandleC* AllocGcRootHandleC(GcRootHandleC* root)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)root = handle;
		return root;
	}

	/// <summary>
	/// Clears a tree-based container and releases its block storage. Offset 0 holds the root,
	/// offset 20 the node used as the empty marker, offset 4 the count and offset 12 the chain of
	/// blocks. Afterwards the block chain and the slot at offset 8 are cleared and the root points
	/// at the marker again, so the container reads as empty.
	/// </summary>
	internal static unsafe void ResetArray(NativeLists.ArrayHeader2* header)
	{
		NativeLists.ArrayHeader2.CNode* root = *(NativeLists.ArrayHeader2.CNode**)header;
		// Tree nodes are destroyed only when the root differs from the marker node, and this runs
		// while the blocks are still allocated.
		if (root != *(NativeLists.ArrayHeader2.CNode**)((nint)header + 20))
		{
			DestroyTreeNodes(header, root);
		}
		*(int*)((nint)header + 4) = 0;
		NativeLists.CAtlPlex* block = *(NativeLists.CAtlPlex**)((nint)header + 12);
		// Each block's first word links to the next block, so that link is read before the block
		// is freed.
		while (block != null)
		{
			NativeLists.CAtlPlex* next = *(NativeLists.CAtlPlex**)block;
			free(block);
			block = next;
		}
		*(void**)((nint)header + 12) = null;
		*(void**)((nint)header + 8) = null;
		*(void**)header = *(void**)((nint)header + 20);
	}

	/// <summary>
	/// Same growth rule as EnsureReportCounterCapacity, for 24-byte report-request items.
	/// SetArraySize calls it before constructing new items past capacity.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EnsureReportRequestCapacity(NativeLists.ReportRequestArray* array, uint nNewSize)
	{
		uint maxSize = *(uint*)((nint)array + 8);
		if (nNewSize > maxSize)
		{
			uint growBy = *(uint*)((nint)array + 12);
			if (*(void**)array == null)
			{
				uint allocSize = growBy <= nNewSize ? nNewSize : growBy;
				void* data = calloc(allocSize, 24u);
				*(void**)array = data;
				if (data == null)
				{
					return false;
				}
				*(uint*)((nint)array + 8) = allocSize;
			}
			else
			{
				if (growBy == 0u)
				{
					growBy = maxSize >> 1;
					uint needed = nNewSize - maxSize;
					if (needed > growBy)
					{
						growBy = needed;
					}
				}
				uint grownSize = growBy + maxSize;
				uint allocSize = nNewSize >= grownSize ? nNewSize : grownSize;
				ExternalServiceData.CReportRequest.CItem* newData = (ExternalServiceData.CReportRequest.CItem*)calloc(allocSize, 24u);
				if (newData == null)
				{
					return false;
				}
				CopyReportRequestItems(newData, *(ExternalServiceData.CReportRequest.CItem**)array, *(uint*)((nint)array + 4));
				free(*(void**)array);
				*(void**)array = newData;
				*(uint*)((nint)array + 8) = allocSize;
			}
		}
		return true;
	}

	/// <summary>
	/// Refills the free chain at offset 16, but only when it is empty. AllocPlex links a new block
	/// into the chain at offset 12, sized for the node count at offset 20 at 12 bytes per node. A
	/// null block leads to ThrowHResult with E_OUTOFMEMORY.
	/// </summary>
	internal static unsafe void ExtendFreeNodes(NativeLists.ChannelCapabilitiesRootList* list)
	{
		if (*(void**)((nint)list + 16) == null)
		{
			NativeLists.CAtlPlex* block = AllocPlex((NativeLists.CAtlPlex**)((nint)list + 12), *(uint*)((nint)list + 20), 12u);
			if (block == null)
			{
				ThrowHResult(E_OUTOFMEMORY);
			}
			uint blockSize = *(uint*)((nint)list + 20);
			// The nodes start 8 bytes into the block, so this addresses the last one. For a block
			// of 10 nodes it is block+116, and the loop steps down by 12 until it reaches block+8.
			NativeLists.ChannelCapabilitiesRootList.CNode* node = (NativeLists.ChannelCapabilitiesRootList.CNode*)((nint)block + (int)(blockSize * 12u) - 4);
			// Pushing from the last node back to the first leaves the lowest-address node at the
			// free head, so nodes are handed out in address order.
			for (int index = (int)blockSize - 1; index >= 0; index--)
			{
				*(void**)node = *(void**)((nint)list + 16);
				*(void**)((nint)list + 16) = node;
				node = (NativeLists.ChannelCapabilitiesRootList.CNode*)((nint)node - 12);
			}
		}
	}

	/// <summary>
	/// Same refill as ExtendFreeNodes, for the notifications list.
	/// </summary>
	internal static unsafe void ExtendFreeNodesList(NativeLists.ChannelNotificationsRootList* list)
	{
		if (*(void**)((nint)list + 16) == null)
		{
			NativeLists.CAtlPlex* block = AllocPlex((NativeLists.CAtlPlex**)((nint)list + 12), *(uint*)((nint)list + 20), 12u);
			if (block == null)
			{
				ThrowHResult(E_OUTOFMEMORY);
			}
			uint blockSize = *(uint*)((nint)list + 20);
			NativeLists.ChannelNotificationsRootList.CNode* node = (NativeLists.ChannelNotificationsRootList.CNode*)((nint)block + (int)(blockSize * 12u) - 4);
			for (int index = (int)blockSize - 1; index >= 0; index--)
			{
				*(void**)node = *(void**)((nint)list + 16);
				*(void**)((nint)list + 16) = node;
				node = (NativeLists.ChannelNotificationsRootList.CNode*)((nint)node - 12);
			}
		}
	}
}
