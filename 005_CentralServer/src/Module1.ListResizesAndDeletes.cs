/*
 * Resizes a family of native growable arrays, tears down their elements, walks and frees the nodes
 * of two sentinel-terminated binary search trees, and deletes single records. Each array is
 * reached through a header whose first slot holds the data pointer and whose uint slots 1, 2 and 3
 * hold the element count, the capacity and the grow step. A Resize routine first stores a new grow
 * step unless it is given -1. It then frees everything when the size is zero, constructs or
 * destroys the tail in place when the capacity is enough, or calls a capacity routine that moves
 * the elements into a larger zeroed calloc block and frees the old one. Per-type destroy loops
 * step through elements by their byte size, and the single-record Delete helpers free the record
 * itself only when bit 0 of their flags is set.
 */
using NativeLists;

internal partial class Module1
{
    /// <summary>
    /// Makes sure the 12-byte counter array can hold nNewSize records without changing the element
    /// count in slot 1. It returns true when no allocation is needed or when an allocation
    /// succeeds, and false when calloc fails.
    /// </summary>
    internal static unsafe bool EnsureCounterCapacity(CounterList* list, uint nNewSize)
    {
        uint* header = (uint*)list;
        uint capacity = header[2];
        // A request that fits the current capacity returns true at once, so shrinking never
        // reallocates here.
        if (nNewSize > capacity)
        {
            // With no block yet there is nothing to move, so this branch only allocates.
            if (*(void**)list == null)
            {
                // The first capacity is the larger of the stored grow step and the request. For
                // example, a grow step of 8 with a request of 3 gives 8, and a request of 10 gives
                // 10.
                uint newCapacity = header[3];
                if (newCapacity <= nNewSize)
                {
                    newCapacity = nNewSize;
                }
                // calloc zero-fills the block, so slots past the count start out all-zero before
                // any Construct routine runs.
                void* data = calloc(newCapacity, 12);
                *(void**)list = data;
                // The pointer is stored before this check, so a failed first allocation leaves it
                // null and the capacity unchanged, which is the same state the list was in before
                // the call.
                if (data == null)
                {
                    return false;
                }
                header[2] = newCapacity;
            }
            else
            {
                // A non-zero grow step is used as it stands. A zero step means growing by half the
                // current capacity, or by the exact shortfall when that is larger.
                uint growBy = header[3];
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    // This cannot underflow because this branch only runs when nNewSize is above
                    // the capacity.
                    uint needed = nNewSize - capacity;
                    if (needed > growBy)
                    {
                        growBy = needed;
                    }
                }
                // Example with a grow step of 0 and capacity 10: a request of 12 gives growBy 5
                // and a new capacity of 15, while a request of 30 gives growBy 20 and a new
                // capacity of 30. With a fixed step of 4, a request of 20 from capacity 10 first
                // gives 14 and is then raised to 20.
                uint newCapacity = growBy + capacity;
                if (nNewSize >= newCapacity)
                {
                    newCapacity = nNewSize;
                }
                CentralServer.CCounterReportConfigData.CCounter* data = (CentralServer.CCounterReportConfigData.CCounter*)calloc(newCapacity, 12);
                // On failure the old block, its elements and the header are left as they were, so
                // the caller can keep using the list.
                if (data == null)
                {
                    return false;
                }
                // Existing records are handed to MoveCounters before the old block is freed. The old buffer
                // must stay valid until that transfer is done.
                MoveCounters(data, *(CentralServer.CCounterReportConfigData.CCounter**)list, header[1]);
                free(*(void**)list);
                *(void**)list = data;
                // Only the capacity is updated. The count in slot 1 stays with the caller, which
                // constructs any new slots itself.
                header[2] = newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Sets the count of the 24-byte report item array to nNewSize, running
    /// ConstructExternalServiceReportItems on slots that are added and DestroyItems on slots that
    /// are dropped. It returns false only when growing fails, and in that case the count is left
    /// unchanged.
    /// </summary>
    internal static unsafe bool ResizeItemList(ItemList* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        // Passing -1 keeps the stored grow step; any other value replaces it before sizing, so it
        // already applies to a growth in this same call.
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        // Size zero releases the whole block, not just the elements, so the capacity drops to 0 as
        // well.
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // free runs no element teardown, so every live item is destroyed before the block
                // is released.
                DestroyItems((CentralServer.CExternalServiceReportConfigData.CItem*)data, header[1]);
                free(*(void**)list);
                *(void**)list = null;
            }
            // The count and capacity are reset even when there was no block, so an empty list
            // always ends with both at 0.
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                // Only the slots from the old count up to nNewSize are constructed. For example, a
                // count of 2 growing to 5 constructs 3 items starting at byte 48.
                ConstructExternalServiceReportItems((CentralServer.CExternalServiceReportConfigData.CItem*)(*(byte**)list + size * 24), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Dropped items are destroyed from index nNewSize onward, but the block and its
                // capacity are kept for later growth. For example, a count of 5 shrinking to 2
                // destroys 3 items starting at byte 48.
                DestroyItems((CentralServer.CExternalServiceReportConfigData.CItem*)(*(byte**)list + nNewSize * 24), size - nNewSize);
            }
            header[1] = nNewSize;
        }
        else
        {
            // Growth goes through GrowReportItemArray, which must raise the capacity to at least
            // nNewSize for the construction below to stay inside the block.
            if (!GrowReportItemArray(list, nNewSize))
            {
                return false;
            }
            // The data pointer is read again after growth because the block may have moved to a
            // new allocation.
            uint size = header[1];
            ConstructExternalServiceReportItems((CentralServer.CExternalServiceReportConfigData.CItem*)(*(byte**)list + size * 24), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Runs DestroyExternalServiceReportItem on each 24-byte item in turn. A count of zero does nothing, and the do/while never
    /// runs with zero.
    /// </summary>
    internal static unsafe void DestroyItems(CentralServer.CExternalServiceReportConfigData.CItem* pElements, uint nElements)
    {
        if (nElements != 0)
        {
            CentralServer.CExternalServiceReportConfigData.CItem* item = pElements;
            uint remaining = nElements;
            do
            {
                DestroyExternalServiceReportItem(item);
                item = (CentralServer.CExternalServiceReportConfigData.CItem*)((byte*)item + 24);
                remaining = remaining - 1;
            } while (remaining != 0);
        }
    }

    /// <summary>
    /// Resize routine for 8-byte indicator states. It follows the same three cases as
    /// ResizeItemList: a full release at zero, in-place construct or destroy within capacity, and
    /// growth through GrowIndicatorStateArray.
    /// </summary>
    internal static unsafe bool ResizeIndicatorStateList(ChannelBuffer* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // The states are released before the block is freed, because free itself does
                // nothing for their string members.
                DestroyIndicatorStates((CentralServer.CIndicatorStateData*)data, header[1]);
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructIndicatorStates((CentralServer.CIndicatorStateData*)(*(byte**)list + size * 8), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Shrinking within capacity destroys the tail from byte nNewSize * 8 but keeps the
                // allocation.
                DestroyIndicatorStates((CentralServer.CIndicatorStateData*)(*(byte**)list + nNewSize * 8), size - nNewSize);
            }
            header[1] = nNewSize;
        }
        else
        {
            // A failed growth returns false before the count changes, so the existing states stay
            // valid.
            if (!GrowIndicatorStateArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            // The pointer is reloaded here because a growth may have replaced the block.
            ConstructIndicatorStates((CentralServer.CIndicatorStateData*)(*(byte**)list + size * 8), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Releases nElements indicator states in place, stepping 8 bytes per record. A count of zero
    /// does nothing, and no memory is freed here.
    /// </summary>
    internal static unsafe void DestroyIndicatorStates(CentralServer.CIndicatorStateData* pElements, uint nElements)
    {
        if (nElements != 0)
        {
            CentralServer.CIndicatorStateData* state = pElements;
            uint remaining = nElements;
            do
            {
                // Each record's first 32-bit field, minus 16, is passed to ReleaseStringData.
                ReleaseStringData(*(int*)state - 16);
                state = (CentralServer.CIndicatorStateData*)((byte*)state + 8);
                remaining = remaining - 1;
            } while (remaining != 0);
        }
    }

    /// <summary>
    /// Returns the leftmost node of the subtree rooted at pNode by following the link in pointer
    /// slot 3 until it reaches the tree's sentinel, which is stored in the tree's pointer slot 5. A
    /// null pNode or the sentinel itself gives null.
    /// </summary>
    internal static unsafe NodeTree.CNode* FindSuccessor(NodeTree* tree, NodeTree.CNode* pNode)
    {
        if (pNode != null)
        {
            void* nil = ((void**)tree)[5];
            // The sentinel marks an empty position rather than a real node, so it has no subtree
            // to walk.
            if (pNode != nil)
            {
                NodeTree.CNode* node = pNode;
                while (true)
                {
                    void* left = ((void**)node)[3];
                    if (left == nil)
                    {
                        break;
                    }
                    node = (NodeTree.CNode*)left;
                }
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// Frees a whole subtree in post-order. The links in pointer slots 3 and 4 are followed down to
    /// the map's sentinel in slot 5, and each node is handed to RecycleIntKeyNode. The recursion
    /// depth equals the height of the subtree.
    /// </summary>
    internal static unsafe void FreeIntKeyNodes(IntKeyMap* map, IntKeyMap.CNode* pNode)
    {
        if (pNode != ((void**)map)[5])
        {
            // Both children are read and freed while pNode is still intact. Recycling pNode first
            // would give up the node whose links are still needed.
            FreeIntKeyNodes(map, (IntKeyMap.CNode*)((void**)pNode)[3]);
            FreeIntKeyNodes(map, (IntKeyMap.CNode*)((void**)pNode)[4]);
            RecycleIntKeyNode(map, pNode);
        }
    }

    /// <summary>
    /// Looks up an integer key in the map's search tree. It starts at the root stored in the map's
    /// first pointer slot and compares against each node's first 32-bit field: smaller keys go to
    /// slot 3, larger keys go to slot 4, and the sentinel in slot 5 ends the search.
    /// </summary>
    internal static unsafe IntKeyMap.CNode* FindNodeByKey(IntKeyMap* map, int key)
    {
        IntKeyMap.CNode* found = null;
        IntKeyMap.CNode* node = *(IntKeyMap.CNode**)map;
        void* nil = ((void**)map)[5];
        while (node != nil)
        {
            int nodeKey = *(int*)node;
            if (key < nodeKey)
            {
                node = (IntKeyMap.CNode*)((void**)node)[3];
            }
            else if (key == nodeKey)
            {
                found = node;
                break;
            }
            else
            {
                node = (IntKeyMap.CNode*)((void**)node)[4];
            }
        }
        if (found == null)
        {
            // If the descent reaches the sentinel without an equal key, the result is null rather
            // than a nearby node.
            return null;
        }
        // The tree can hold duplicate keys. The search moves forward through NextIntKeyNode while the key
        // still matches, so it returns the last node of the equal run rather than the first match.
        IntKeyMap.CNode* next = NextIntKeyNode(map, found);
        while (next != null && key == *(int*)next)
        {
            found = next;
            next = NextIntKeyNode(map, next);
        }
        return found;
    }

    /// <summary>
    /// Works like the other resize routines for 32-byte bookmark comments, except that each comment
    /// is torn down inline with DeleteBookmarkComment(comment, 0).
    /// </summary>
    internal static unsafe bool ResizeBookmarkCommentList(BookmarkCommentList* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // A non-null block with a count of zero skips the loop and is only freed.
                uint count = header[1];
                if (count != 0)
                {
                    ClientSessions.CBookmarkCommentData* comment = (ClientSessions.CBookmarkCommentData*)data;
                    uint remaining = count;
                    do
                    {
                        // Passing 0 to DeleteBookmarkComment clears the comment in place. The block is freed
                        // separately afterwards.
                        DeleteBookmarkComment(comment, 0);
                        comment = (ClientSessions.CBookmarkCommentData*)((byte*)comment + 32);
                        remaining = remaining - 1;
                    } while (remaining != 0);
                }
                // The block is freed once, after all comments have been cleared.
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructBookmarkComments((ClientSessions.CBookmarkCommentData*)(*(byte**)list + size * 32), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Example: a count of 6 shrinking to 4 clears the 2 comments that start at byte
                // 128. The capacity stays the same.
                uint removed = size - nNewSize;
                ClientSessions.CBookmarkCommentData* comment = (ClientSessions.CBookmarkCommentData*)(*(byte**)list + nNewSize * 32);
                if (removed != 0)
                {
                    uint remaining = removed;
                    do
                    {
                        DeleteBookmarkComment(comment, 0);
                        comment = (ClientSessions.CBookmarkCommentData*)((byte*)comment + 32);
                        remaining = remaining - 1;
                    } while (remaining != 0);
                }
            }
            header[1] = nNewSize;
        }
        else
        {
            // Growth goes through EnsureBookmarkCommentCapacity, which moves the existing comments
            // into the new block. Only the new tail is constructed afterwards.
            if (!EnsureBookmarkCommentCapacity(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            // The pointer is read after the capacity call, since that call may have swapped in a
            // new block.
            ConstructBookmarkComments((ClientSessions.CBookmarkCommentData*)(*(byte**)list + size * 32), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Same growth rule as EnsureCounterCapacity, using 32-byte records. Existing comments are
    /// moved to the new block with MoveBookmarkComments.
    /// </summary>
    internal static unsafe bool EnsureBookmarkCommentCapacity(BookmarkCommentList* list, uint nNewSize)
    {
        uint* header = (uint*)list;
        uint capacity = header[2];
        if (nNewSize > capacity)
        {
            if (*(void**)list == null)
            {
                // A first allocation takes the larger of the grow step and the request. For
                // example, a grow step of 0 with a request of 5 allocates exactly 5 slots, which
                // is 160 bytes.
                uint newCapacity = header[3];
                if (newCapacity <= nNewSize)
                {
                    newCapacity = nNewSize;
                }
                void* data = calloc(newCapacity, 32);
                *(void**)list = data;
                if (data == null)
                {
                    return false;
                }
                header[2] = newCapacity;
            }
            else
            {
                uint growBy = header[3];
                if (growBy == 0)
                {
                    // Example: capacity 4 with a grow step of 0 and a request of 5 gives growBy 2
                    // and a new capacity of 6, so calloc is asked for 6 blocks of 32 bytes.
                    growBy = capacity >> 1;
                    uint needed = nNewSize - capacity;
                    if (needed > growBy)
                    {
                        growBy = needed;
                    }
                }
                uint newCapacity = growBy + capacity;
                if (nNewSize >= newCapacity)
                {
                    newCapacity = nNewSize;
                }
                ClientSessions.CBookmarkCommentData* data = (ClientSessions.CBookmarkCommentData*)calloc(newCapacity, 32);
                // If the larger block cannot be obtained, the old block is still in place and the
                // capacity is unchanged.
                if (data == null)
                {
                    return false;
                }
                MoveBookmarkComments(data, *(ClientSessions.CBookmarkCommentData**)list, header[1]);
                free(*(void**)list);
                *(void**)list = data;
                // The count in slot 1 is left alone, and ResizeBookmarkCommentList sets it after
                // constructing the new slots.
                header[2] = newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Same resize rules for 40-byte digital PTZ presets. Dropped presets go through DestroyDigitalPtzPreset.
    /// </summary>
    internal static unsafe bool ResizePresetList(PresetList* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // Presets are destroyed through DestroyPresets before the block is released.
                DestroyPresets((ViewPortParameters.CDigitalPtzPreset*)data, header[1]);
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructDigitalPtzPresets((ViewPortParameters.CDigitalPtzPreset*)(*(byte**)list + size * 40), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Only the trailing presets from index nNewSize are destroyed. The remaining ones
                // keep their place and their contents.
                DestroyPresets((ViewPortParameters.CDigitalPtzPreset*)(*(byte**)list + nNewSize * 40), size - nNewSize);
            }
            header[1] = nNewSize;
        }
        else
        {
            // A false result here leaves both the count and the presets unchanged.
            if (!GrowDigitalPtzPresetArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructDigitalPtzPresets((ViewPortParameters.CDigitalPtzPreset*)(*(byte**)list + size * 40), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Tears down nElements digital PTZ presets in place, stepping 40 bytes per record. A count of
    /// zero does nothing, and the storage stays allocated.
    /// </summary>
    internal static unsafe void DestroyPresets(ViewPortParameters.CDigitalPtzPreset* pElements, uint nElements)
    {
        if (nElements != 0)
        {
            ViewPortParameters.CDigitalPtzPreset* preset = pElements;
            uint remaining = nElements;
            do
            {
                DestroyDigitalPtzPreset(preset);
                preset = (ViewPortParameters.CDigitalPtzPreset*)((byte*)preset + 40);
                remaining = remaining - 1;
            } while (remaining != 0);
        }
    }

    /// <summary>
    /// Resizes the 16-byte point array. Points get no per-element teardown, so shrinking only
    /// lowers the count and a size of zero simply frees the block. Growth beyond the capacity goes
    /// through EnsurePointCapacity, and only the added slots are constructed.
    /// </summary>
    internal static unsafe bool ResizePointList(ItemBuffer* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            void* data = *(void**)list;
            if (data != null)
            {
                // Freeing the block directly is enough here because no per-point release is run
                // anywhere in this routine.
                free(data);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                // ConstructPoints initialises only the newly exposed slots.
                ConstructPoints((CentralServer.CPoint*)(*(byte**)list + size * 16), nNewSize - size);
            }
            // When shrinking, the dropped points stay in memory untouched, and later growth
            // constructs those slots again before use.
            header[1] = nNewSize;
        }
        else
        {
            // On failure the count is unchanged and false is returned.
            if (!EnsurePointCapacity(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructPoints((CentralServer.CPoint*)(*(byte**)list + size * 16), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Makes sure the point array can hold nNewSize 16-byte points. It follows the same capacity
    /// rule as EnsureCounterCapacity: the first allocation takes the larger of the grow step and
    /// the request, and later ones add the grow step, or half the capacity or the shortfall when
    /// the step is zero.
    /// </summary>
    internal static unsafe bool EnsurePointCapacity(ItemBuffer* list, uint nNewSize)
    {
        uint* header = (uint*)list;
        uint capacity = header[2];
        if (nNewSize > capacity)
        {
            if (*(void**)list == null)
            {
                uint newCapacity = header[3];
                if (newCapacity <= nNewSize)
                {
                    newCapacity = nNewSize;
                }
                void* data = calloc(newCapacity, 16);
                *(void**)list = data;
                if (data == null)
                {
                    return false;
                }
                header[2] = newCapacity;
            }
            else
            {
                uint growBy = header[3];
                if (growBy == 0)
                {
                    // Example: capacity 8 with a zero step and a request of 9 gives growBy 4 and a
                    // new capacity of 12, which is 192 bytes.
                    growBy = capacity >> 1;
                    uint needed = nNewSize - capacity;
                    if (needed > growBy)
                    {
                        growBy = needed;
                    }
                }
                uint newCapacity = growBy + capacity;
                if (nNewSize >= newCapacity)
                {
                    newCapacity = nNewSize;
                }
                CentralServer.CPoint* data = (CentralServer.CPoint*)calloc(newCapacity, 16);
                if (data == null)
                {
                    return false;
                }
                // The existing points are moved before the old block is freed, so the old buffer
                // must still be valid during MovePoints.
                MovePoints(data, *(CentralServer.CPoint**)list, header[1]);
                free(*(void**)list);
                *(void**)list = data;
                // The count is not changed here. ResizePointList constructs the new tail and then
                // sets the count.
                header[2] = newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Works like ResizePointList, but for 8-byte entries initialised with ConstructPairs. Shrinking runs no
    /// per-element cleanup.
    /// </summary>
    internal static unsafe bool ResizePairList(PairList* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            void* data = *(void**)list;
            if (data != null)
            {
                free(data);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                // ConstructPairs is given a raw byte address, which is 8 bytes per pair past the
                // start of the block.
                ConstructPairs(*(byte**)list + size * 8, nNewSize - size);
            }
            header[1] = nNewSize;
        }
        else
        {
            // The capacity routine for this list is GrowSeverityArray. A false result leaves the
            // count and the data unchanged.
            if (!GrowSeverityArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructPairs(*(byte**)list + size * 8, nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Post-order teardown for the severity map, using the same node layout as FreeIntKeyNodes.
    /// Each node goes to PushFreeNode only after both of its subtrees have been released.
    /// </summary>
    internal static unsafe void FreeSeverityNodes(SeverityMap* map, SeverityMap.CNode* pNode)
    {
        if (pNode != ((void**)map)[5])
        {
            FreeSeverityNodes(map, (SeverityMap.CNode*)((void**)pNode)[3]);
            FreeSeverityNodes(map, (SeverityMap.CNode*)((void**)pNode)[4]);
            PushFreeNode(map, pNode);
        }
    }

    /// <summary>
    /// Same search as FindNodeByKey, except that the key is passed by pointer and its first 32-bit
    /// field is compared with each node's first field. For duplicate keys it also returns the last
    /// node in the equal run found through NextSeverityNode.
    /// </summary>
    internal static unsafe SeverityMap.CNode* FindSeverityNode(SeverityMap* map, CentralServer.AccessControls.AccessControlSeverity* key)
    {
        SeverityMap.CNode* found = null;
        SeverityMap.CNode* node = *(SeverityMap.CNode**)map;
        void* nil = ((void**)map)[5];
        while (node != nil)
        {
            // The key is read again on each pass, so the value behind the pointer must not change
            // while the search runs.
            int keyValue = *(int*)key;
            int nodeKey = *(int*)node;
            if (keyValue < nodeKey)
            {
                node = (SeverityMap.CNode*)((void**)node)[3];
            }
            else if (keyValue == nodeKey)
            {
                found = node;
                break;
            }
            else
            {
                node = (SeverityMap.CNode*)((void**)node)[4];
            }
        }
        if (found == null)
        {
            return null;
        }
        // If several nodes hold the same severity, this moves forward while the keys still match.
        // For example, with keys 1, 2, 2, 2, 3 a search for 2 ends on the third 2.
        SeverityMap.CNode* next = NextSeverityNode(map, found);
        while (next != null && *(int*)key == *(int*)next)
        {
            found = next;
            next = NextSeverityNode(map, next);
        }
        return found;
    }

    /// <summary>
    /// Resizes the 32-byte rectangle array. Like ResizePointList, it runs no per-element teardown:
    /// shrinking only lowers the count, and a size of zero frees the block outright.
    /// </summary>
    internal static unsafe bool ResizeRecordList(RecordList* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            void* data = *(void**)list;
            if (data != null)
            {
                free(data);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                // Only the newly exposed rectangles are constructed. Slots below the old count
                // keep their values.
                ConstructRectangles(*(byte**)list + size * 32, nNewSize - size);
            }
            header[1] = nNewSize;
        }
        else
        {
            // Growth uses GrowRectangleArray. If it fails, false is returned before any slot is
            // constructed or the count is changed.
            if (!GrowRectangleArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructRectangles(*(byte**)list + size * 32, nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Same resize rules for 28-byte camera records. Removed cameras go through DestroyCloudCamera.
    /// </summary>
    internal static unsafe bool ResizeCameraList(CameraList* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // Every live camera is destroyed before its block is released.
                DestroyCameras((CentralServer.CCamioCamera*)data, header[1]);
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructCloudCameras((CentralServer.CCamioCamera*)(*(byte**)list + size * 28), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Shrinking destroys the cameras from byte nNewSize * 28 onward. For example,
                // going from 3 to 1 destroys 2 cameras starting at byte 28.
                DestroyCameras((CentralServer.CCamioCamera*)(*(byte**)list + nNewSize * 28), size - nNewSize);
            }
            header[1] = nNewSize;
        }
        else
        {
            // If GrowCameraArray fails, the existing cameras and the count are kept.
            if (!GrowCameraArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructCloudCameras((CentralServer.CCamioCamera*)(*(byte**)list + size * 28), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Tears down nElements camera records in place with DestroyCloudCamera, stepping 28 bytes per
    /// record. A count of zero does nothing, and no memory is freed here.
    /// </summary>
    internal static unsafe void DestroyCameras(CentralServer.CCamioCamera* pElements, uint nElements)
    {
        if (nElements != 0)
        {
            CentralServer.CCamioCamera* camera = pElements;
            uint remaining = nElements;
            do
            {
                DestroyCloudCamera(camera);
                camera = (CentralServer.CCamioCamera*)((byte*)camera + 28);
                remaining = remaining - 1;
            } while (remaining != 0);
        }
    }

    /// <summary>
    /// Resize for 8-byte camera events. Each event removed is cleared with DeleteCloudEvent(event, 0) before its
    /// memory is freed or reused.
    /// </summary>
    internal static unsafe bool ResizeEventList(CamioEventArray* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // A count of zero skips the event loop, but the block is still freed.
                uint count = header[1];
                if (count != 0)
                {
                    CentralServer.CCamioEvent* cameraEvent = (CentralServer.CCamioEvent*)data;
                    uint remaining = count;
                    do
                    {
                        DeleteCloudEvent(cameraEvent, 0);
                        cameraEvent = (CentralServer.CCamioEvent*)((byte*)cameraEvent + 8);
                        remaining = remaining - 1;
                    } while (remaining != 0);
                }
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructCloudEvents((CentralServer.CCamioEvent*)(*(byte**)list + size * 8), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // removed is always positive in this branch, because it is only reached when the
                // count is above nNewSize.
                uint removed = size - nNewSize;
                CentralServer.CCamioEvent* cameraEvent = (CentralServer.CCamioEvent*)(*(byte**)list + nNewSize * 8);
                if (removed != 0)
                {
                    uint remaining = removed;
                    do
                    {
                        DeleteCloudEvent(cameraEvent, 0);
                        cameraEvent = (CentralServer.CCamioEvent*)((byte*)cameraEvent + 8);
                        remaining = remaining - 1;
                    } while (remaining != 0);
                }
            }
            header[1] = nNewSize;
        }
        else
        {
            // If GrowEventArray fails, false is returned with the events and the count unchanged.
            if (!GrowEventArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            // The base pointer is reloaded after growth, since the block may have moved.
            ConstructCloudEvents((CentralServer.CCamioEvent*)(*(byte**)list + size * 8), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Same resize rules for 20-byte POS rules. Dropped rules go through DestroyPosRule.
    /// </summary>
    internal static unsafe bool ResizeRuleList(AddressArray* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // All rules are destroyed before the block is freed.
                DestroyRules((CentralServer.CDataSourceProfilePosConfigData.CRule*)data, header[1]);
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructPosRules((CentralServer.CDataSourceProfilePosConfigData.CRule*)(*(byte**)list + size * 20), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Example: a count of 4 shrinking to 3 destroys the single rule at byte 60. The
                // capacity is kept.
                DestroyRules((CentralServer.CDataSourceProfilePosConfigData.CRule*)(*(byte**)list + nNewSize * 20), size - nNewSize);
            }
            header[1] = nNewSize;
        }
        else
        {
            // A false result from GrowRuleArray is passed back, and the list stays as it was.
            if (!GrowRuleArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructPosRules((CentralServer.CDataSourceProfilePosConfigData.CRule*)(*(byte**)list + size * 20), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Tears down nElements POS rules in place with DestroyPosRule, stepping 20 bytes per record. A
    /// count of zero does nothing, and no memory is freed.
    /// </summary>
    internal static unsafe void DestroyRules(CentralServer.CDataSourceProfilePosConfigData.CRule* pElements, uint nElements)
    {
        if (nElements != 0)
        {
            CentralServer.CDataSourceProfilePosConfigData.CRule* rule = pElements;
            uint remaining = nElements;
            do
            {
                DestroyPosRule(rule);
                rule = (CentralServer.CDataSourceProfilePosConfigData.CRule*)((byte*)rule + 20);
                remaining = remaining - 1;
            } while (remaining != 0);
        }
    }

    /// <summary>
    /// Resizes the 16-byte custom modem command array with the same three cases as the other resize
    /// routines. Dropped commands go through DestroyCommands, and growth goes through
    /// GrowCustomCommandArray.
    /// </summary>
    internal static unsafe bool ResizeCommandList(BufferArray* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // The commands are released before free, since free itself does nothing for their
                // string fields.
                DestroyCommands((CentralServer.CGsmModemData.CCustomCommand*)data, header[1]);
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructModemCommands((CentralServer.CGsmModemData.CCustomCommand*)(*(byte**)list + size * 16), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Example: a count of 5 shrinking to 2 releases 3 commands starting at byte 32.
                DestroyCommands((CentralServer.CGsmModemData.CCustomCommand*)(*(byte**)list + nNewSize * 16), size - nNewSize);
            }
            header[1] = nNewSize;
        }
        else
        {
            // On failure the command array and its count are left unchanged.
            if (!GrowCustomCommandArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructModemCommands((CentralServer.CGsmModemData.CCustomCommand*)(*(byte**)list + size * 16), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Releases nElements modem commands in place, stepping 16 bytes per record. A count of zero
    /// does nothing, and the array storage is kept.
    /// </summary>
    internal static unsafe void DestroyCommands(CentralServer.CGsmModemData.CCustomCommand* pElements, uint nElements)
    {
        if (nElements != 0)
        {
            CentralServer.CGsmModemData.CCustomCommand* command = pElements;
            uint remaining = nElements;
            do
            {
                // Each command's first 32-bit field, minus 16, is passed to ReleaseStringData.
                ReleaseStringData(*(int*)command - 16);
                command = (CentralServer.CGsmModemData.CCustomCommand*)((byte*)command + 16);
                remaining = remaining - 1;
            } while (remaining != 0);
        }
    }

    /// <summary>
    /// Resize for 8-byte name/identifier pairs. Each pair removed is cleared with DeleteNameIdentifierPair(pair, 0).
    /// </summary>
    internal static unsafe bool ResizeNamePairList(NameIdentifierPairArray* list, uint nNewSize, int nGrowBy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        if (nNewSize == 0)
        {
            byte* data = *(byte**)list;
            if (data != null)
            {
                // An allocated block with a count of zero is freed without running the loop.
                uint count = header[1];
                if (count != 0)
                {
                    CentralServer.CNameIdentifierPairData* pair = (CentralServer.CNameIdentifierPairData*)data;
                    uint remaining = count;
                    do
                    {
                        DeleteNameIdentifierPair(pair, 0);
                        pair = (CentralServer.CNameIdentifierPairData*)((byte*)pair + 8);
                        remaining = remaining - 1;
                    } while (remaining != 0);
                }
                free(*(void**)list);
                *(void**)list = null;
            }
            header[1] = 0;
            header[2] = 0;
        }
        else if (nNewSize <= header[2])
        {
            uint size = header[1];
            if (nNewSize > size)
            {
                ConstructNameIdentifierPairs((CentralServer.CNameIdentifierPairData*)(*(byte**)list + size * 8), nNewSize - size);
            }
            else if (size > nNewSize)
            {
                // Pairs from index nNewSize onward are cleared. For example, going from 3 to 1
                // clears 2 pairs starting at byte 8.
                uint removed = size - nNewSize;
                CentralServer.CNameIdentifierPairData* pair = (CentralServer.CNameIdentifierPairData*)(*(byte**)list + nNewSize * 8);
                if (removed != 0)
                {
                    uint remaining = removed;
                    do
                    {
                        DeleteNameIdentifierPair(pair, 0);
                        pair = (CentralServer.CNameIdentifierPairData*)((byte*)pair + 8);
                        remaining = remaining - 1;
                    } while (remaining != 0);
                }
            }
            header[1] = nNewSize;
        }
        else
        {
            // Growth uses GrowNameIdentifierPairArray. If it fails, the pairs and the count are
            // kept and false is returned.
            if (!GrowNameIdentifierPairArray(list, nNewSize))
            {
                return false;
            }
            uint size = header[1];
            ConstructNameIdentifierPairs((CentralServer.CNameIdentifierPairData*)(*(byte**)list + size * 8), nNewSize - size);
            header[1] = nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Adds one slot to the end of an integer array and returns the index of that slot, which is
    /// the count before the call. For example, a count of 3 resizes the array to 4 and returns 3.
    /// </summary>
    internal static unsafe uint AppendIndex(IndexedList* list)
    {
        uint index = ((uint*)list)[1];
        // CheckedAdd guards the increment of the count, and passing -1 keeps the list's stored
        // grow step.
        if (!SetIntArraySize(list, CheckedAdd(index, 1), -1))
        {
            // A failed resize does not return. It calls ThrowHResult with a fixed code, so callers never
            // get back an index that has no storage behind it.
            ThrowHResult(-0x7ff8fff2);
        }
        return index;
    }

    /// <summary>
    /// Runs DestroyPosItem on each 44-byte POS parser item. It frees no memory itself.
    /// </summary>
    internal static unsafe void DestroyPosItems(CPosDataParser.CItem* pElements, uint nElements)
    {
        if (nElements != 0)
        {
            CPosDataParser.CItem* item = pElements;
            uint remaining = nElements;
            do
            {
                DestroyPosItem(item);
                // The step is 44 bytes, which is the size of each parser item, so the loop reaches
                // exactly nElements items.
                item = (CPosDataParser.CItem*)((byte*)item + 44);
                remaining = remaining - 1;
            } while (remaining != 0);
        }
    }

    /// <summary>
    /// ORs the bits of flags into value in place, treating both as 32-bit integers. flags itself is
    /// not changed.
    /// </summary>
    internal static unsafe void OrFlags(CentralServer.SystemConfigFlags* value, CentralServer.SystemConfigFlags* flags)
    {
        *(int*)value = *(int*)value | *(int*)flags;
    }

    /// <summary>
    /// Releases the string at offset 0 of a recording disk status. The 120-byte record itself is
    /// deleted only when bit 0 of flags is set. With flags 0 the storage is kept, and in both cases
    /// the same pointer is returned.
    /// </summary>
    internal static unsafe void* DeleteRecordingDiskStatus(CentralServer.CRecordingDiskStatusData* status, uint flags)
    {
        ReleaseStringData(*(int*)status - 16);
        if ((flags & 1) != 0)
        {
            delete(status, 120);
        }
        return status;
    }

    /// <summary>
    /// Tears down a digital output record through ReleaseDeviceDigitalOutput. The record's 52 bytes
    /// are deleted only when bit 0 of flags is set, and the incoming pointer is returned either
    /// way.
    /// </summary>
    internal static unsafe void* DeleteDeviceDigitalOutput(CentralServer.CDeviceDigitalOutputData* output, uint flags)
    {
        ReleaseDeviceDigitalOutput(output);
        if ((flags & 1) != 0)
        {
            delete(output, 52);
        }
        return output;
    }

    internal static unsafe void* DeleteRecordingStreamStatus(CentralServer.CRecordingStreamStatusData* status, uint flags)
    {
        // The name field is at byte offset 16. Its value minus 16 is passed to ReleaseStringData.
        ElementHandle* name = (ElementHandle*)((byte*)status + 16);
        ReleaseStringData(*(int*)name - 16);
        if ((flags & 1) != 0)
        {
            // Bit 0 selects whether the 40-byte record is deleted. Without it, only the name
            // string is released and the record can be reused or freed by its owner.
            delete(status, 40);
        }
        return status;
    }

    /// <summary>
    /// Releases the name string at byte 16 of a stream notification. The 24-byte record is deleted
    /// only when bit 0 of flags is set, and the same pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteStreamNotification(CentralServer.CStreamNotificationData* notification, uint flags)
    {
        ElementHandle* name = (ElementHandle*)((byte*)notification + 16);
        ReleaseStringData(*(int*)name - 16);
        if ((flags & 1) != 0)
        {
            delete(notification, 24);
        }
        return notification;
    }

    /// <summary>
    /// Frees the buffer whose pointer is stored at byte 4 of the profiles record, if that pointer
    /// is non-null. The 20-byte record is deleted only when bit 0 of flags is set, and the pointer
    /// is returned either way.
    /// </summary>
    internal static unsafe void* DeleteStreamRecordingProfiles(CentralServer.CChannelHealthStatusData.CStreamRecordingProfiles* profiles, uint flags)
    {
        ItemStringHolder* holder = (ItemStringHolder*)((byte*)profiles + 4);
        void* buffer = *(void**)holder;
        if (buffer != null)
        {
            // The stored pointer is not cleared after free, so with flags 0 the record still holds
            // an address that has already been released.
            free(buffer);
        }
        if ((flags & 1) != 0)
        {
            delete(profiles, 20);
        }
        return profiles;
    }

    /// <summary>
    /// Tears down a channel health status through ReleaseChannelHealthStatus. The 280-byte record
    /// is deleted only when bit 0 of flags is set, and the incoming pointer is returned.
    /// </summary>
    internal static unsafe void* DeleteChannelHealthStatus(CentralServer.CChannelHealthStatusData* status, uint flags)
    {
        ReleaseChannelHealthStatus(status);
        if ((flags & 1) != 0)
        {
            delete(status, 280);
        }
        return status;
    }

    /// <summary>
    /// Releases the view-port list embedded at byte 44 of a layout view port, then its buffer. The
    /// 72-byte record is deleted only when bit 0 of flags is set, and the pointer is returned
    /// either way.
    /// </summary>
    internal static unsafe void* DeleteLayoutViewPort(CentralServer.CLayoutViewPortData* viewPort, uint flags)
    {
        ViewPortBuffer* viewPorts = (ViewPortBuffer*)((byte*)viewPort + 44);
        // FreeAllBlocks runs on the view-port list at offset 44 before the buffer at that list's offset 20
        // is freed.
        FreeAllBlocks((NodeList*)viewPorts);
        void* buffer = *(void**)((byte*)viewPorts + 20);
        // A null buffer is skipped, so a view port whose list never allocated can still be
        // deleted.
        if (buffer != null)
        {
            free(buffer);
        }
        if ((flags & 1) != 0)
        {
            delete(viewPort, 72);
        }
        return viewPort;
    }
}
