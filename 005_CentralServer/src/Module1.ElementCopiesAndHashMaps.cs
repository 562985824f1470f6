/*
 * Copies, assigns, resizes and frees elements held in native containers whose fields are reached
 * by fixed byte offsets from a base pointer. Pointers are kept in 4-byte int fields, so these
 * layouts assume 32-bit addresses. The dynamic arrays share a header layout: data pointer at 0,
 * element count at 4, capacity at 8 and grow step at 12. The hash maps keep their count at 4, load
 * settings at 12 to 20, rehash bounds at 24 and 28, a free-node list head at 44 and a chain of
 * allocation blocks at 40. Every grow or construct step runs before the count field changes, so a
 * failed allocation leaves the count as it was.
 */
using System.Runtime.InteropServices;

using NativeLists;

internal partial class Module1 {
	/// <summary>
	/// Copies nElements screen records as raw bytes, treating each element as 56 bytes, so string
	/// fields are copied bitwise rather than through AssignString.
	/// </summary>
	internal static unsafe void CopyVideoWallScreens(CentralServer.CVideoWallScreenData* pDest, CentralServer.CVideoWallScreenData* pSrc, uint nElements)
	{
		uint nBytes = nElements * 56;
		// Destination and source sizes are the same byte count. Results 0 and 80 are accepted, 12
		// becomes E_OUTOFMEMORY, 22 and 34 become E_INVALIDARG, and any other result becomes
		// E_FAIL.
		switch (SafeMemoryCopy((void*)pDest, nBytes, (void*)pSrc, nBytes))
		{
			case 0:
			case 80:
			{
				break;
			}
			case 12:
			{
				ThrowHResult(E_OUTOFMEMORY);
				break;
			}
			case 22:
			case 34:
			{
				ThrowHResult(E_INVALIDARG);
				break;
			}
			default:
			{
				ThrowHResult(E_FAIL);
				break;
			}
		}
	}

	/// <summary>
	/// Uses the same raw copy and error mapping as CopyVideoWallScreens, with a 72-byte element
	/// stride.
	/// </summary>
	internal static unsafe void CopyLayoutViewPorts(CentralServer.CLayoutViewPortData* pDest, CentralServer.CLayoutViewPortData* pSrc, uint nElements)
	{
		uint nBytes = nElements * 72;
		switch (SafeMemoryCopy((void*)pDest, nBytes, (void*)pSrc, nBytes))
		{
			case 0:
			case 80:
			{
				break;
			}
			case 12:
			{
				ThrowHResult(E_OUTOFMEMORY);
				break;
			}
			case 22:
			case 34:
			{
				ThrowHResult(E_INVALIDARG);
				break;
			}
			default:
			{
				ThrowHResult(E_FAIL);
				break;
			}
		}
	}

	/// <summary>
	/// Raw copy of 52-byte device output elements. The nested float array's data pointer is copied
	/// as is, so both copies end up pointing at the same buffer.
	/// </summary>
	internal static unsafe void CopyDeviceOutputs(CentralServer.CDeviceDigitalOutputData* pDest, CentralServer.CDeviceDigitalOutputData* pSrc, uint nElements)
	{
		uint nBytes = nElements * 52;
		switch (SafeMemoryCopy((void*)pDest, nBytes, (void*)pSrc, nBytes))
		{
			case 0:
			case 80:
			{
				break;
			}
			case 12:
			{
				ThrowHResult(E_OUTOFMEMORY);
				break;
			}
			case 22:
			case 34:
			{
				ThrowHResult(E_INVALIDARG);
				break;
			}
			default:
			{
				ThrowHResult(E_FAIL);
				break;
			}
		}
	}

	/// <summary>
	/// Raw copy of 16-byte channel input elements. It uses the same result-to-HRESULT mapping as
	/// the other copy helpers.
	/// </summary>
	internal static unsafe void CopyChannelInputs(CentralServer.CChannelDigitalInputData* pDest, CentralServer.CChannelDigitalInputData* pSrc, uint nElements)
	{
		uint nBytes = nElements * 16;
		switch (SafeMemoryCopy((void*)pDest, nBytes, (void*)pSrc, nBytes))
		{
			case 0:
			case 80:
			{
				break;
			}
			case 12:
			{
				ThrowHResult(E_OUTOFMEMORY);
				break;
			}
			case 22:
			case 34:
			{
				ThrowHResult(E_INVALIDARG);
				break;
			}
			default:
			{
				ThrowHResult(E_FAIL);
				break;
			}
		}
	}

	/// <summary>
	/// Performs a field-by-field assignment over a 52-byte layout. It has three string references
	/// at 0, 4 and 8, ints at 12 to 24, a float at 28, a 16-byte float array at 32 and an int at
	/// 48. It returns lhs so callers can chain the result.
	/// </summary>
	internal static unsafe CentralServer.CDeviceDigitalOutputData* AssignDeviceOutput(CentralServer.CDeviceDigitalOutputData* lhs, CentralServer.CDeviceDigitalOutputData* rhs)
	{
		AssignString((NativeLists.StringRef*)lhs, (NativeLists.StringRef*)rhs);
		AssignString((NativeLists.StringRef*)checked(unchecked((long)lhs) + 4L), (NativeLists.StringRef*)checked(unchecked((long)rhs) + 4L));
		AssignString((NativeLists.StringRef*)checked(unchecked((long)lhs) + 8L), (NativeLists.StringRef*)checked(unchecked((long)rhs) + 8L));
		*(int*)checked(unchecked((long)lhs) + 12L) = *(int*)(checked(unchecked((long)rhs) + 12L));
		*(int*)checked(unchecked((long)lhs) + 16L) = *(int*)(checked(unchecked((long)rhs) + 16L));
		*(int*)checked(unchecked((long)lhs) + 20L) = *(int*)(checked(unchecked((long)rhs) + 20L));
		*(int*)checked(unchecked((long)lhs) + 24L) = *(int*)(checked(unchecked((long)rhs) + 24L));
		*(float*)checked(unchecked((long)lhs) + 28L) = *(float*)(checked(unchecked((long)rhs) + 28L));
		// The array at offset 32 has its own header (pointer, count, capacity, grow step), so it
		// is deep-copied instead of having its pointer overwritten.
		NativeLists.DeviceOutputArray* pDest = (NativeLists.DeviceOutputArray*)checked(unchecked((long)lhs) + 32L);
		NativeLists.DeviceOutputArray* pSrcT = (NativeLists.DeviceOutputArray*)checked(unchecked((long)rhs) + 32L);
		// Skipping self-assignment matters here. Clearing the destination first would also empty
		// the source before the append could read it.
		if (pDest != pSrcT)
		{
			RemoveAllDeviceOutputs(pDest, false);
			// After the clear, the append copies every source float into the destination. For
			// example, a source of 3 floats gives a destination of exactly 3.
			AppendFloats((NativeLists.FloatArray*)pDest, (NativeLists.FloatArray*)pSrcT);
		}
		*(int*)checked(unchecked((long)lhs) + 48L) = *(int*)(checked(unchecked((long)rhs) + 48L));
		return lhs;
	}

	/// <summary>
	/// Assigns the 16-byte channel input layout: string references at offsets 0 and 4 go through
	/// AssignString, and ints at 8 and 12 are copied directly. It returns lhs.
	/// </summary>
	internal static unsafe CentralServer.CChannelDigitalInputData* AssignChannelInput(CentralServer.CChannelDigitalInputData* lhs, CentralServer.CChannelDigitalInputData* rhs)
	{
		AssignString((NativeLists.StringRef*)lhs, (NativeLists.StringRef*)rhs);
		AssignString((NativeLists.StringRef*)checked(unchecked((long)lhs) + 4L), (NativeLists.StringRef*)checked(unchecked((long)rhs) + 4L));
		*(int*)checked(unchecked((long)lhs) + 8L) = *(int*)(checked(unchecked((long)rhs) + 8L));
		*(int*)checked(unchecked((long)lhs) + 12L) = *(int*)(checked(unchecked((long)rhs) + 12L));
		return lhs;
	}

	/// <summary>
	/// With bKeepBuffer true, elements are removed while the allocation stays. With false, the call
	/// hands over to ReserveElements28 with size 0.
	/// </summary>
	internal static unsafe void RemoveAllRecords(NativeLists.RecordBuffer* pThis, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
	{
		if (bKeepBuffer)
		{
			uint nCount;
			while (true)
			{
				nCount = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
				if (nCount == 0)
				{
					return;
				}
				// Removes one element at a time from the end, re-reading the count each pass. A
				// count of 3 takes three calls, for indexes 2, 1 and 0.
				RemoveSequenceLayouts((NativeLists.LayoutList*)pThis, nCount - 1, 1u);
			}
		}
		// -1 is the grow-step value that the Set...Count methods here read as "keep the current
		// grow step".
		ReserveElements28((NativeLists.LayoutList*)pThis, 0u, -1);
	}

	/// <summary>
	/// Same pattern as RemoveAllRecords, applied to the float array embedded in device outputs.
	/// </summary>
	internal static unsafe void RemoveAllDeviceOutputs(NativeLists.DeviceOutputArray* pThis, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
	{
		if (bKeepBuffer)
		{
			uint nCount;
			while (true)
			{
				nCount = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
				if (nCount == 0)
				{
					return;
				}
				// Each pass removes the last float (index count-1). The loop ends once the count
				// at offset 4 reaches zero.
				RemoveAt((NativeLists.FloatArray*)pThis, nCount - 1, 1u);
			}
		}
		ReserveInts((NativeLists.FloatArray*)pThis, 0u, -1);
	}

	/// <summary>
	/// Stores the optimal load at 12, the low threshold at 16 and the high threshold at 20. It
	/// optionally resizes the table right away.
	/// </summary>
	internal static unsafe void SetPointerHashOptimalLoad(NativeLists.PointerHashMap* pThis, float fOptimalLoad, float fLoThreshold, float fHiThreshold, [MarshalAs(UnmanagedType.U1)] bool bRehashNow)
	{
		*(float*)checked(unchecked((long)pThis) + 12L) = fOptimalLoad;
		*(float*)checked(unchecked((long)pThis) + 16L) = fLoThreshold;
		*(float*)checked(unchecked((long)pThis) + 20L) = fHiThreshold;
		// Runs before the count check below, so that check sees the bounds at offsets 24 and 28 as
		// they stand after the new load values.
		UpdateGridCapacity(pThis);
		if (bRehashNow)
		{
			uint nCount = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
			// A resize happens only when the count lies outside the range from offset 28 (lower)
			// to offset 24 (upper). A count inside that range leaves the table untouched even when
			// bRehashNow is set.
			if (nCount > (uint)(*(int*)checked(unchecked((long)pThis) + 24L)) || nCount < (uint)(*(int*)checked(unchecked((long)pThis) + 28L)))
			{
				SetPointerHashTableSize(pThis, PickPointerHashSize(pThis, nCount));
			}
		}
	}

	/// <summary>
	/// Returns a node to the map's free list instead of releasing it. A null node raises E_FAIL.
	/// </summary>
	internal static unsafe void FreePointerHashNode(NativeLists.PointerHashMap* pThis, NativeLists.PointerHashMap.CNode* pNode)
	{
		if (pNode == null)
		{
			ThrowHResult(E_FAIL);
		}
		// The node's contents are destroyed first. Its offset-8 word is then reused as the
		// free-list link, which points at the previous free-list head.
		DestructPointerHashNode(pNode, 0u);
		*(int*)checked(unchecked((long)pNode) + 8L) = *(int*)checked(unchecked((long)pThis) + 44L);
		*(int*)checked(unchecked((long)pThis) + 44L) = (int)pNode;
		*(int*)checked(unchecked((long)pThis) + 4L) = *(int*)checked(unchecked((long)pThis) + 4L) + -1;
		// Shrinking is considered only when the new count drops below the lower bound at offset 28
		// and the field at offset 32 is zero.
		uint nCount = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
		if (nCount < (uint)(*(int*)checked(unchecked((long)pThis) + 28L)) && (*(int*)(checked(unchecked((long)pThis) + 32L))) == 0)
		{
			SetPointerHashTableSize(pThis, PickPointerHashSize(pThis, nCount));
		}
		// Once the map is empty, all allocation blocks are released, which also discards every
		// node on the free list.
		if (*(int*)checked(unchecked((long)pThis) + 4L) == 0)
		{
			FreePointerHashPlexes(pThis);
		}
	}

	/// <summary>
	/// The free-list head is cleared first because the nodes it links live inside the blocks freed
	/// below. The first word of each block holds the address of the next block.
	/// </summary>
	internal static unsafe void FreePointerHashPlexes(NativeLists.PointerHashMap* pThis)
	{
		*(int*)checked(unchecked((long)pThis) + 44L) = 0;
		uint firstBlock = (uint)(*(int*)checked(unchecked((long)pThis) + 40L));
		if (firstBlock != 0)
		{
			NativeLists.CAtlPlex* currBlock = (NativeLists.CAtlPlex*)firstBlock;
			NativeLists.CAtlPlex* nextBlock;
			do
			{
				// The next link is read before free, since the block's memory is no longer usable
				// afterwards.
				nextBlock = (NativeLists.CAtlPlex*)(*(int*)currBlock);
				free((void*)currBlock);
				currBlock = nextBlock;
			}
			while (nextBlock != null);
			*(int*)checked(unchecked((long)pThis) + 40L) = 0;
		}
	}

	/// <summary>
	/// Makes sure the pointer buffer holds at least nNewSize 4-byte slots. It returns false only
	/// when allocation fails, and a request within capacity returns true with no change.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GrowIdentifierListBuffer(NativeLists.IdentifierListView* pThis, uint nNewSize)
	{
		uint md;
		uint md2 = (uint)(*(int*)checked(unchecked((long)pThis) + 8L));
		if (nNewSize > md2)
		{
			int** pNewData;
			// For an empty buffer the first allocation is max(grow step, nNewSize). With grow step
			// 8 and nNewSize 3, it allocates 8 zeroed slots.
			if (*(int*)pThis == 0)
			{
				void* buffer;
				uint num = (uint)(*(int*)checked(unchecked((long)pThis) + 12L));
				uint num2;
				if (num > nNewSize)
				{
					num2 = num;
				}
				else
				{
					num2 = nNewSize;
				}
				uint nNewCapacity2 = num2;
				buffer = calloc(nNewCapacity2, 4u);
				*(int*)pThis = (int)buffer;
				// The data pointer field has already been written at this point, so a failed
				// calloc leaves it null and the capacity unchanged.
				if (buffer == null)
				{
					return false;
				}
				*(int*)checked(unchecked((long)pThis) + 8L) = (int)nNewCapacity2;
			}
			else
			{
				md = (uint)(*(int*)checked(unchecked((long)pThis) + 12L));
				// A grow step of zero selects automatic growth: the larger of half the capacity
				// and the shortfall. With capacity 10 and nNewSize 12, the growth is max(5, 2) =
				// 5.
				if (md == 0)
				{
					md = md2 >> 1;
					uint num2 = nNewSize - md2;
					uint num3;
					if (num2 > md)
					{
						num3 = num2;
					}
					else
					{
						num3 = md;
					}
					md = num3;
				}
				// The new capacity is max(nNewSize, capacity + growth). For capacity 10 and growth
				// 5 this gives 15, but a request for 30 gives 30.
				uint num4 = md + md2;
				uint num5;
				if (nNewSize >= num4)
				{
					num5 = nNewSize;
				}
				else
				{
					num5 = num4;
				}
				uint nNewCapacity = num5;
				pNewData = (int**)calloc(nNewCapacity, 4u);
				if (pNewData == null)
				{
					return false;
				}
				// Only count entries (offset 4) are copied. The rest of the new buffer stays
				// zeroed from calloc, and the old buffer is freed only after the copy.
				CopyIntPointerArray(pNewData, (int**)(*(int*)pThis), (uint)(*(int*)checked(unchecked((long)pThis) + 4L)));
				free((void*)(*(int*)pThis));
				*(int*)pThis = (int)pNewData;
				*(int*)checked(unchecked((long)pThis) + 8L) = (int)nNewCapacity;
			}
		}
		return true;
	}

	/// <summary>
	/// Walks a binary tree in post-order and returns each node through PushNode. Offset 20 of the
	/// container holds the sentinel that marks an empty child.
	/// </summary>
	internal static unsafe void FreeSubtree(NativeLists.ExternalServiceItems* pThis, NativeLists.ExternalServiceItems.CNode* pNode)
	{
		// Reaching the sentinel ends that branch. Children are handled before their parent, so no
		// node is pushed while its links are still needed.
		if ((int)pNode != *(int*)checked(unchecked((long)pThis) + 20L))
		{
			FreeSubtree(pThis, (NativeLists.ExternalServiceItems.CNode*)(*(int*)checked(unchecked((long)pNode) + 12L)));
			FreeSubtree(pThis, (NativeLists.ExternalServiceItems.CNode*)(*(int*)checked(unchecked((long)pNode) + 16L)));
			PushNode(pThis, pNode);
		}
	}

	/// <summary>
	/// Follows the offset-12 child links down to the node with no further offset-12 child. It
	/// returns null for a null start or the sentinel itself.
	/// </summary>
	internal static unsafe NativeLists.ExternalServiceItems.CNode* FindLeftmost(NativeLists.ExternalServiceItems* pThis, NativeLists.ExternalServiceItems.CNode* pNode)
	{
		if (pNode != null)
		{
			uint NIL = (uint)(*(int*)checked(unchecked((long)pThis) + 20L));
			if ((uint)pNode != NIL)
			{
				NativeLists.ExternalServiceItems.CNode* node = pNode;
				while (true)
				{
					// The walk stops when the offset-12 link equals the sentinel from offset 20,
					// so the returned node is never the sentinel.
					uint num = (uint)(*(int*)checked(unchecked((long)node) + 12L));
					if (num == NIL)
					{
						break;
					}
					node = (NativeLists.ExternalServiceItems.CNode*)num;
				}
				return node;
			}
		}
		return null;
	}

	/// <summary>
	/// Does the same as SetPointerHashOptimalLoad for the identifier map, with UpdateListCapacity
	/// recalculating before the bound check.
	/// </summary>
	internal static unsafe void SetIdentifierHashOptimalLoad(NativeLists.IdentifierHashMap* pThis, float fOptimalLoad, float fLoThreshold, float fHiThreshold, [MarshalAs(UnmanagedType.U1)] bool bRehashNow)
	{
		*(float*)checked(unchecked((long)pThis) + 12L) = fOptimalLoad;
		*(float*)checked(unchecked((long)pThis) + 16L) = fLoThreshold;
		*(float*)checked(unchecked((long)pThis) + 20L) = fHiThreshold;
		UpdateListCapacity(pThis);
		if (bRehashNow)
		{
			uint nCount = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
			if (nCount > (uint)(*(int*)checked(unchecked((long)pThis) + 24L)) || nCount < (uint)(*(int*)checked(unchecked((long)pThis) + 28L)))
			{
				SetIdentifierHashTableSize(pThis, PickIdentifierHashSize(pThis, nCount));
			}
		}
	}

	/// <summary>
	/// Pushes a node onto the identifier map's free list like FreePointerHashNode, but calls no
	/// destructor on the node first.
	/// </summary>
	internal static unsafe void FreeIdentifierHashNode(NativeLists.IdentifierHashMap* pThis, NativeLists.IdentifierHashMap.CNode* pNode)
	{
		if (pNode == null)
		{
			ThrowHResult(E_FAIL);
		}
		*(int*)checked(unchecked((long)pNode) + 8L) = *(int*)checked(unchecked((long)pThis) + 44L);
		*(int*)checked(unchecked((long)pThis) + 44L) = (int)pNode;
		*(int*)checked(unchecked((long)pThis) + 4L) = *(int*)checked(unchecked((long)pThis) + 4L) + -1;
		// Uses the same shrink rule as the pointer map: below the offset-28 bound while the
		// offset-32 field is zero.
		uint nCount = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
		if (nCount < (uint)(*(int*)checked(unchecked((long)pThis) + 28L)) && (*(int*)(checked(unchecked((long)pThis) + 32L))) == 0)
		{
			SetIdentifierHashTableSize(pThis, PickIdentifierHashSize(pThis, nCount));
		}
		if (*(int*)checked(unchecked((long)pThis) + 4L) == 0)
		{
			FreeIdentifierHashPlexes(pThis);
		}
	}

	/// <summary>
	/// Releases the identifier map's chain of allocation blocks, clearing the free list first
	/// because its nodes live in those blocks.
	/// </summary>
	internal static unsafe void FreeIdentifierHashPlexes(NativeLists.IdentifierHashMap* pThis)
	{
		*(int*)checked(unchecked((long)pThis) + 44L) = 0;
		uint firstBlock = (uint)(*(int*)checked(unchecked((long)pThis) + 40L));
		if (firstBlock != 0)
		{
			NativeLists.CAtlPlex* currBlock = (NativeLists.CAtlPlex*)firstBlock;
			NativeLists.CAtlPlex* nextBlock;
			do
			{
				nextBlock = (NativeLists.CAtlPlex*)(*(int*)currBlock);
				free((void*)currBlock);
				currBlock = nextBlock;
			}
			while (nextBlock != null);
			*(int*)checked(unchecked((long)pThis) + 40L) = 0;
		}
	}

	/// <summary>
	/// Resizes an array of 120-byte records, constructing or destroying only the elements between
	/// the old and new counts. It returns false only when EnsureCapacity fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetRecordCount(NativeLists.RecordArray* pThis, uint nNewSize, int nGrowBy)
	{
		// A grow step of -1 keeps the stored grow step. Any other value replaces it, even when no
		// reallocation follows.
		if (nGrowBy != -1)
		{
			*(int*)checked(unchecked((long)pThis) + 12L) = nGrowBy;
		}
		// A size of zero destroys every live record, frees the buffer and zeroes both count and
		// capacity.
		if (nNewSize == 0)
		{
			uint nOldData = (uint)(*(int*)pThis);
			if (nOldData != 0)
			{
				DestroyRecords((CentralServer.CRecordingDiskStatusData*)nOldData, (uint)(*(int*)checked(unchecked((long)pThis) + 4L)));
				free((void*)(*(int*)pThis));
				*(int*)pThis = 0;
			}
			*(int*)checked(unchecked((long)pThis) + 4L) = 0;
			*(int*)checked(unchecked((long)pThis) + 8L) = 0;
			return true;
		}
		if (nNewSize <= (uint)(*(int*)checked(unchecked((long)pThis) + 8L)))
		{
			uint nOldSize = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
			if (nNewSize > nOldSize)
			{
				// Only the new tail is constructed. With a count of 3 and a new size of 5, two
				// records are built starting at byte 360 of the buffer.
				ConstructRecords((CentralServer.CRecordingDiskStatusData*)(nOldSize * 120 + *(int*)pThis), nNewSize - nOldSize);
			}
			else if (nOldSize > nNewSize)
			{
				DestroyRecords((CentralServer.CRecordingDiskStatusData*)(nNewSize * 120 + *(int*)pThis), nOldSize - nNewSize);
			}
			*(int*)checked(unchecked((long)pThis) + 4L) = (int)nNewSize;
			return true;
		}
		// The buffer is grown only when nNewSize exceeds capacity. The count is read again
		// afterwards because construction starts at the old end.
		if (!EnsureCapacity(pThis, nNewSize))
		{
			return false;
		}
		uint nOldSize2 = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
		ConstructRecords((CentralServer.CRecordingDiskStatusData*)(nOldSize2 * 120 + *(int*)pThis), nNewSize - nOldSize2);
		*(int*)checked(unchecked((long)pThis) + 4L) = (int)nNewSize;
		return true;
	}

	/// <summary>
	/// For each record, passes the pointer stored in its first field, minus 16, to
	/// ReleaseStringData. No other field of the record is touched.
	/// </summary>
	internal static unsafe void DestroyRecords(CentralServer.CRecordingDiskStatusData* pElements, uint nElements)
	{
		if (0u < nElements)
		{
			CentralServer.CRecordingDiskStatusData* p = pElements;
			uint n = nElements;
			do
			{
				ReleaseStringData(*(int*)p - 16);
				p = (CentralServer.CRecordingDiskStatusData*)checked(unchecked((long)p) + 120L);
				n--;
			}
			while (n > 0);
		}
	}

	/// <summary>
	/// Applies the SetRecordCount rules to a 1-byte element array. Elements need no destruction, so
	/// shrinking only lowers the count.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetByteCount(NativeLists.ByteArray* pThis, uint nNewSize, int nGrowBy)
	{
		if (nGrowBy != -1)
		{
			*(int*)checked(unchecked((long)pThis) + 12L) = nGrowBy;
		}
		if (nNewSize == 0)
		{
			uint nOldData = (uint)(*(int*)pThis);
			if (nOldData != 0)
			{
				free((void*)nOldData);
				*(int*)pThis = 0;
			}
			*(int*)checked(unchecked((long)pThis) + 4L) = 0;
			*(int*)checked(unchecked((long)pThis) + 8L) = 0;
			return true;
		}
		if (nNewSize <= (uint)(*(int*)checked(unchecked((long)pThis) + 8L)))
		{
			uint nOldSize = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
			if (nNewSize > nOldSize)
			{
				// Only the bytes between the old and new counts are initialised.
				ConstructBytes((bool*)(nOldSize + *(int*)pThis), nNewSize - nOldSize);
			}
			*(int*)checked(unchecked((long)pThis) + 4L) = (int)nNewSize;
			return true;
		}
		// The grow path only reaches this call once nNewSize exceeds capacity.
		if (!GrowByteBuffer(pThis, nNewSize))
		{
			return false;
		}
		uint nOldSize2 = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
		ConstructBytes((bool*)(nOldSize2 + *(int*)pThis), nNewSize - nOldSize2);
		*(int*)checked(unchecked((long)pThis) + 4L) = (int)nNewSize;
		return true;
	}

	/// <summary>
	/// Uses the same growth rule as GrowIdentifierListBuffer, but with 1-byte elements and a
	/// checked copy of the live bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GrowByteBuffer(NativeLists.ByteArray* pThis, uint nNewSize)
	{
		uint md;
		uint md2 = (uint)(*(int*)checked(unchecked((long)pThis) + 8L));
		if (nNewSize > md2)
		{
			bool* pNewData;
			uint nOldSize;
			if (*(int*)pThis == 0)
			{
				void* buffer;
				uint num = (uint)(*(int*)checked(unchecked((long)pThis) + 12L));
				uint num2;
				if (num > nNewSize)
				{
					num2 = num;
				}
				else
				{
					num2 = nNewSize;
				}
				uint nNewCapacity2 = num2;
				buffer = calloc(nNewCapacity2, 1u);
				*(int*)pThis = (int)buffer;
				if (buffer == null)
				{
					return false;
				}
				*(int*)checked(unchecked((long)pThis) + 8L) = (int)nNewCapacity2;
			}
			else
			{
				// Automatic growth with capacity 16 and a request for 20 gives max(8, 4) = 8, so
				// the new capacity is 24.
				md = (uint)(*(int*)checked(unchecked((long)pThis) + 12L));
				if (md == 0)
				{
					md = md2 >> 1;
					uint num2 = nNewSize - md2;
					uint num3;
					if (num2 > md)
					{
						num3 = num2;
					}
					else
					{
						num3 = md;
					}
					md = num3;
				}
				uint num4 = md + md2;
				uint num5;
				if (nNewSize >= num4)
				{
					num5 = nNewSize;
				}
				else
				{
					num5 = num4;
				}
				uint nNewCapacity = num5;
				pNewData = (bool*)calloc(nNewCapacity, 1u);
				if (pNewData == null)
				{
					return false;
				}
				// The old count, not the capacity, sets how many bytes move. The same result
				// mapping as the Copy helpers applies.
				nOldSize = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
				bool* pSrcT = (bool*)(*(int*)pThis);
				switch (SafeMemoryCopy((void*)pNewData, nOldSize, (void*)pSrcT, nOldSize))
				{
					case 0:
					case 80:
					{
						break;
					}
					case 12:
					{
						ThrowHResult(E_OUTOFMEMORY);
						break;
					}
					case 22:
					case 34:
					{
						ThrowHResult(E_INVALIDARG);
						break;
					}
					default:
					{
						ThrowHResult(E_FAIL);
						return true;
					}
				}
				// The old buffer is freed only after the copy, then replaced by the new buffer and
				// its capacity.
				free((void*)(*(int*)pThis));
				*(int*)pThis = (int)pNewData;
				*(int*)checked(unchecked((long)pThis) + 8L) = (int)nNewCapacity;
			}
		}
		return true;
	}

	/// <summary>
	/// Resizes an array of 16-byte channel inputs. Removed elements go through DestructChannelInput
	/// and added ones through ConstructChannelInputs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetDigitalInputCount(NativeLists.DigitalInputItems* pThis, uint nNewSize, int nGrowBy)
	{
		if (nGrowBy != -1)
		{
			*(int*)checked(unchecked((long)pThis) + 12L) = nGrowBy;
		}
		if (nNewSize == 0)
		{
			uint nOldData = (uint)(*(int*)pThis);
			if (nOldData != 0)
			{
				// Every live element is destructed, one 16-byte stride at a time, before the
				// buffer is freed.
				uint nOldSize = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
				CentralServer.CChannelDigitalInputData* pSrc = (CentralServer.CChannelDigitalInputData*)nOldData;
				if (0u < nOldSize)
				{
					CentralServer.CChannelDigitalInputData* p = pSrc;
					uint n = nOldSize;
					do
					{
						DestructChannelInput(p, 0u);
						p = (CentralServer.CChannelDigitalInputData*)checked(unchecked((long)p) + 16L);
						n--;
					}
					while (n > 0);
				}
				free((void*)(*(int*)pThis));
				*(int*)pThis = 0;
			}
			*(int*)checked(unchecked((long)pThis) + 4L) = 0;
			*(int*)checked(unchecked((long)pThis) + 8L) = 0;
			return true;
		}
		if (nNewSize <= (uint)(*(int*)checked(unchecked((long)pThis) + 8L)))
		{
			uint nOldSize2 = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
			if (nNewSize > nOldSize2)
			{
				ConstructChannelInputs((CentralServer.CChannelDigitalInputData*)(nOldSize2 * 16 + *(int*)pThis), nNewSize - nOldSize2);
			}
			else if (nOldSize2 > nNewSize)
			{
				// When shrinking, only the elements beyond the new size are destructed. Going from
				// 5 to 2 destructs three, starting at byte 32.
				uint nAbandon = nOldSize2 - nNewSize;
				CentralServer.CChannelDigitalInputData* pSrc2 = (CentralServer.CChannelDigitalInputData*)(nNewSize * 16 + *(int*)pThis);
				if (0u < nAbandon)
				{
					CentralServer.CChannelDigitalInputData* p2 = pSrc2;
					uint n2 = nAbandon;
					do
					{
						DestructChannelInput(p2, 0u);
						p2 = (CentralServer.CChannelDigitalInputData*)checked(unchecked((long)p2) + 16L);
						n2--;
					}
					while (n2 > 0);
				}
			}
			*(int*)checked(unchecked((long)pThis) + 4L) = (int)nNewSize;
			return true;
		}
		// Capacity is grown before construction, and a failure returns false with the count
		// unchanged.
		if (!ReserveElements16(pThis, nNewSize))
		{
			return false;
		}
		uint nOldSize3 = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
		ConstructChannelInputs((CentralServer.CChannelDigitalInputData*)(nOldSize3 * 16 + *(int*)pThis), nNewSize - nOldSize3);
		*(int*)checked(unchecked((long)pThis) + 4L) = (int)nNewSize;
		return true;
	}

	/// <summary>
	/// Appends every float of aSrc to pThis and returns the old count, which is the index of the
	/// first appended element. A failed reserve raises E_OUTOFMEMORY.
	/// </summary>
	internal static unsafe uint AppendFloats(NativeLists.FloatArray* pThis, NativeLists.FloatArray* aSrc)
	{
		uint nOldSize = (uint)(*(int*)checked(unchecked((long)pThis) + 4L));
		uint num = nOldSize;
		if (!ReserveInts(pThis, AddUIntChecked(nOldSize, (uint)(*(int*)checked(unchecked((long)aSrc) + 4L))), -1))
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		// The count, source pointer and destination slot are read after the reserve, because
		// reserving may move pThis's buffer.
		uint nCopy = (uint)(*(int*)checked(unchecked((long)aSrc) + 4L));
		float* pData = (float*)(*(int*)aSrc);
		float* pNewElement = (float*)(num * 4 + *(int*)pThis);
		if (0u < nCopy)
		{
			float* pDestElement = pNewElement;
			// Copies through a single difference between the source and destination addresses,
			// advancing the destination by 4 bytes per float. With 3 floats the loop runs three
			// times.
			long nOffset = unchecked((long)pData - (long)pNewElement);
			uint uCount = nCopy;
			do
			{
				*pDestElement = *(float*)(checked(unchecked((long)pDestElement) + nOffset));
				pDestElement = (float*)checked(unchecked((long)pDestElement) + 4L);
				uCount--;
			}
			while (uCount > 0);
		}
		// Returns the count from before the append. With 4 existing and 3 appended floats it
		// returns 4.
		return nOldSize;
	}
}
