/*
 * Bridges native structures and managed objects for timeline, video-analytics (VCA) and
 * display-monitor data, reading and writing raw memory at fixed byte offsets. GCHandle slots hold
 * managed sinks, providers and handlers for native code: each slot is filled by an Alloc method,
 * read by a Get method, retargeted by a Set method and finally cleared by a Free method. Response
 * converters walk native linked lists into managed dictionaries and lists. Filter helpers copy
 * criteria strings into native filters and test counters and events against them. Two growable
 * native arrays, of 32-byte filters and 72-byte monitor items, share the same resize and grow
 * policy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using NativeLists;
using Quanelin;
using Quanelin.ArchiveSequenceExplorer;
using Quanelin.Displays;
using Quanelin.DomainResources;
using Quanelin.Vca;
using ClientSessions;
using CUdpVcaVideoMetaBase;
using CentralServer.Queries;
using Srv;

internal partial class Module1
{
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe SequenceExplorerSiteHandle* SetSequenceExplorerSite(SequenceExplorerSiteHandle* slot, ISequenceExplorerSite value)
	{
		// The slot holds the GCHandle as a 32-bit int written by AllocSequenceExplorerSite; it is
		// rebuilt here so that only the handle's Target changes and the slot itself stays as it
		// is.
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Target = value;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeSequenceExplorerSite(SequenceExplorerSiteHandle* slot)
	{
		// Frees the handle and zeroes the slot, so this must be the last call made on the slot.
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Free();
		*(int*)slot = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe SequenceExplorerSiteHandle* AllocSequenceExplorerSite(SequenceExplorerSiteHandle* slot)
	{
		// Allocates a normal handle with no target and stores it as an int;
		// SetSequenceExplorerSite later gives it a target.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = (int)value.ToPointer();
		return slot;
	}

	internal static unsafe void NotifyTimelineConnection(CTimelineProviderResponseHandler* handler, [MarshalAs(UnmanagedType.U1)] bool bConnected, int nConnectionResult)
	{
		// Wraps the native connection result and forwards it to the managed handler, whose
		// GCHandle slot sits 12 bytes into the native handler object.
		TimelineProviderConnectionArgs timelineProviderConnectionArgs = new TimelineProviderConnectionArgs();
		timelineProviderConnectionArgs.Connected = bConnected;
		timelineProviderConnectionArgs.Error = nConnectionResult;
		GetTimelineResponseHandler((TimelineResponseHandlerHandle*)((IntPtr)handler + 12)).OnConnectionStatusChanged(timelineProviderConnectionArgs);
	}

	internal static unsafe TimelineData ReadTimelineData(CTimelineProviderResponseHandler* handler, CReadTimelineResponseData* ResponseData)
	{
		// Keys come from the first int of each node and values from the int at node+4;
		// Dictionary.Add throws if the list holds the same key twice.
		Dictionary<ArchiveTrackStreams, int> dictionary = new Dictionary<ArchiveTrackStreams, int>();
		AuditBlock* streams = (AuditBlock*)((IntPtr)ResponseData + 16);
		__POSITION* position = (__POSITION*)GetAuditHeadPosition((AuditPolicyBlock*)streams, *(int*)streams);
		if (position != null)
		{
			do
			{
				AuditPolicyBlock.CNode* node = (AuditPolicyBlock.CNode*)position;
				// Moves to the next position before the current node is read, so the loop ends
				// once the position comes back null.
				position = (__POSITION*)GetAuditNextPosition((AuditPolicyBlock*)streams, (AuditPolicyBlock.CNode*)position);
				dictionary.Add((ArchiveTrackStreams)(*(int*)node), *(int*)((IntPtr)node + 4));
			}
			while (position != null);
		}
		// Reads three ints at offsets 40, 44 and 48, then zeroes them in the native response, so
		// the response no longer holds those values once they are in the TimelineData.
		uint nIndexID = (uint)(*(int*)((IntPtr)ResponseData + 40 + 8));
		uint nBookmarkIndex = (uint)(*(int*)((IntPtr)ResponseData + 40 + 4));
		int valueAt40 = *(int*)((IntPtr)ResponseData + 40);
		*(int*)((IntPtr)ResponseData + 40) = 0;
		*(int*)((IntPtr)ResponseData + 40 + 8) = 0;
		*(int*)((IntPtr)ResponseData + 40 + 4) = 0;
		// The remaining scalar fields at offsets 4, 8 and 12 are read as they are; those at 4 and
		// 8 are passed as unsigned.
		int valueAt12 = *(int*)((IntPtr)ResponseData + 12);
		int valueAt8 = *(int*)((IntPtr)ResponseData + 8);
		int valueAt4 = *(int*)((IntPtr)ResponseData + 4);
		return new TimelineData(valueAt40, nIndexID, nBookmarkIndex, (uint)valueAt4, (uint)valueAt8, valueAt12, dictionary);
	}

	[SecuritySafeCritical]
	internal static unsafe ITimelineProviderResponseHandler GetTimelineResponseHandler(TimelineResponseHandlerHandle* slot)
	{
		// Same handle-slot pattern as the sequence-explorer site; the cast throws if the target is
		// not an ITimelineProviderResponseHandler.
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		return (ITimelineProviderResponseHandler)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe TimelineResponseHandlerHandle* SetTimelineResponseHandler(TimelineResponseHandlerHandle* slot, ITimelineProviderResponseHandler value)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Target = value;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeTimelineResponseHandler(TimelineResponseHandlerHandle* slot)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Free();
		*(int*)slot = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe TimelineResponseHandlerHandle* AllocTimelineResponseHandler(TimelineResponseHandlerHandle* slot)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = (int)value.ToPointer();
		return slot;
	}

	internal static unsafe DateTime ToDateTime(_SYSTEMTIME* Time)
	{
		// Reads the Win32 SYSTEMTIME words year, month, day, hour, minute, second and millisecond,
		// skipping the day-of-week word at offset 4; out-of-range values make the DateTime
		// constructor throw.
		DateTime result = new DateTime(*(ushort*)Time, *(ushort*)((IntPtr)Time + 2), *(ushort*)((IntPtr)Time + 6), *(ushort*)((IntPtr)Time + 8), *(ushort*)((IntPtr)Time + 10), *(ushort*)((IntPtr)Time + 12), *(ushort*)((IntPtr)Time + 14));
		return result;
	}

	internal static unsafe void ReleaseNativeBuffer(ElementBuffer* buffer)
	{
		// The buffer's first int is the element pointer and the second is the count; the elements
		// are destroyed before the block is freed, and nothing is done when the pointer is zero.
		uint elements = (uint)(*(int*)buffer);
		if (elements != 0)
		{
			DestroyBufferElements(elements, (uint)(*(int*)((IntPtr)buffer + 4)));
			free((void*)(*(int*)buffer));
		}
	}

	internal static unsafe VcaProviderResponse ConvertVcaResponse(CVcaProviderSink* sink, CVcaProviderResponse* nativeResponse, bool* unusedFlag)
	{
		VcaProviderResponse vcaProviderResponse = new VcaProviderResponse();
		// Native layout: an int result at 0, a completion byte at 4, then the object, counter and
		// event lists at 8, 32 and 56.
		vcaProviderResponse.Result = *(int*)nativeResponse;
		vcaProviderResponse.IsCompleted = *(byte*)((IntPtr)nativeResponse + 4) != 0;
		vcaProviderResponse.Objects = ConvertObjects((ObjectNodeList*)((IntPtr)nativeResponse + 8));
		vcaProviderResponse.Counters = ConvertCounters((CounterNodeList*)((IntPtr)nativeResponse + 32));
		vcaProviderResponse.Events = ConvertEvents((EventNodeList*)((IntPtr)nativeResponse + 56));
		return vcaProviderResponse;
	}

	internal static unsafe void SetStringFilter(CStringFilter* filter, char* pszFilter, [MarshalAs(UnmanagedType.U1)] bool bExactMatch)
	{
		int nLen;
		// A null filter string becomes a zero-length value; otherwise the length is found by
		// scanning for the 16-bit terminator, so "abc" gives 3.
		if (pszFilter == null)
		{
			nLen = 0;
		}
		else
		{
			char* end = pszFilter;
			if (*(short*)pszFilter != 0)
			{
				do
				{
					end = (char*)((IntPtr)end + 2);
				}
				while (*(short*)end != 0);
			}
			// Subtracting char pointers gives a count of characters, not bytes.
			nLen = (int)(end - pszFilter);
		}
		SetStringValue((StringRef*)filter, pszFilter, nLen);
		*(bool*)((IntPtr)filter + 4) = bExactMatch;
		// Only non-exact filters parse the text into the query list at +8; exact filters keep just
		// the string and the flag at +4.
		if (!bExactMatch)
		{
			ParseStringQuery((CGenericStringQuery*)((IntPtr)filter + 8), (ElementHandle*)filter);
		}
	}

	internal static unsafe void SetObjectFilterCriteria(CVcaObjectFilter* filter, CriteriaSet* Criterias)
	{
		// Copies the criteria stored under keys 1, 7, 8 and 9 into the filter's four string slots,
		// which are 32 bytes apart starting at offset 12.
		AssignString((StringRef*)LookupCriteria(Criterias, 1), (StringRef*)((IntPtr)filter + 12));
		AssignString((StringRef*)LookupCriteria(Criterias, 7), (StringRef*)((IntPtr)filter + 44));
		AssignString((StringRef*)LookupCriteria(Criterias, 8), (StringRef*)((IntPtr)filter + 76));
		AssignString((StringRef*)LookupCriteria(Criterias, 9), (StringRef*)((IntPtr)filter + 108));
	}

	internal static unsafe CStringFilter* CopyStringFilter(CStringFilter* filter, CStringFilter* source)
	{
		// Copies the string, the exact-match flag and the query list in that order; the self-check
		// keeps the source list from being cleared before it is copied.
		AssignString((StringRef*)filter, (StringRef*)source);
		*(byte*)((IntPtr)filter + 4) = *(byte*)((IntPtr)source + 4);
		CGenericStringQuery* sourceQuery = (CGenericStringQuery*)((IntPtr)source + 8);
		CGenericStringQuery* targetQuery = (CGenericStringQuery*)((IntPtr)filter + 8);
		if (targetQuery != sourceQuery)
		{
			RemoveAllNodes((StringQueryNodeList*)targetQuery);
			CopyListNodes((StringQueryNodeList*)targetQuery, (StringQueryNodeList*)sourceQuery);
		}
		return filter;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesCounterFilter(CVcaCounterFilter* filter, CounterNative* Counter)
	{
		// Returns true as soon as any of the filter's 32-byte string filters matches the counter
		// string at Counter+12; a filter with no entries matches nothing and returns false.
		int index = 0;
		if (0 < *(int*)((IntPtr)filter + 16))
		{
			CVcaCounterFilter* items = (CVcaCounterFilter*)((IntPtr)filter + 12);
			CVcaCounterFilter* itemCount = (CVcaCounterFilter*)((IntPtr)items + 4);
			int offset = 0;
			do
			{
				// Bounds-checks the index against the count stored in the array header before each
				// element is read.
				if ((uint)index >= (uint)(*(int*)itemCount))
				{
					ThrowHResult(E_INVALIDARG);
					return true;
				}
				if (MatchesStringFilter((CStringFilter*)(offset + *(int*)items), (ElementHandle*)((IntPtr)Counter + 12)))
				{
					return true;
				}
				index++;
				// Advances by one 32-byte CStringFilter per entry.
				offset += 32;
			}
			while (index < *(int*)((IntPtr)filter + 16));
		}
		return false;
	}

	internal static unsafe void SetEventFilterCriteria(CVcaEventFilter* filter, CriteriaSet* Criterias)
	{
		// Fills five string slots, 32 bytes apart from offset 12, with the criteria stored under
		// keys 3, 4, 5, 6 and 10.
		AssignString((StringRef*)LookupCriteria(Criterias, 3), (StringRef*)((IntPtr)filter + 12));
		AssignString((StringRef*)LookupCriteria(Criterias, 4), (StringRef*)((IntPtr)filter + 44));
		AssignString((StringRef*)LookupCriteria(Criterias, 5), (StringRef*)((IntPtr)filter + 76));
		AssignString((StringRef*)LookupCriteria(Criterias, 6), (StringRef*)((IntPtr)filter + 108));
		AssignString((StringRef*)LookupCriteria(Criterias, 10), (StringRef*)((IntPtr)filter + 140));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesEventFilter(CVcaEventFilter* filter, EventNative* Event)
	{
		int matches;
		// All five filters must match their event fields (offsets 12, 20, 24, 28, 32); evaluation
		// stops at the first filter that fails.
		if (MatchesStringFilter((CStringFilter*)((IntPtr)filter + 12), (ElementHandle*)((IntPtr)Event + 12)) && MatchesStringFilter((CStringFilter*)((IntPtr)filter + 44), (ElementHandle*)((IntPtr)Event + 20)) && MatchesStringFilter((CStringFilter*)((IntPtr)filter + 76), (ElementHandle*)((IntPtr)Event + 24)) && MatchesStringFilter((CStringFilter*)((IntPtr)filter + 108), (ElementHandle*)((IntPtr)Event + 28)) && MatchesStringFilter((CStringFilter*)((IntPtr)filter + 140), (ElementHandle*)((IntPtr)Event + 32)))
		{
			matches = 1;
		}
		else
		{
			matches = 0;
		}
		return (byte)matches != 0;
	}

	internal static unsafe StringQueryListRef* AssignStringQueryList(StringQueryListRef* target, StringQueryListRef* List)
	{
		// Clears the target and then copies; skipping this on self-assignment keeps the list from
		// emptying itself.
		if (target != List)
		{
			RemoveAllNodes((StringQueryNodeList*)target);
			CopyListNodes((StringQueryNodeList*)target, (StringQueryNodeList*)List);
		}
		return target;
	}

	[SecuritySafeCritical]
	internal static unsafe IVcaProviderSink GetVcaProviderSink(VcaProviderSinkHandle* slot)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		return (IVcaProviderSink)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe IVcaProviderSink GetVcaProviderSinkTarget(VcaProviderSinkHandle* slot)
	{
		// Performs the same handle lookup as GetVcaProviderSink.
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		return (IVcaProviderSink)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe VcaProvider GetVcaProvider(VcaProviderHandle* slot)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		return (VcaProvider)handle.Target;
	}

	internal static unsafe void ReleaseVcaProviderSink(CVcaProviderSink* sink)
	{
		// Hands the sink to ReleaseSinkCallback, treating the sink pointer as its callback part.
		ReleaseSinkCallback((CVcaProviderSink_Callback*)sink);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe VcaProviderSinkHandle* SetVcaProviderSink(VcaProviderSinkHandle* slot, IVcaProviderSink value)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Target = value;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeVcaProviderSink(VcaProviderSinkHandle* slot)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Free();
		*(int*)slot = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe VcaProviderHandle* SetVcaProvider(VcaProviderHandle* slot, VcaProvider value)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Target = value;
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeVcaProvider(VcaProviderHandle* slot)
	{
		uint handleValue = (uint)(*(int*)slot);
		IntPtr handlePointer = new IntPtr((int)handleValue);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Free();
		*(int*)slot = 0;
	}

	internal static unsafe void AppendListNodes(StringNodeList* list, StringNodeList* plNew)
	{
		// Throws E_FAIL when the source list is null; otherwise it walks from the head, where each
		// node's first int links to the next node.
		if (plNew == null)
		{
			ThrowHResult(E_FAIL);
		}
		__POSITION* position = (__POSITION*)(*(int*)plNew);
		if (position != null)
		{
			do
			{
				StringNodeList.CNode* node = (StringNodeList.CNode*)position;
				position = (__POSITION*)(*(int*)position);
				// Appends the int payload stored at node+8 to the end of the target list, so the
				// source order is kept.
				AddTailValue(list, *(int*)((IntPtr)node + 8));
			}
			while (position != null);
		}
	}

	internal static unsafe List<VcaObject> ConvertObjects(ObjectNodeList* Values)
	{
		// Builds one managed VcaObject per native node, in list order, from the payload at node+8;
		// an empty native list gives an empty list.
		List<VcaObject> list = new List<VcaObject>();
		__POSITION* position = (__POSITION*)(*(int*)Values);
		if (position != null)
		{
			do
			{
				ObjectNodeList.CNode* node = (ObjectNodeList.CNode*)position;
				position = (__POSITION*)(*(int*)position);
				VcaObject vcaObject = new VcaObject();
				vcaObject.FromNative((ObjectNative*)((IntPtr)node + 8));
				list.Add(vcaObject);
			}
			while (position != null);
		}
		return list;
	}

	internal static unsafe List<VcaCounter> ConvertCounters(CounterNodeList* Values)
	{
		// Same walk as ConvertObjects, producing VcaCounter instances.
		List<VcaCounter> list = new List<VcaCounter>();
		__POSITION* position = (__POSITION*)(*(int*)Values);
		if (position != null)
		{
			do
			{
				CounterNodeList.CNode* node = (CounterNodeList.CNode*)position;
				position = (__POSITION*)(*(int*)position);
				VcaCounter vcaCounter = new VcaCounter();
				vcaCounter.FromNative((CounterNative*)((IntPtr)node + 8));
				list.Add(vcaCounter);
			}
			while (position != null);
		}
		return list;
	}

	internal static unsafe List<VcaEvent> ConvertEvents(EventNodeList* Values)
	{
		// Same walk as ConvertObjects, producing VcaEvent instances.
		List<VcaEvent> list = new List<VcaEvent>();
		__POSITION* position = (__POSITION*)(*(int*)Values);
		if (position != null)
		{
			do
			{
				EventNodeList.CNode* node = (EventNodeList.CNode*)position;
				position = (__POSITION*)(*(int*)position);
				VcaEvent vcaEvent = new VcaEvent();
				vcaEvent.FromNative((EventNative*)((IntPtr)node + 8));
				list.Add(vcaEvent);
			}
			while (position != null);
		}
		return list;
	}

	internal static unsafe void CopyListNodes(StringQueryNodeList* list, StringQueryNodeList* plNew)
	{
		// Appends copies of every payload to the end of the target and does not clear it first;
		// AssignStringQueryList and CopyStringFilter clear the target before calling this.
		if (plNew == null)
		{
			ThrowHResult(E_FAIL);
		}
		__POSITION* position = (__POSITION*)(*(int*)plNew);
		if (position != null)
		{
			do
			{
				StringQueryNodeList.CNode* node = (StringQueryNodeList.CNode*)position;
				position = (__POSITION*)(*(int*)position);
				AddTailPayload(list, (ListPayload*)((IntPtr)node + 8));
			}
			while (position != null);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ResizeFilterArray(FilterArray* array, uint nNewSize, int nGrowBy)
	{
		// Array header: +0 data pointer, +4 size, +8 capacity, +12 grow-by; passing -1 leaves
		// grow-by unchanged.
		if (nGrowBy != -1)
		{
			*(int*)((IntPtr)array + 12) = nGrowBy;
		}
		// Size zero destroys every element, frees the block and resets size and capacity, so the
		// next growth allocates afresh.
		if (nNewSize == 0)
		{
			uint data = (uint)(*(int*)array);
			if (data != 0)
			{
				uint size = (uint)(*(int*)((IntPtr)array + 4));
				CStringFilter* elements = (CStringFilter*)data;
				if (0 < size)
				{
					CStringFilter* current = elements;
					uint remaining = size;
					do
					{
						DestroyStringFilter(current, 0u);
						current = (CStringFilter*)((IntPtr)current + 32);
						remaining--;
					}
					while (remaining > 0);
				}
				free((void*)(*(int*)array));
				*(int*)array = 0;
			}
			*(int*)((IntPtr)array + 4) = 0;
			*(int*)((IntPtr)array + 8) = 0;
		}
		else if (nNewSize <= (uint)(*(int*)((IntPtr)array + 8)))
		{
			// Within capacity only the tail changes: with size 3 and a new size of 5, two filters
			// are built from byte 96; with a new size of 1, two are destroyed from byte 32.
			uint size = (uint)(*(int*)((IntPtr)array + 4));
			if (nNewSize > size)
			{
				ConstructStringFilters((int)(size * 32) + *(int*)array, nNewSize - size);
			}
			else if (size > nNewSize)
			{
				uint removed = size - nNewSize;
				CStringFilter* firstRemoved = (CStringFilter*)((int)(nNewSize * 32) + *(int*)array);
				if (0 < removed)
				{
					CStringFilter* current = firstRemoved;
					uint remaining = removed;
					do
					{
						DestroyStringFilter(current, 0u);
						current = (CStringFilter*)((IntPtr)current + 32);
						remaining--;
					}
					while (remaining > 0);
				}
			}
			*(int*)((IntPtr)array + 4) = (int)nNewSize;
		}
		else
		{
			// Beyond capacity the array is first reallocated, then the new tail elements are
			// built.
			if (!GrowFilterArray(array, nNewSize))
			{
				return false;
			}
			uint size = (uint)(*(int*)((IntPtr)array + 4));
			ConstructStringFilters((int)(size * 32) + *(int*)array, nNewSize - size);
			*(int*)((IntPtr)array + 4) = (int)nNewSize;
		}
		return true;
	}

	internal static unsafe void FreeFilterArray(FilterArray* array)
	{
		// Destroys each filter and frees the block; the header fields are not changed.
		uint data = (uint)(*(int*)array);
		if (data != 0)
		{
			uint size = (uint)(*(int*)((IntPtr)array + 4));
			CStringFilter* elements = (CStringFilter*)data;
			if (0 < size)
			{
				CStringFilter* current = elements;
				uint remaining = size;
				do
				{
					DestroyStringFilter(current, 0u);
					current = (CStringFilter*)((IntPtr)current + 32);
					remaining--;
				}
				while (remaining > 0);
			}
			free((void*)(*(int*)array));
		}
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe VcaProviderSinkHandle* AllocVcaProviderSink(VcaProviderSinkHandle* slot)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = (int)value.ToPointer();
		return slot;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe VcaProviderHandle* AllocVcaProvider(VcaProviderHandle* slot)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = (int)value.ToPointer();
		return slot;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GrowFilterArray(FilterArray* array, uint nNewSize)
	{
		// No work is done when the capacity already fits the requested size.
		uint capacity = (uint)(*(int*)((IntPtr)array + 8));
		if (nNewSize > capacity)
		{
			if (*(int*)array == 0)
			{
				// First allocation: the larger of grow-by and the request, so with grow-by 16 a
				// request for 3 allocates 16 zeroed elements.
				uint growBy = (uint)(*(int*)((IntPtr)array + 12));
				uint initialSize;
				if (growBy <= nNewSize)
				{
					initialSize = nNewSize;
				}
				else
				{
					initialSize = growBy;
				}
				uint allocSize = initialSize;
				void* buffer = calloc(allocSize, 32u);
				*(int*)array = (int)buffer;
				// The null result is already stored in the data pointer before this check, but the
				// capacity is left unchanged.
				if (buffer == null)
				{
					return false;
				}
				*(int*)((IntPtr)array + 8) = (int)allocSize;
			}
			else
			{
				uint growBy = (uint)(*(int*)((IntPtr)array + 12));
				if (growBy == 0)
				{
					// With grow-by zero the growth is half the capacity, or the shortfall if that
					// is larger: capacity 8 and a request of 10 give growth 4 and capacity 12,
					// while a request of 20 gives growth 12 and capacity 20.
					growBy = capacity >> 1;
					uint missing = nNewSize - capacity;
					uint chosenGrowth;
					if (missing <= growBy)
					{
						chosenGrowth = growBy;
					}
					else
					{
						chosenGrowth = missing;
					}
					growBy = chosenGrowth;
				}
				uint grownCapacity = growBy + capacity;
				uint newCapacity;
				if (nNewSize >= grownCapacity)
				{
					newCapacity = nNewSize;
				}
				else
				{
					newCapacity = grownCapacity;
				}
				uint allocSize = newCapacity;
				CStringFilter* buffer = (CStringFilter*)calloc(allocSize, 32u);
				if (buffer == null)
				{
					return false;
				}
				// Existing elements are moved bytewise into the new block, so they are not
				// destroyed before the old block is freed.
				CopyFilterElements(buffer, (CStringFilter*)(*(int*)array), (uint)(*(int*)((IntPtr)array + 4)));
				free((void*)(*(int*)array));
				*(int*)array = (int)buffer;
				*(int*)((IntPtr)array + 8) = (int)allocSize;
			}
		}
		return true;
	}

	internal static unsafe void CopyFilterElements(CStringFilter* pDest, CStringFilter* pSrc, uint nElements)
	{
		// Byte count is the element count times 32, used for both the destination and the source
		// size.
		uint byteCount = nElements * 32;
		switch (SafeMemoryCopy2(pDest, byteCount, pSrc, byteCount))
		{
		// The return codes match SafeMemoryCopy2: 22 for a null pointer and 34 for a destination
		// that is too small; 0 and 80 count as success, 12 maps to out of memory, and anything
		// else raises E_FAIL.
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

	internal static unsafe void RecalculateCriteriaLayout(CriteriaSet* map)
	{
		// Scales the two float factors at +20 and +16 by the count at +8; for example, a count of
		// 100 with factors 0.75 and 0.25 stores 75 and 25.
		float binCount = (uint)(*(int*)((IntPtr)map + 8));
		*(uint*)((IntPtr)map + 24) = (uint)((double)(*(float*)((IntPtr)map + 20)) * (double)binCount);
		uint lowThreshold = (uint)((double)(*(float*)((IntPtr)map + 16)) * (double)binCount);
		*(int*)((IntPtr)map + 28) = (int)lowThreshold;
		// A value at +28 below 17 is forced to zero, so a count of 32 with factor 0.25 gives 8 and
		// stores 0.
		int* lowThresholdSlot = (int*)((IntPtr)map + 28);
		*lowThresholdSlot = ((lowThreshold >= 17) ? (*(int*)((IntPtr)map + 28)) : 0);
	}

	internal static unsafe void ReleasePairValue(CriteriaSet.CPair* pair)
	{
		// The string pointer at +4 points 16 bytes past the block that ReleaseStringData takes,
		// hence the -16.
		ElementHandle* value = (ElementHandle*)((IntPtr)pair + 4);
		ReleaseStringData(*(int*)value - 16);
	}

	internal static unsafe int SafeMemoryCopy2(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
	{
		// A zero-length copy succeeds even when the pointers are null; otherwise it checks for
		// null pointers, then for a destination smaller than the source, before calling memmove.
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

	internal static unsafe void FreeMonitorInfoItems(CDisplayMonitorInfo* info)
	{
		// Same layout as ReleaseNativeBuffer: the items pointer is followed by the count, and the
		// items are destroyed before the block is freed.
		uint items = (uint)(*(int*)info);
		if (items != 0)
		{
			DestroyMonitorItems((CDisplayMonitorInfo.CItem*)items, (uint)(*(int*)((IntPtr)info + 4)));
			free((void*)(*(int*)info));
		}
	}

	internal static unsafe uint AppendMonitorInfoSlot(MonitorInfoArray* array)
	{
		// Returns the old size as the index of the new slot; with size 4 the array grows to 5 and
		// 4 is returned, and a failed resize throws E_OUTOFMEMORY.
		uint size = (uint)(*(int*)((IntPtr)array + 4));
		uint index = size;
		if (!ResizeMonitorInfoArray(array, CheckedAdd(size, 1u), -1))
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		return index;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ResizeMonitorInfoArray(MonitorInfoArray* array, uint nNewSize, int nGrowBy)
	{
		// Same header layout and resize rules as ResizeFilterArray, with 72-byte monitor items.
		if (nGrowBy != -1)
		{
			*(int*)((IntPtr)array + 12) = nGrowBy;
		}
		if (nNewSize == 0)
		{
			uint items = (uint)(*(int*)array);
			if (items != 0)
			{
				DestroyMonitorItems((CDisplayMonitorInfo.CItem*)items, (uint)(*(int*)((IntPtr)array + 4)));
				free((void*)(*(int*)array));
				*(int*)array = 0;
			}
			*(int*)((IntPtr)array + 4) = 0;
			*(int*)((IntPtr)array + 8) = 0;
		}
		else if (nNewSize <= (uint)(*(int*)((IntPtr)array + 8)))
		{
			uint size = (uint)(*(int*)((IntPtr)array + 4));
			if (nNewSize > size)
			{
				// Items from the old size up to the new size are built in place from offset size *
				// 72.
				ConstructMonitorItems((int)(size * 72) + *(int*)array, nNewSize - size);
			}
			else if (size > nNewSize)
			{
				DestroyMonitorItems((CDisplayMonitorInfo.CItem*)((int)(nNewSize * 72) + *(int*)array), size - nNewSize);
			}
			*(int*)((IntPtr)array + 4) = (int)nNewSize;
		}
		else
		{
			if (!GrowMonitorInfoArray(array, nNewSize))
			{
				return false;
			}
			uint size = (uint)(*(int*)((IntPtr)array + 4));
			ConstructMonitorItems((int)(size * 72) + *(int*)array, nNewSize - size);
			*(int*)((IntPtr)array + 4) = (int)nNewSize;
		}
		return true;
	}

	internal static unsafe void DestroyMonitorItems(CDisplayMonitorInfo.CItem* pElements, uint nElements)
	{
		// The first field of each 72-byte item is a string pointer that is released through its
		// 16-byte header.
		if (0 < nElements)
		{
			CDisplayMonitorInfo.CItem* current = pElements;
			uint remaining = nElements;
			do
			{
				ReleaseStringData(*(int*)current - 16);
				current = (CDisplayMonitorInfo.CItem*)((IntPtr)current + 72);
				remaining--;
			}
			while (remaining > 0);
		}
	}

	internal static unsafe void* DestroyMonitorItem(CDisplayMonitorInfo.CItem* item, uint flags)
	{
		// Always releases the item's string; the memory itself is deleted only when bit 0 of flags
		// is set, and the same pointer is returned either way.
		ReleaseStringData(*(int*)item - 16);
		if ((flags & 1) != 0L)
		{
			delete(item, 72u);
		}
		return item;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GrowMonitorInfoArray(MonitorInfoArray* array, uint nNewSize)
	{
		uint capacity = (uint)(*(int*)((IntPtr)array + 8));
		if (nNewSize > capacity)
		{
			if (*(int*)array == 0)
			{
				uint growBy = (uint)(*(int*)((IntPtr)array + 12));
				uint initialSize;
				if (growBy <= nNewSize)
				{
					initialSize = nNewSize;
				}
				else
				{
					initialSize = growBy;
				}
				uint allocSize = initialSize;
				void* buffer = calloc(allocSize, 72u);
				*(int*)array = (int)buffer;
				if (buffer == null)
				{
					return false;
				}
				*(int*)((IntPtr)array + 8) = (int)allocSize;
			}
			else
			{
				uint growBy = (uint)(*(int*)((IntPtr)array + 12));
				if (growBy == 0)
				{
					growBy = capacity >> 1;
					uint missing = nNewSize - capacity;
					uint chosenGrowth;
					if (missing <= growBy)
					{
						chosenGrowth = growBy;
					}
					else
					{
						chosenGrowth = missing;
					}
					growBy = chosenGrowth;
				}
				uint grownCapacity = growBy + capacity;
				uint newCapacity;
				if (nNewSize >= grownCapacity)
				{
					newCapacity = nNewSize;
				}
				else
				{
					newCapacity = grownCapacity;
				}
				uint allocSize = newCapacity;
				CDisplayMonitorInfo.CItem* buffer = (CDisplayMonitorInfo.CItem*)calloc(allocSize, 72u);
				if (buffer == null)
				{
					return false;
				}
				// Moves the current items into the new block with CopyMonitorItems, then frees the
				// old block and stores the new pointer and capacity.
				CopyMonitorItems(buffer, (CDisplayMonitorInfo.CItem*)(*(int*)array), (uint)(*(int*)((IntPtr)array + 4)));
				free((void*)(*(int*)array));
				*(int*)array = (int)buffer;
				*(int*)((IntPtr)array + 8) = (int)allocSize;
			}
		}
		return true;
	}
}
