/*
 * Manages growable native arrays and frees native element blocks, reading and writing raw byte
 * offsets. Each array buffer is a 16-byte header: a data pointer at offset 0, the live element
 * count at 4, the allocated capacity at 8 and a grow-by setting at 12, all stored as 32-bit
 * integers. A ResizeX method changes the count. When it needs more room it calls the matching
 * GrowX method, which reallocates with calloc, copies the live elements and frees the old block.
 * ResizeX then initializes the new slots, or runs the matching DestructX on slots it drops. The
 * DestructX helpers only walk a block at a fixed stride and release what each element holds;
 * freeing the block itself is left to the caller.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Runs DestroyObjectListData on each element of a block of 36-byte elements. The block itself
    /// is not freed. A count of zero does nothing.
    /// </summary>
    internal static unsafe void DestructObjectList(CentralServer.CObjectListData* pElements, UInt32 nElements)
    {
        // This guard is required before the do-while. Without it, a count of zero would run the
        // body once, and nRemaining would wrap from 0 to UInt32.MaxValue, walking far past the
        // block.
        if (0 < nElements)
        {
            CentralServer.CObjectListData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                DestroyObjectListData(ptr);
                // 36 is the element stride in bytes. For example, the third element starts 72
                // bytes after pElements.
                ptr = (CentralServer.CObjectListData*)((byte*)ptr + 36);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Sets the relation array's count to nNewSize and returns false only when growing fails. There
    /// are three cases. Zero destructs all elements and frees the block. A size within capacity
    /// initializes or destructs only the tail, with no reallocation. A larger size reallocates
    /// through GrowRelationArray and then initializes the added slots. Elements are 16 bytes wide.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeRelationArray(NativeLists.RelationArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        // -1 means "keep the current grow-by". Any other value, including 0, replaces the setting
        // at offset 12 before any allocation below uses it.
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        // Clearing resets both count and capacity to 0, so the next non-zero resize takes the
        // first-allocation path in GrowRelationArray. With no block allocated, only the header
        // fields are zeroed.
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                // Live elements are destructed before the raw block is freed, because free alone
                // would not release what each element holds.
                DestructArchiveRelations((ClientSessions.CArchiveRelationData*)pData, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            // The capacity is large enough, so the block stays where it is and only the slots
            // between the old and new counts change.
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // Addresses the first new slot by byte offset. For example, growing from 3 to 5
                // elements initializes 2 elements starting at data + 48.
                InitArchiveRelations((ClientSessions.CArchiveRelationData*)((Int32)(nOldSize * 16) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                // Shrinking destructs the dropped tail. For example, going from 5 to 2 destructs 3
                // elements starting at data + 32. The capacity stays unchanged, so a later
                // regrowth up to that capacity needs no reallocation.
                DestructArchiveRelations((ClientSessions.CArchiveRelationData*)((Int32)(nNewSize * 16) + *(Int32*)b), nOldSize - nNewSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            // If the grow fails, the method returns without changing the count, and the existing
            // elements stay usable.
            if (!GrowRelationArray(b, nNewSize))
            {
                return false;
            }
            // The count and the data pointer are read again after the grow, because
            // GrowRelationArray may have moved the elements to a new block. The count is not
            // changed by the grow, so it still marks where the new slots begin.
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitArchiveRelations((ClientSessions.CArchiveRelationData*)((Int32)(nOldSize * 16) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        // Every successful path ends here with the count at offset 4 equal to nNewSize.
        return true;
    }

    /// <summary>
    /// Walks 16-byte elements and releases one string-like field per element. The field sits at
    /// offset 4, so the walk starts 4 bytes in and steps 16 bytes at a time. A count of zero does
    /// nothing.
    /// </summary>
    internal static unsafe void DestructArchiveRelations(ClientSessions.CArchiveRelationData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            byte* ptr = (byte*)pElements + 4;
            UInt32 nRemaining = nElements;
            do
            {
                // The value passed to ReleaseStringData is the stored field minus 16, an address
                // 16 bytes before where the field points.
                ReleaseStringData(*(Int32*)ptr - 16);
                ptr = ptr + 16;
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Follows the same three-case resize as ResizeRelationArray, for a stream array of 16-byte
    /// elements. Element cleanup goes through DestructArchiveStreams and growth through
    /// GrowStreamArray. It returns false only when the grow fails, and then leaves the count
    /// unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeStreamArray(NativeLists.StreamArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                // All live elements, as counted at offset 4, are destructed before the block is
                // released.
                DestructArchiveStreams((ClientSessions.CArchiveStreamData*)pData, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // For example, growing from 4 to 6 initializes 2 elements starting at data + 64.
                // Slots that calloc produced are zero-filled before this initialization runs.
                InitArchiveStreams((ClientSessions.CArchiveStreamData*)((Int32)(nOldSize * 16) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                DestructArchiveStreams((ClientSessions.CArchiveStreamData*)((Int32)(nNewSize * 16) + *(Int32*)b), nOldSize - nNewSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            // Growth beyond capacity must succeed before any new slot is initialized.
            if (!GrowStreamArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitArchiveStreams((ClientSessions.CArchiveStreamData*)((Int32)(nOldSize * 16) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Calls DestroyArchiveStreamData on each 16-byte element. The block itself is left allocated.
    /// </summary>
    internal static unsafe void DestructArchiveStreams(ClientSessions.CArchiveStreamData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            ClientSessions.CArchiveStreamData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                DestroyArchiveStreamData(ptr);
                ptr = (ClientSessions.CArchiveStreamData*)((byte*)ptr + 16);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Calls DestroyUserSessionStatusData on each 104-byte element. The guard keeps a count of zero
    /// from wrapping the unsigned counter.
    /// </summary>
    internal static unsafe void DestructUserSessionStatuses(ClientSessions.CUserSessionStatusData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            ClientSessions.CUserSessionStatusData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                DestroyUserSessionStatusData(ptr);
                ptr = (ClientSessions.CUserSessionStatusData*)((byte*)ptr + 104);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Starting at pNode, repeatedly follows the link stored at offset 20 of each node until that
    /// link equals the tree's nil sentinel, then returns the last node reached. It returns null
    /// when pNode is null or is the sentinel itself. For example, with a chain A → B → nil, it
    /// returns B.
    /// </summary>
    internal static unsafe NativeLists.DoubleKeyMapTree.CNode* FindPredecessorNode(NativeLists.DoubleKeyMapTree* b, NativeLists.DoubleKeyMapTree.CNode* pNode)
    {
        if (pNode != null)
        {
            // The tree keeps its nil sentinel address at offset 20 of the tree header, and every
            // link is compared against it rather than against zero.
            Int32 pNil = *(Int32*)((byte*)b + 20);
            if ((Int32)pNode != pNil)
            {
                NativeLists.DoubleKeyMapTree.CNode* i = pNode;
                while (true)
                {
                    // This reads the same offset-20 field in each node. A chain that never reaches
                    // the sentinel would keep this loop running.
                    Int32 nNextPtr = *(Int32*)((byte*)i + 20);
                    if (nNextPtr == pNil)
                    {
                        break;
                    }
                    i = (NativeLists.DoubleKeyMapTree.CNode*)nNextPtr;
                }
                // At this point i is a real node whose offset-20 link is the sentinel.
                return i;
            }
        }
        // Reached for a null pNode or for the sentinel itself. Callers must check for null before
        // using the result.
        return null;
    }

    /// <summary>
    /// Ensures capacity for at least nNewSize 4-byte elements. It does nothing if the capacity
    /// already suffices. It does not touch the count or initialize new slots; that is left to the
    /// caller. It returns false only when calloc fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowObjectTypeArray(NativeLists.PointerArrayBuffer* b, UInt32 nNewSize)
    {
        // The capacity is read once here. The growth arithmetic below relies on nNewSize being
        // larger than it, so the unsigned subtraction cannot wrap.
        UInt32 nBufferSize = (UInt32)(*(Int32*)((byte*)b + 8));
        if (nNewSize > nBufferSize)
        {
            // With no block yet, the first allocation is max(nNewSize, grow-by). For example, a
            // grow-by of 8 and a request for 3 allocates 8 slots; a request for 20 allocates 20.
            if (*(Int32*)b == 0)
            {
                UInt32 nMinGrowth = (UInt32)(*(Int32*)((byte*)b + 12));
                UInt32 nNewBuffer;
                if (nMinGrowth <= nNewSize)
                {
                    nNewBuffer = nNewSize;
                }
                else
                {
                    nNewBuffer = nMinGrowth;
                }
                // calloc zero-fills the new block. The pointer is stored before the null check, so
                // on failure the data field stays 0 and the capacity stays unchanged.
                void* pData = calloc(nNewBuffer, 4u);
                *(Int32*)b = (Int32)pData;
                if (pData == null)
                {
                    return false;
                }
                *(Int32*)((byte*)b + 8) = (Int32)nNewBuffer;
            }
            else
            {
                // The grow-by value is the step added to the current capacity. A value of 0
                // selects the automatic rule below.
                UInt32 nConsiderablePartOfBuffer = (UInt32)(*(Int32*)((byte*)b + 12));
                if (nConsiderablePartOfBuffer == 0)
                {
                    // With grow-by 0, the step is half the current capacity, or the shortfall if
                    // that is larger. For example, with capacity 10 and a request for 12, the step
                    // is 5 (the shortfall is 2), giving 15. With a request for 30, the step is 20,
                    // giving 30.
                    nConsiderablePartOfBuffer = nBufferSize >> 1;
                    UInt32 nGrowthAtMost = nNewSize - nBufferSize;
                    if (nGrowthAtMost > nConsiderablePartOfBuffer)
                    {
                        nConsiderablePartOfBuffer = nGrowthAtMost;
                    }
                }
                // With a fixed grow-by of 4 and capacity 10, this gives 14. A request for 12 then
                // gets 14, and a request for 40 gets 40, because the larger of the two wins below.
                UInt32 nGrownSize = nConsiderablePartOfBuffer + nBufferSize;
                UInt32 bufferSize;
                if (nNewSize >= nGrownSize)
                {
                    bufferSize = nNewSize;
                }
                else
                {
                    bufferSize = nGrownSize;
                }
                // The new block is allocated before the old one is released, so a failed calloc
                // returns false with the old elements, count and capacity left as they were.
                CentralServer.OBJECT_TYPE* pA = (CentralServer.OBJECT_TYPE*)calloc(bufferSize, 4u);
                if (pA == null)
                {
                    return false;
                }
                // Only the live count, not the full capacity, is copied. Slots past the count
                // remain zero from calloc.
                CopyObjectTypes(pA, (CentralServer.OBJECT_TYPE*)*(Int32*)b, (UInt32)(*(Int32*)((byte*)b + 4)));
                // Only the raw old block is freed here, with no per-element destructor run,
                // because the elements now live in the new block.
                free((void*)*(Int32*)b);
                *(Int32*)b = (Int32)pA;
                *(Int32*)((byte*)b + 8) = (Int32)bufferSize;
            }
        }
        return true;
    }

    /// <summary>
    /// Uses the same three-case resize as the other ResizeX methods, for 8-byte elements. The
    /// difference is that no per-element cleanup runs, either when clearing or when shrinking: the
    /// count is lowered, and the block is freed only on a resize to zero. New slots go through
    /// InitReferenceElements. It returns false only when GrowReferenceArray fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeReferenceArray(NativeLists.ReferenceArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                // The block is released directly, with no destructor pass over the elements.
                free((void*)pData);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            // When shrinking within capacity, only the count changes, and the dropped slots are
            // left as they are.
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // For example, going from 2 to 5 initializes 3 slots starting at data + 16.
                InitReferenceElements((void*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowReferenceArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitReferenceElements((void*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Calls DestroyInstallServerStatusData on each 60-byte element. The block itself is not freed,
    /// and a count of zero does nothing.
    /// </summary>
    internal static unsafe void DestructInstallServerStatuses(Installation.CServerStatusData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            Installation.CServerStatusData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                DestroyInstallServerStatusData(ptr);
                ptr = (Installation.CServerStatusData*)((byte*)ptr + 60);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Uses the same capacity rule as GrowObjectTypeArray, for 12-byte version elements. The first
    /// allocation is max(request, grow-by). Later growth is the larger of the request and the
    /// capacity plus the step. It returns false with the buffer unchanged if calloc fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowObjectVersionArray(NativeLists.VersionArrayBuffer* b, UInt32 nNewSize)
    {
        UInt32 nBufferSize = (UInt32)(*(Int32*)((byte*)b + 8));
        if (nNewSize > nBufferSize)
        {
            if (*(Int32*)b == 0)
            {
                UInt32 nMinGrowth = (UInt32)(*(Int32*)((byte*)b + 12));
                UInt32 nNewBuffer;
                if (nMinGrowth <= nNewSize)
                {
                    nNewBuffer = nNewSize;
                }
                else
                {
                    nNewBuffer = nMinGrowth;
                }
                // calloc is asked for 12-byte slots here. If it returns null, the stored data
                // pointer becomes 0 and the capacity at offset 8 keeps its old value.
                void* pData = calloc(nNewBuffer, 12u);
                *(Int32*)b = (Int32)pData;
                if (pData == null)
                {
                    return false;
                }
                *(Int32*)((byte*)b + 8) = (Int32)nNewBuffer;
            }
            else
            {
                UInt32 nConsiderablePartOfBuffer = (UInt32)(*(Int32*)((byte*)b + 12));
                if (nConsiderablePartOfBuffer == 0)
                {
                    nConsiderablePartOfBuffer = nBufferSize >> 1;
                    UInt32 nGrowthAtMost = nNewSize - nBufferSize;
                    if (nGrowthAtMost > nConsiderablePartOfBuffer)
                    {
                        nConsiderablePartOfBuffer = nGrowthAtMost;
                    }
                }
                UInt32 nGrownSize = nConsiderablePartOfBuffer + nBufferSize;
                UInt32 bufferSize;
                if (nNewSize >= nGrownSize)
                {
                    bufferSize = nNewSize;
                }
                else
                {
                    bufferSize = nGrownSize;
                }
                // For example, growing from capacity 8 with grow-by 0 to a request for 9 allocates
                // 12 slots, that is 8 + 4, or 144 bytes.
                CentralServer.CObjectVersionData* pA = (CentralServer.CObjectVersionData*)calloc(bufferSize, 12u);
                if (pA == null)
                {
                    return false;
                }
                // The live elements are copied through CopyObjectVersionData before the old block
                // is freed, so the new block holds them from then on.
                CopyObjectVersionData(pA, (CentralServer.CObjectVersionData*)*(Int32*)b, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = (Int32)pA;
                *(Int32*)((byte*)b + 8) = (Int32)bufferSize;
            }
        }
        return true;
    }

    /// <summary>
    /// Resizes an array of 32-byte request operation elements using the same three cases. On a
    /// resize to zero and on shrinking, DestructRequestOperations runs on the dropped elements. It
    /// returns false only if GrowRequestArray fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeRequestArray(NativeLists.RequestArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                // Every live element is destructed first, then the block is freed and the header
                // pointer is zeroed, so no stale address remains.
                DestructRequestOperations((CentralServer.CRequestOperationData*)pData, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // For example, going from 1 to 3 initializes 2 elements starting at data + 32.
                InitRequestOperations((CentralServer.CRequestOperationData*)((Int32)(nOldSize * 32) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                DestructRequestOperations((CentralServer.CRequestOperationData*)((Int32)(nNewSize * 32) + *(Int32*)b), nOldSize - nNewSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowRequestArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitRequestOperations((CentralServer.CRequestOperationData*)((Int32)(nOldSize * 32) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Ensures capacity for nNewSize 32-byte request operation elements. It follows the same
    /// first-allocation and growth rules as the other GrowX methods, and it leaves the count and
    /// the new slots to ResizeRequestArray.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowRequestArray(NativeLists.RequestArrayBuffer* b, UInt32 nNewSize)
    {
        UInt32 nBufferSize = (UInt32)(*(Int32*)((byte*)b + 8));
        if (nNewSize > nBufferSize)
        {
            if (*(Int32*)b == 0)
            {
                UInt32 nMinGrowth = (UInt32)(*(Int32*)((byte*)b + 12));
                UInt32 nNewBuffer;
                if (nMinGrowth <= nNewSize)
                {
                    nNewBuffer = nNewSize;
                }
                else
                {
                    nNewBuffer = nMinGrowth;
                }
                // The first block is sized as max(nNewSize, grow-by) times 32 bytes.
                void* pData = calloc(nNewBuffer, 32u);
                *(Int32*)b = (Int32)pData;
                if (pData == null)
                {
                    return false;
                }
                *(Int32*)((byte*)b + 8) = (Int32)nNewBuffer;
            }
            else
            {
                UInt32 nConsiderablePartOfBuffer = (UInt32)(*(Int32*)((byte*)b + 12));
                if (nConsiderablePartOfBuffer == 0)
                {
                    nConsiderablePartOfBuffer = nBufferSize >> 1;
                    UInt32 nGrowthAtMost = nNewSize - nBufferSize;
                    if (nGrowthAtMost > nConsiderablePartOfBuffer)
                    {
                        nConsiderablePartOfBuffer = nGrowthAtMost;
                    }
                }
                UInt32 nGrownSize = nConsiderablePartOfBuffer + nBufferSize;
                UInt32 bufferSize;
                if (nNewSize >= nGrownSize)
                {
                    bufferSize = nNewSize;
                }
                else
                {
                    bufferSize = nGrownSize;
                }
                // If calloc fails, the old block is still in place, so the caller's elements
                // survive the false return.
                CentralServer.CRequestOperationData* pA = (CentralServer.CRequestOperationData*)calloc(bufferSize, 32u);
                if (pA == null)
                {
                    return false;
                }
                // Copies the live count of elements into the new block. The old block is then
                // freed without destructing its elements.
                CopyRequestOperationData(pA, (CentralServer.CRequestOperationData*)*(Int32*)b, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = (Int32)pA;
                *(Int32*)((byte*)b + 8) = (Int32)bufferSize;
            }
        }
        return true;
    }

    /// <summary>
    /// For each 32-byte element, clears the VARIANT stored at offset 8 with VariantClear, releasing
    /// whatever that variant holds. No other part of the element is touched, and the block is not
    /// freed.
    /// </summary>
    internal static unsafe void DestructRequestOperations(CentralServer.CRequestOperationData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            CentralServer.CRequestOperationData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                // VariantClear also resets the variant's type to empty.
                VariantClear((tagVARIANT*)((byte*)ptr + 8));
                ptr = (CentralServer.CRequestOperationData*)((byte*)ptr + 32);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Resizes an array of 16-byte update request elements with the same three-case logic.
    /// DestructUpdateRequests handles elements dropped on clearing and on shrinking, and
    /// GrowUpdateRequestArray provides growth. It returns false only if that grow fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeUpdateRequestArray(NativeLists.UpdateRequestArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                DestructUpdateRequests((CentralServer.CUpdateRequestData*)pData, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                InitUpdateRequests((CentralServer.CUpdateRequestData*)((Int32)(nOldSize * 16) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                DestructUpdateRequests((CentralServer.CUpdateRequestData*)((Int32)(nNewSize * 16) + *(Int32*)b), nOldSize - nNewSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowUpdateRequestArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitUpdateRequests((CentralServer.CUpdateRequestData*)((Int32)(nOldSize * 16) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Each 16-byte element owns a nested block of request operations, with its pointer at offset 0
    /// and its count at offset 4. This method destructs the nested operations and frees the nested
    /// block, skipping any element whose pointer is 0.
    /// </summary>
    internal static unsafe void DestructUpdateRequests(CentralServer.CUpdateRequestData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            CentralServer.CUpdateRequestData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                // A null nested pointer means the element owns nothing, so no destruct or free is
                // attempted for it.
                Int32 pItem = *(Int32*)ptr;
                if (pItem != 0)
                {
                    // The nested operations are destructed before free releases their memory. This
                    // is the same order the ResizeX methods use for their own blocks.
                    DestructRequestOperations((CentralServer.CRequestOperationData*)pItem, (UInt32)(*(Int32*)((byte*)ptr + 4)));
                    free((void*)*(Int32*)ptr);
                }
                ptr = (CentralServer.CUpdateRequestData*)((byte*)ptr + 16);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Treats the first bytes of each 56-byte result element as an identifier hash map and passes
    /// that address to DestroyIdentifierMap. The walk steps 56 bytes at a time.
    /// </summary>
    internal static unsafe void DestructUpdateResults(CentralServer.CUpdateResultData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            CentralServer.CUpdateResultData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                // The element pointer is cast directly, so the map must start at offset 0 of each
                // element.
                DestroyIdentifierMap((NativeLists.IdentifierHashMap*)ptr);
                ptr = (CentralServer.CUpdateResultData*)((byte*)ptr + 56);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Resizes an array of 12-byte status problem elements using the same three cases. Dropped
    /// elements go to DestructStatusProblems, and growth goes through GrowStatusProblemArray. It
    /// returns false only if that grow fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeStatusProblemArray(NativeLists.StatusProblemArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                DestructStatusProblems((CentralServer.CStatusProblem*)pData, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // For example, growing from 2 to 4 initializes 2 elements starting at data + 24.
                InitStatusProblems((CentralServer.CStatusProblem*)((Int32)(nOldSize * 12) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                DestructStatusProblems((CentralServer.CStatusProblem*)((Int32)(nNewSize * 12) + *(Int32*)b), nOldSize - nNewSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowStatusProblemArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitStatusProblems((CentralServer.CStatusProblem*)((Int32)(nOldSize * 12) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Releases the string-like field at offset 8 of each 12-byte element, passing the stored value
    /// minus 16 to ReleaseStringData. The walk starts 8 bytes into the block and steps 12 bytes
    /// each time.
    /// </summary>
    internal static unsafe void DestructStatusProblems(CentralServer.CStatusProblem* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            byte* ptr = (byte*)pElements + 8;
            UInt32 nRemaining = nElements;
            do
            {
                ReleaseStringData(*(Int32*)ptr - 16);
                ptr = ptr + 12;
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Releases the field at offset 32 of each 40-byte report status element, again passing the
    /// stored value minus 16. No other field of the element is released here.
    /// </summary>
    internal static unsafe void DestructReportStatuses(CentralServer.CReportStatusData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            byte* ptr = (byte*)pElements + 32;
            UInt32 nRemaining = nElements;
            do
            {
                ReleaseStringData(*(Int32*)ptr - 16);
                ptr = ptr + 40;
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Calls DestroyServerStatusData on each 520-byte element. For example, the second element
    /// starts 520 bytes after pElements.
    /// </summary>
    internal static unsafe void DestructServerStatuses(CentralServer.CServerStatusData* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            CentralServer.CServerStatusData* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                DestroyServerStatusData(ptr);
                ptr = (CentralServer.CServerStatusData*)((byte*)ptr + 520);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Destroys the network adapter information held at offset 8 of pNode. It then pushes the node
    /// onto the list's free chain, using the head at offset 16 and linking through the node's first
    /// field, and decrements the node count at offset 8. When that count reaches zero,
    /// FreeNodeBlocks is called for the whole list.
    /// </summary>
    internal static unsafe void ReturnNodeToPool(NativeLists.NetworkAdapterNodeList* b, NativeLists.NetworkAdapterNodeList.CNode* pNode)
    {
        // The payload is destroyed before the node's first field is overwritten by the free-chain
        // link, so the payload is never read after relinking.
        DestroyNetworkAdapterInformation((CNetworkAdapterInformation*)((byte*)pNode + 8));
        *(Int32*)pNode = *(Int32*)((byte*)b + 16);
        *(Int32*)((byte*)b + 16) = (Int32)pNode;
        *(Int32*)((byte*)b + 8) = *(Int32*)((byte*)b + 8) - 1;
        // Once the count reaches zero, FreeNodeBlocks receives the list. The free chain built
        // above lives inside the nodes passed to it.
        if (*(Int32*)((byte*)b + 8) == 0)
        {
            FreeNodeBlocks(b);
        }
    }

    /// <summary>
    /// Resizes an array of 8-byte IP range elements. Like ResizeReferenceArray, it runs no
    /// per-element cleanup: a resize to zero frees the block, and shrinking only lowers the count.
    /// It returns false only if GrowIpRangeArray fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeIpRangeArray(NativeLists.IpRangeArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                // The block is freed directly, because IP range elements are given no destructor
                // pass here.
                free((void*)pData);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // For example, going from 0 to 3 initializes 3 ranges starting at data + 0.
                InitIpRanges((AutoDiscovery.CIpRangeArray.CIPRange*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowIpRangeArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitIpRanges((AutoDiscovery.CIpRangeArray.CIPRange*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Ensures capacity for nNewSize 8-byte IP range elements, using the shared rule of
    /// max(request, grow-by) on the first allocation and capacity plus step afterwards. It does not
    /// change the count.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowIpRangeArray(NativeLists.IpRangeArrayBuffer* b, UInt32 nNewSize)
    {
        UInt32 nBufferSize = (UInt32)(*(Int32*)((byte*)b + 8));
        if (nNewSize > nBufferSize)
        {
            if (*(Int32*)b == 0)
            {
                UInt32 nMinGrowth = (UInt32)(*(Int32*)((byte*)b + 12));
                UInt32 nNewBuffer;
                if (nMinGrowth <= nNewSize)
                {
                    nNewBuffer = nNewSize;
                }
                else
                {
                    nNewBuffer = nMinGrowth;
                }
                void* pData = calloc(nNewBuffer, 8u);
                *(Int32*)b = (Int32)pData;
                if (pData == null)
                {
                    return false;
                }
                *(Int32*)((byte*)b + 8) = (Int32)nNewBuffer;
            }
            else
            {
                // For example, with capacity 16, grow-by 0 and a request for 17, the step is 8 and
                // 24 ranges are allocated. With grow-by 2, 18 would be allocated.
                UInt32 nConsiderablePartOfBuffer = (UInt32)(*(Int32*)((byte*)b + 12));
                if (nConsiderablePartOfBuffer == 0)
                {
                    nConsiderablePartOfBuffer = nBufferSize >> 1;
                    UInt32 nGrowthAtMost = nNewSize - nBufferSize;
                    if (nGrowthAtMost > nConsiderablePartOfBuffer)
                    {
                        nConsiderablePartOfBuffer = nGrowthAtMost;
                    }
                }
                UInt32 nGrownSize = nConsiderablePartOfBuffer + nBufferSize;
                UInt32 bufferSize;
                if (nNewSize >= nGrownSize)
                {
                    bufferSize = nNewSize;
                }
                else
                {
                    bufferSize = nGrownSize;
                }
                AutoDiscovery.CIpRangeArray.CIPRange* pA = (AutoDiscovery.CIpRangeArray.CIPRange*)calloc(bufferSize, 8u);
                if (pA == null)
                {
                    return false;
                }
                CopyIpRanges(pA, (AutoDiscovery.CIpRangeArray.CIPRange*)*(Int32*)b, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = (Int32)pA;
                *(Int32*)((byte*)b + 8) = (Int32)bufferSize;
            }
        }
        return true;
    }

    /// <summary>
    /// Resizes an array of 8-byte channel elements with the three-case logic. DestructChannels
    /// releases dropped elements, and GrowChannelArray provides growth. It returns false only if
    /// that grow fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeChannelArray(NativeLists.ChannelArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                DestructChannels((AutoDiscovery.CChannel*)pData, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                InitChannels((AutoDiscovery.CChannel*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                DestructChannels((AutoDiscovery.CChannel*)((Int32)(nNewSize * 8) + *(Int32*)b), nOldSize - nNewSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowChannelArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitChannels((AutoDiscovery.CChannel*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Releases the field at offset 4 of each 8-byte channel, passing the stored value minus 16 to
    /// ReleaseStringData. The walk starts 4 bytes in and steps 8 bytes at a time.
    /// </summary>
    internal static unsafe void DestructChannels(AutoDiscovery.CChannel* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            byte* ptr = (byte*)pElements + 4;
            UInt32 nRemaining = nElements;
            do
            {
                ReleaseStringData(*(Int32*)ptr - 16);
                ptr = ptr + 8;
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Resizes an array of 8-byte credential elements with the three-case logic. Instead of a
    /// separate destruct helper, the method calls DestroyCredentials with a second argument of 0 on
    /// each element it drops, whether clearing or shrinking. It returns false only if
    /// GrowCredentialArray fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeCredentialArray(NativeLists.CredentialArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                // The count at offset 4 determines how many credentials are destroyed before the
                // block is freed.
                UInt32 nCount = (UInt32)(*(Int32*)((byte*)b + 4));
                if (0 < nCount)
                {
                    AutoDiscovery.CCredentials* ptr = (AutoDiscovery.CCredentials*)pData;
                    UInt32 nRemaining = nCount;
                    do
                    {
                        // Each credential is 8 bytes wide, so the walk steps by 8.
                        DestroyCredentials(ptr, 0u);
                        ptr = (AutoDiscovery.CCredentials*)((byte*)ptr + 8);
                        nRemaining -= 1;
                    }
                    while (nRemaining > 0);
                }
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                InitCredentials((AutoDiscovery.CCredentials*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                // This is reached only when the old count is larger than the new one, so the
                // unsigned difference is at least 1. For example, going from 5 to 2 destroys 3
                // credentials starting at data + 16.
                UInt32 nRemoved = nOldSize - nNewSize;
                if (0 < nRemoved)
                {
                    AutoDiscovery.CCredentials* ptr = (AutoDiscovery.CCredentials*)((Int32)(nNewSize * 8) + *(Int32*)b);
                    UInt32 nRemaining = nRemoved;
                    do
                    {
                        DestroyCredentials(ptr, 0u);
                        ptr = (AutoDiscovery.CCredentials*)((byte*)ptr + 8);
                        nRemaining -= 1;
                    }
                    while (nRemaining > 0);
                }
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowCredentialArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitCredentials((AutoDiscovery.CCredentials*)((Int32)(nOldSize * 8) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Ensures capacity for nNewSize 8-byte credential elements, using the same sizing rules as the
    /// other GrowX methods. On a calloc failure the existing block is kept and false is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowCredentialArray(NativeLists.CredentialArrayBuffer* b, UInt32 nNewSize)
    {
        UInt32 nBufferSize = (UInt32)(*(Int32*)((byte*)b + 8));
        if (nNewSize > nBufferSize)
        {
            if (*(Int32*)b == 0)
            {
                UInt32 nMinGrowth = (UInt32)(*(Int32*)((byte*)b + 12));
                UInt32 nNewBuffer;
                if (nMinGrowth <= nNewSize)
                {
                    nNewBuffer = nNewSize;
                }
                else
                {
                    nNewBuffer = nMinGrowth;
                }
                void* pData = calloc(nNewBuffer, 8u);
                *(Int32*)b = (Int32)pData;
                if (pData == null)
                {
                    return false;
                }
                *(Int32*)((byte*)b + 8) = (Int32)nNewBuffer;
            }
            else
            {
                UInt32 nConsiderablePartOfBuffer = (UInt32)(*(Int32*)((byte*)b + 12));
                if (nConsiderablePartOfBuffer == 0)
                {
                    nConsiderablePartOfBuffer = nBufferSize >> 1;
                    UInt32 nGrowthAtMost = nNewSize - nBufferSize;
                    if (nGrowthAtMost > nConsiderablePartOfBuffer)
                    {
                        nConsiderablePartOfBuffer = nGrowthAtMost;
                    }
                }
                UInt32 nGrownSize = nConsiderablePartOfBuffer + nBufferSize;
                UInt32 bufferSize;
                if (nNewSize >= nGrownSize)
                {
                    bufferSize = nNewSize;
                }
                else
                {
                    bufferSize = nGrownSize;
                }
                AutoDiscovery.CCredentials* pA = (AutoDiscovery.CCredentials*)calloc(bufferSize, 8u);
                if (pA == null)
                {
                    return false;
                }
                // CopyCredentials moves the live elements into the new block. The old block is
                // then released with free only, with no DestroyCredentials call on it.
                CopyCredentials(pA, (AutoDiscovery.CCredentials*)*(Int32*)b, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = (Int32)pA;
                *(Int32*)((byte*)b + 8) = (Int32)bufferSize;
            }
        }
        return true;
    }

    /// <summary>
    /// Resizes an array of 72-byte detected model elements with the three-case logic.
    /// DestructDetectedModels handles dropped elements and GrowDetectedModelArray provides growth.
    /// It returns false only if that grow fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeDetectedModelArray(NativeLists.DetectedModelArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                DestructDetectedModels((AutoDiscovery.CDetectedModel*)pData, (UInt32)(*(Int32*)((byte*)b + 4)));
                free((void*)*(Int32*)b);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // For example, growing from 1 to 2 initializes 1 element starting at data + 72.
                InitDetectedModels((AutoDiscovery.CDetectedModel*)((Int32)(nOldSize * 72) + *(Int32*)b), nNewSize - nOldSize);
            }
            else if (nOldSize > nNewSize)
            {
                DestructDetectedModels((AutoDiscovery.CDetectedModel*)((Int32)(nNewSize * 72) + *(Int32*)b), nOldSize - nNewSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowDetectedModelArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitDetectedModels((AutoDiscovery.CDetectedModel*)((Int32)(nOldSize * 72) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Calls DestroyDetectedModel on each 72-byte element. The block itself is left for the caller
    /// to free.
    /// </summary>
    internal static unsafe void DestructDetectedModels(AutoDiscovery.CDetectedModel* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            AutoDiscovery.CDetectedModel* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                DestroyDetectedModel(ptr);
                ptr = (AutoDiscovery.CDetectedModel*)((byte*)ptr + 72);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Calls DestroyDetectedDevice on each 48-byte element. A count of zero does nothing because of
    /// the guard.
    /// </summary>
    internal static unsafe void DestructDetectedDevices(AutoDiscovery.CDetectedDevice* pElements, UInt32 nElements)
    {
        if (0 < nElements)
        {
            AutoDiscovery.CDetectedDevice* ptr = pElements;
            UInt32 nRemaining = nElements;
            do
            {
                DestroyDetectedDevice(ptr);
                ptr = (AutoDiscovery.CDetectedDevice*)((byte*)ptr + 48);
                nRemaining -= 1;
            }
            while (nRemaining > 0);
        }
    }

    /// <summary>
    /// Resizes an array of 12-byte elements with no per-element cleanup. Clearing frees the block,
    /// shrinking only lowers the count, and growing beyond capacity goes through
    /// GrowTwelveByteArray. It returns false only if that grow fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeTwelveByteArray(NativeLists.TwelveByteArrayBuffer* b, UInt32 nNewSize, Int32 nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(Int32*)((byte*)b + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            Int32 pData = *(Int32*)b;
            if (pData != 0)
            {
                free((void*)pData);
                *(Int32*)b = 0;
            }
            *(Int32*)((byte*)b + 4) = 0;
            *(Int32*)((byte*)b + 8) = 0;
        }
        else if (nNewSize <= (UInt32)(*(Int32*)((byte*)b + 8)))
        {
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            if (nNewSize > nOldSize)
            {
                // For example, growing from 2 to 4 initializes 2 elements starting at data + 24.
                InitTwelveByteElements((void*)((Int32)(nOldSize * 12) + *(Int32*)b), nNewSize - nOldSize);
            }
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        else
        {
            if (!GrowTwelveByteArray(b, nNewSize))
            {
                return false;
            }
            UInt32 nOldSize = (UInt32)(*(Int32*)((byte*)b + 4));
            InitTwelveByteElements((void*)((Int32)(nOldSize * 12) + *(Int32*)b), nNewSize - nOldSize);
            *(Int32*)((byte*)b + 4) = (Int32)nNewSize;
        }
        return true;
    }
}
