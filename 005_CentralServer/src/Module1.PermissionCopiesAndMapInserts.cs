/*
 * Helpers for native-layout containers whose fields are read and written at fixed byte offsets,
 * with pointers stored as 32-bit ints. Bulk copies of fixed-size records go through
 * SafeMemoryCopy4, and its result code is turned into an HRESULT passed to ThrowHResult. Keyed
 * inserts place a node made by a New*Node helper into an unbalanced binary search tree whose root
 * sits at offset 0 of the map and whose nil sentinel sits at offset 20. Other helpers find the
 * rightmost node of a subtree, put hashed-pointer-map nodes on a free list, order GUID keys, and
 * grow a buffer of 4-byte slots.
 */
using System.Runtime.InteropServices;
using NativeLists;

internal unsafe partial class Module1
{
	/// <summary>
	/// Copies nElements 8-byte records as one byte block, passing the same size as both destination
	/// capacity and source length. Results 0 and 80 count as success; 12 goes to ThrowHResult as
	/// E_OUTOFMEMORY, 22 or 34 as E_INVALIDARG, and any other code as E_FAIL.
	/// </summary>
	internal unsafe static void CopyVcaCounterDefinitions(CentralServer.CVcaCounterDefinitionData* pDest, CentralServer.CVcaCounterDefinitionData* pSrc, uint nElements)
	{
		// The product is unchecked uint arithmetic, so a count above 536,870,911 wraps modulo 2^32
		// and yields a smaller byte count.
		uint size = nElements * 8u;
		int error = SafeMemoryCopy4(pDest, size, pSrc, size);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			ThrowHResult(E_INVALIDARG);
		}
		ThrowHResult(E_FAIL);
	}

	/// <summary>
	/// Same copy and error mapping as CopyVcaCounterDefinitions with 32-byte records; 3 elements
	/// give 96 bytes.
	/// </summary>
	internal unsafe static void CopyResourcesPermissions(CentralServer.CResourcesPermissionData* pDest, CentralServer.CResourcesPermissionData* pSrc, uint nElements)
	{
		uint size = nElements * 32u;
		int error = SafeMemoryCopy4(pDest, size, pSrc, size);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			ThrowHResult(E_INVALIDARG);
		}
		ThrowHResult(E_FAIL);
	}

	/// <summary>
	/// Same copy and error mapping with 40-byte records; 3 elements give 120 bytes.
	/// </summary>
	internal unsafe static void CopyResourcesItems(CentralServer.CResourcesPermissionData.CItem* pDest, CentralServer.CResourcesPermissionData.CItem* pSrc, uint nElements)
	{
		uint size = nElements * 40u;
		int error = SafeMemoryCopy4(pDest, size, pSrc, size);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			ThrowHResult(E_INVALIDARG);
		}
		ThrowHResult(E_FAIL);
	}

	/// <summary>
	/// Same copy and error mapping with 8-byte records.
	/// </summary>
	internal unsafe static void CopyDeviceDigitalStates(CentralServer.CDeviceDigitalStateData* pDest, CentralServer.CDeviceDigitalStateData* pSrc, uint nElements)
	{
		uint size = nElements * 8u;
		int error = SafeMemoryCopy4(pDest, size, pSrc, size);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			ThrowHResult(E_INVALIDARG);
		}
		ThrowHResult(E_FAIL);
	}

	/// <summary>
	/// Same copy and error mapping with 64-byte records; 2 elements give 128 bytes.
	/// </summary>
	internal unsafe static void CopyDeviceModels(CentralServer.CDeviceModelData* pDest, CentralServer.CDeviceModelData* pSrc, uint nElements)
	{
		uint size = nElements * 64u;
		int error = SafeMemoryCopy4(pDest, size, pSrc, size);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			ThrowHResult(E_INVALIDARG);
		}
		ThrowHResult(E_FAIL);
	}

	/// <summary>
	/// Same copy and error mapping with 64-byte records.
	/// </summary>
	internal unsafe static void CopyServerDirectoryKeys(CentralServer.CServerDirectoryKeyData* pDest, CentralServer.CServerDirectoryKeyData* pSrc, uint nElements)
	{
		uint size = nElements * 64u;
		int error = SafeMemoryCopy4(pDest, size, pSrc, size);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			ThrowHResult(E_OUTOFMEMORY);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			ThrowHResult(E_INVALIDARG);
		}
		ThrowHResult(E_FAIL);
	}

	internal unsafe static void ReleaseCakPair(GuidKeyMap.CPair* pair)
	{
	}

	internal unsafe static void ReleaseAvxPair(DoubleKeyMapTree.CPair* pair)
	{
	}

	internal unsafe static void ReleaseAcnPair(NodeTree.CPair* pair)
	{
	}

	internal unsafe static void ReleaseAtwPair(BufferBase.CPair* pair)
	{
		// Hands ReleaseServer the address 4 bytes past the start of the pair.
		ReleaseServer((CentralServer.CChannelReplicationData.CServer*)((byte*)pair + 4));
	}

	/// <summary>
	/// Recycles a node rather than freeing it: a null node goes to ThrowHResult as E_FAIL;
	/// otherwise the node's value is freed and the node block is kept.
	/// </summary>
	internal unsafe static void ReleaseNode(HashedPointerMap* map, HashedPointerMap.CNode* pNode)
	{
		if (pNode == null)
		{
			ThrowHResult(E_FAIL);
		}
		// Flags 0 makes DestroyNode free only the value. The next lines push the node onto a free
		// list headed at map offset 8, linked through node offset 24, and decrement the map field
		// at offset 4.
		DestroyNode(pNode, 0u);
		*(int*)((byte*)pNode + 24) = *(int*)((byte*)map + 8);
		*(int*)((byte*)map + 8) = (int)pNode;
		*(int*)((byte*)map + 4) = *(int*)((byte*)map + 4) - 1;
	}

	/// <summary>
	/// Walks from the root to the sentinel, comparing keys to choose the left link (offset 24) or
	/// right link (offset 28), then hangs the new node under the last node visited. The parent link
	/// is stored at offset 32. No rebalancing happens here.
	/// </summary>
	internal unsafe static HashedPointerMap.CNode* InsertPointerValue(HashedPointerMap* map, int key, ItemStringHolder* value)
	{
		HashedPointerMap.CNode* newNode = NewAvwNode(map, key, value);
		HashedPointerMap.CNode* parent = null;
		HashedPointerMap.CNode* current = (HashedPointerMap.CNode*)(*(int*)map);
		// Any link equal to this sentinel address ends the descent, not null.
		uint nil = (uint)*(int*)((byte*)map + 20);
		while ((uint)current != nil)
		{
			parent = current;
			int nodeKey = *(int*)current;
			// Equal keys go left, so duplicates are kept. With keys 5 and then 5 again, the second
			// 5 becomes the first one's left child.
			if (key < nodeKey || key == nodeKey)
			{
				current = (HashedPointerMap.CNode*)(*(int*)((byte*)current + 24));
			}
			else
			{
				current = (HashedPointerMap.CNode*)(*(int*)((byte*)current + 28));
			}
		}
		*(int*)((byte*)newNode + 32) = (int)parent;
		// Parent stays null only when the root already was the sentinel, so the new node becomes
		// the root.
		if (parent == null)
		{
			*(int*)map = (int)newNode;
		}
		else
		{
			int parentKey = *(int*)parent;
			if (key < parentKey || key == parentKey)
			{
				*(int*)((byte*)parent + 24) = (int)newNode;
			}
			else
			{
				*(int*)((byte*)parent + 28) = (int)newNode;
			}
		}
		return newNode;
	}

	/// <summary>
	/// Same insert as InsertPointerValue for this layout: left link at offset 20, right at 24,
	/// parent at 28.
	/// </summary>
	internal unsafe static DoubleMap.CNode* InsertDoubleValue(DoubleMap* map, int key, double value)
	{
		DoubleMap.CNode* newNode = NewAkeNode(map, key, value);
		DoubleMap.CNode* parent = null;
		DoubleMap.CNode* current = (DoubleMap.CNode*)(*(int*)map);
		uint nil = (uint)*(int*)((byte*)map + 20);
		while ((uint)current != nil)
		{
			parent = current;
			int nodeKey = *(int*)current;
			if (key < nodeKey || key == nodeKey)
			{
				current = (DoubleMap.CNode*)(*(int*)((byte*)current + 20));
			}
			else
			{
				current = (DoubleMap.CNode*)(*(int*)((byte*)current + 24));
			}
		}
		*(int*)((byte*)newNode + 28) = (int)parent;
		if (parent == null)
		{
			*(int*)map = (int)newNode;
		}
		else
		{
			int parentKey = *(int*)parent;
			if (key < parentKey || key == parentKey)
			{
				*(int*)((byte*)parent + 20) = (int)newNode;
			}
			else
			{
				*(int*)((byte*)parent + 24) = (int)newNode;
			}
		}
		return newNode;
	}

	/// <summary>
	/// Same insert for nodes with left link at offset 44, right at 48, parent at 52.
	/// </summary>
	internal unsafe static BufferBase.CNode* InsertServerValue(BufferBase* map, int key, CentralServer.CChannelReplicationData.CServer* value)
	{
		BufferBase.CNode* newNode = NewAtwNode(map, key, value);
		BufferBase.CNode* parent = null;
		BufferBase.CNode* current = (BufferBase.CNode*)(*(int*)map);
		uint nil = (uint)*(int*)((byte*)map + 20);
		while ((uint)current != nil)
		{
			parent = current;
			int nodeKey = *(int*)current;
			if (key < nodeKey || key == nodeKey)
			{
				current = (BufferBase.CNode*)(*(int*)((byte*)current + 44));
			}
			else
			{
				current = (BufferBase.CNode*)(*(int*)((byte*)current + 48));
			}
		}
		*(int*)((byte*)newNode + 52) = (int)parent;
		if (parent == null)
		{
			*(int*)map = (int)newNode;
		}
		else
		{
			int parentKey = *(int*)parent;
			if (key < parentKey || key == parentKey)
			{
				*(int*)((byte*)parent + 44) = (int)newNode;
			}
			else
			{
				*(int*)((byte*)parent + 48) = (int)newNode;
			}
		}
		return newNode;
	}

	/// <summary>
	/// Same insert for nodes with left link at offset 12, right at 16, parent at 20.
	/// </summary>
	internal unsafe static NodeTree.CNode* InsertIntValue(NodeTree* map, int key, int value)
	{
		NodeTree.CNode* newNode = NewAcnNode(map, key, value);
		NodeTree.CNode* parent = null;
		NodeTree.CNode* current = (NodeTree.CNode*)(*(int*)map);
		uint nil = (uint)*(int*)((byte*)map + 20);
		while ((uint)current != nil)
		{
			parent = current;
			int nodeKey = *(int*)current;
			if (key < nodeKey || key == nodeKey)
			{
				current = (NodeTree.CNode*)(*(int*)((byte*)current + 12));
			}
			else
			{
				current = (NodeTree.CNode*)(*(int*)((byte*)current + 16));
			}
		}
		*(int*)((byte*)newNode + 20) = (int)parent;
		if (parent == null)
		{
			*(int*)map = (int)newNode;
		}
		else
		{
			int parentKey = *(int*)parent;
			if (key < parentKey || key == parentKey)
			{
				*(int*)((byte*)parent + 12) = (int)newNode;
			}
			else
			{
				*(int*)((byte*)parent + 16) = (int)newNode;
			}
		}
		return newNode;
	}

	/// <summary>
	/// Same insert with a double key read from node offset 0, left link at 20, right at 24, parent
	/// at 28.
	/// </summary>
	internal unsafe static DoubleKeyMapTree.CNode* InsertDoubleKeyValue(DoubleKeyMapTree* map, double key, double value)
	{
		DoubleKeyMapTree.CNode* newNode = NewAvxNode(map, key, value);
		DoubleKeyMapTree.CNode* parent = null;
		DoubleKeyMapTree.CNode* current = (DoubleKeyMapTree.CNode*)(*(int*)map);
		uint nil = (uint)*(int*)((byte*)map + 20);
		while ((uint)current != nil)
		{
			parent = current;
			double nodeKey = *(double*)current;
			// A NaN key fails both the less-than and equality tests, so it always takes the right
			// link.
			if (key < nodeKey || key == nodeKey)
			{
				current = (DoubleKeyMapTree.CNode*)(*(int*)((byte*)current + 20));
			}
			else
			{
				current = (DoubleKeyMapTree.CNode*)(*(int*)((byte*)current + 24));
			}
		}
		*(int*)((byte*)newNode + 28) = (int)parent;
		if (parent == null)
		{
			*(int*)map = (int)newNode;
		}
		else
		{
			double parentKey = *(double*)parent;
			if (key < parentKey || key == parentKey)
			{
				*(int*)((byte*)parent + 20) = (int)newNode;
			}
			else
			{
				*(int*)((byte*)parent + 24) = (int)newNode;
			}
		}
		return newNode;
	}

	/// <summary>
	/// Same insert with the GUID at the start of each node as key, ordered by CompareGuids; a
	/// result of zero or less takes the left link (offset 24), otherwise the right link (offset
	/// 28), and the parent goes at offset 32.
	/// </summary>
	internal unsafe static GuidKeyMap.CNode* InsertGuidValue(GuidKeyMap* map, _GUID* key, int value)
	{
		GuidKeyMap.CNode* newNode = NewCakNode(map, key, value);
		GuidKeyMap.CNode* parent = null;
		GuidKeyMap.CNode* current = (GuidKeyMap.CNode*)(*(int*)map);
		while ((int)current != *(int*)((byte*)map + 20))
		{
			parent = current;
			if (CompareGuids(key, (_GUID*)current) <= 0)
			{
				current = (GuidKeyMap.CNode*)(*(int*)((byte*)current + 24));
			}
			else
			{
				current = (GuidKeyMap.CNode*)(*(int*)((byte*)current + 28));
			}
		}
		*(int*)((byte*)newNode + 32) = (int)parent;
		if (parent == null)
		{
			*(int*)map = (int)newNode;
		}
		else if (CompareGuids(key, (_GUID*)parent) <= 0)
		{
			*(int*)((byte*)parent + 24) = (int)newNode;
		}
		else
		{
			*(int*)((byte*)parent + 28) = (int)newNode;
		}
		return newNode;
	}

	/// <summary>
	/// Frees the pointer at node offset 4 when it is non-zero. If bit 1 of flags is set it also
	/// deletes the 36-byte node. The same address is returned either way, so a caller passing bit 1
	/// must not use the result.
	/// </summary>
	internal unsafe static void* DestroyNode(HashedPointerMap.CNode* node, uint flags)
	{
		uint value = (uint)*(int*)((byte*)node + 4);
		if (value != 0u)
		{
			free((void*)value);
		}
		if ((flags & 1u) != 0u)
		{
			delete(node, 36u);
		}
		return node;
	}

	/// <summary>
	/// Frees the pointer at pair offset 4 when it is non-zero, leaving the pair itself in place.
	/// </summary>
	internal unsafe static void ReleasePairValue2(HashedPointerMap.CPair* pair)
	{
		uint value = (uint)*(int*)((byte*)pair + 4);
		if (value != 0u)
		{
			free((void*)value);
		}
	}

	/// <summary>
	/// Follows right links (offset 28) from pNode until the next one is the sentinel, returning the
	/// rightmost, largest-key node of pNode's subtree. For the chain 3→7→9 the result is 9; a null
	/// or sentinel pNode gives null.
	/// </summary>
	internal unsafe static HashedPointerMap.CNode* NextHashedPointerMapNode(HashedPointerMap* map, HashedPointerMap.CNode* pNode)
	{
		if (pNode != null)
		{
			uint nil = (uint)*(int*)((byte*)map + 20);
			if ((uint)pNode != nil)
			{
				HashedPointerMap.CNode* current = pNode;
				while (true)
				{
					uint right = (uint)*(int*)((byte*)current + 28);
					if (right == nil)
					{
						break;
					}
					current = (HashedPointerMap.CNode*)right;
				}
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Same rightmost walk using the right link at offset 24.
	/// </summary>
	internal unsafe static DoubleMap.CNode* NextDoubleMapNode(DoubleMap* map, DoubleMap.CNode* pNode)
	{
		if (pNode != null)
		{
			uint nil = (uint)*(int*)((byte*)map + 20);
			if ((uint)pNode != nil)
			{
				DoubleMap.CNode* current = pNode;
				while (true)
				{
					uint right = (uint)*(int*)((byte*)current + 24);
					if (right == nil)
					{
						break;
					}
					current = (DoubleMap.CNode*)right;
				}
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Same rightmost walk using the right link at offset 48.
	/// </summary>
	internal unsafe static BufferBase.CNode* NextBufferBaseNode(BufferBase* map, BufferBase.CNode* pNode)
	{
		if (pNode != null)
		{
			uint nil = (uint)*(int*)((byte*)map + 20);
			if ((uint)pNode != nil)
			{
				BufferBase.CNode* current = pNode;
				while (true)
				{
					uint right = (uint)*(int*)((byte*)current + 48);
					if (right == nil)
					{
						break;
					}
					current = (BufferBase.CNode*)right;
				}
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Same rightmost walk using the right link at offset 16.
	/// </summary>
	internal unsafe static NodeTree.CNode* NextNodeTreeNode(NodeTree* map, NodeTree.CNode* pNode)
	{
		if (pNode != null)
		{
			uint nil = (uint)*(int*)((byte*)map + 20);
			if ((uint)pNode != nil)
			{
				NodeTree.CNode* current = pNode;
				while (true)
				{
					uint right = (uint)*(int*)((byte*)current + 16);
					if (right == nil)
					{
						break;
					}
					current = (NodeTree.CNode*)right;
				}
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Same rightmost walk using the right link at offset 24.
	/// </summary>
	internal unsafe static DoubleKeyMapTree.CNode* NextDoubleKeyMapTreeNode(DoubleKeyMapTree* map, DoubleKeyMapTree.CNode* pNode)
	{
		if (pNode != null)
		{
			uint nil = (uint)*(int*)((byte*)map + 20);
			if ((uint)pNode != nil)
			{
				DoubleKeyMapTree.CNode* current = pNode;
				while (true)
				{
					uint right = (uint)*(int*)((byte*)current + 24);
					if (right == nil)
					{
						break;
					}
					current = (DoubleKeyMapTree.CNode*)right;
				}
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Orders two 16-byte GUIDs as four unsigned 32-bit words, starting with the word at offset 12
	/// and moving down to offset 0. The first differing word decides, giving 1 or -1; the result is
	/// 0 only when all four match.
	/// </summary>
	internal unsafe static int CompareGuids(_GUID* element1, _GUID* element2)
	{
		uint* data = (uint*)((byte*)element1 + 12);
		// The byte distance between the two GUIDs lets one moving pointer read the same word of
		// both.
		int offset = (int)((byte*)element2 - (byte*)element1);
		int index = 3;
		do
		{
			uint left = *data;
			uint right = *(uint*)((byte*)data + offset);
			if (left > right)
			{
				return 1;
			}
			if (left < right)
			{
				return -1;
			}
			index--;
			data = (uint*)((byte*)data - 4);
		}
		while (index >= 0);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EnsureCapacity(GrowableBuffer* buffer, uint nNewSize)
	{
		uint allocated = (uint)*(int*)((byte*)buffer + 8);
		if (nNewSize > allocated)
		{
			// With no data yet, it allocates the larger of the grow step and nNewSize; a step of 8
			// with nNewSize 3 gives 8 slots.
			if (*(int*)buffer == 0)
			{
				uint growBy = (uint)*(int*)((byte*)buffer + 12);
				uint newAllocated;
				if (growBy <= nNewSize)
				{
					newAllocated = nNewSize;
				}
				else
				{
					newAllocated = growBy;
				}
				void* data = calloc(newAllocated, 4u);
				*(int*)buffer = (int)data;
				// The null result has already been stored at offset 0, but allocated is left
				// unchanged.
				if (data == null)
				{
					return false;
				}
				*(int*)((byte*)buffer + 8) = (int)newAllocated;
			}
			else
			{
				uint growBy = (uint)*(int*)((byte*)buffer + 12);
				// A zero grow step becomes the larger of half the current allocation and the
				// shortfall. Allocated 10 with nNewSize 12 gives max(5, 2) = 5.
				if (growBy == 0u)
				{
					growBy = allocated >> 1;
					uint missing = nNewSize - allocated;
					uint step;
					if (missing <= growBy)
					{
						step = growBy;
					}
					else
					{
						step = missing;
					}
					growBy = step;
				}
				// The final size is the larger of nNewSize and allocated plus the step, so 10 + 5
				// gives 15. With a step of 4 and nNewSize 20, the result is 20.
				uint grown = growBy + allocated;
				uint newAllocated;
				if (nNewSize >= grown)
				{
					newAllocated = nNewSize;
				}
				else
				{
					newAllocated = grown;
				}
				BufferStorage* storage = (BufferStorage*)calloc(newAllocated, 4u);
				// On failure the old storage and fields stay untouched.
				if (storage == null)
				{
					return false;
				}
				// Only the count slots are copied; the remaining slots of the new block stay
				// zeroed by calloc. Then the old block is freed.
				CopySlots(storage, (BufferStorage*)(*(int*)buffer), (uint)*(int*)((byte*)buffer + 4));
				free((void*)(*(int*)buffer));
				*(int*)buffer = (int)storage;
				*(int*)((byte*)buffer + 8) = (int)newAllocated;
			}
		}
		return true;
	}
}
