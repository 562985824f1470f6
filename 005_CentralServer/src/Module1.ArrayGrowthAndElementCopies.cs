/*
 * Grows several native growable arrays by allocating a larger zeroed buffer, copying the first
 * count elements into it and freeing the old buffer. Each array header holds a buffer pointer at
 * offset 0, an element count at 4, a capacity at 8 and a grow step at 12. The grow methods never
 * change the count; that is left to the caller. The element-copy helpers at the end pass a byte
 * count to SafeMemoryCopy and hand its nonzero result codes to ThrowHResult; some grow methods use
 * them and others call move helpers. Alongside these sit a binary-tree insert and a free-list push
 * for severity map nodes, a resize for an int list that can grow through EnsureCapacity, a
 * teardown for a list of 12-byte database values, and an initializer for a disk-counter record.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using NativeLists;
using CentralServer;

partial class Module1
{
/// <summary>
/// Makes sure the severity list can hold nNewSize elements of 8 bytes each. It returns true without
/// change when capacity already suffices, and false only when calloc returns null. The element
/// count is read to know how many elements to carry over, but it is never changed here.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GrowSeverityArray(NativeLists.PairList* b, uint nNewSize)
{
    uint c;
    // d is the current capacity; the method does nothing unless nNewSize exceeds it.
    uint d = (uint)(*(int*)((nint)b + 8));
    if (nNewSize > d)
    {
        CentralServer.CAccessControlConfiguration.CSeverity* e;
        uint f, g, l;
        // A null buffer means there is nothing to copy. The first allocation takes the larger of
        // nNewSize and the grow step, so step 16 and nNewSize 3 give 16 slots.
        if (*(int*)b == 0)
        {
            void* n;
            uint p;
            uint r = (uint)(*(int*)((nint)b + 12));
            uint s;
            if (r <= nNewSize)
            {
                s = nNewSize;
            }
            else
            {
                s = r;
            }
            p = s;
            // calloc zeroes every slot. The pointer field was already null on this path and stays
            // null on failure, and capacity is written only after the check succeeds.
            n = calloc(p, 8u);
            *(int*)b = (int)n;
            if (n == null)
            {
                return false;
            }
            *(int*)((nint)b + 8) = (int)p;
        }
        else
        {
            c = (uint)(*(int*)((nint)b + 12));
            // With no grow step set, the step becomes half the current capacity or the shortfall,
            // whichever is larger. nNewSize exceeds capacity here, so the subtraction cannot wrap.
            // For example, capacity 10 and nNewSize 12 give max(5, 2) = 5.
            if (c == 0u)
            {
                c = d >> 1;
                l = nNewSize - d;
                uint t;
                if (l <= c)
                {
                    t = c;
                }
                else
                {
                    t = l;
                }
                c = t;
            }
            g = c + d;
            uint v;
            // The new capacity is the larger of nNewSize and capacity plus step. The example above
            // gives max(12, 15) = 15, while nNewSize 30 gives a step of max(5, 20) = 20 and a
            // capacity of 30.
            if (nNewSize >= g)
            {
                v = nNewSize;
            }
            else
            {
                v = g;
            }
            f = v;
            e = (CentralServer.CAccessControlConfiguration.CSeverity*)calloc(f, 8u);
            // If allocation fails, the old buffer, count and capacity stay untouched.
            if (e == null)
            {
                return false;
            }
            // Only the first count elements are carried over, and the rest of the new buffer stays
            // zeroed. The old buffer is freed after the move, and the header gets the new pointer
            // and capacity last.
            MoveAccessSeverities(e, (CentralServer.CAccessControlConfiguration.CSeverity*)*(int*)b, (uint)(*(int*)((nint)b + 4)));
            free((void*)*(int*)b);
            *(int*)b = (int)e;
            *(int*)((nint)b + 8) = (int)f;
        }
    }
    return true;
}

/// <summary>
/// Returns a severity map node to the map's free list. The node's field at offset 12, which
/// InsertSeverityNode uses as the left child, becomes the link to the previous free-list head held
/// at offset 8 of the map. The node then becomes the new head, and the integer at offset 4 of the
/// map is decremented.
/// </summary>
internal static unsafe void PushFreeNode(NativeLists.SeverityMap* b, NativeLists.SeverityMap.CNode* pNode)
{
    // A null node goes to ThrowHResult with E_FAIL.
    if (pNode == null)
    {
        ThrowHResult(E_FAIL);
    }
    *(void**)((nint)pNode + 12) = *(void**)((nint)b + 8);
    *(void**)((nint)b + 8) = pNode;
    *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + -1;
}

/// <summary>
/// Creates a node for key and value through CreateSeverityNode and links it in as a leaf of the
/// map's binary search tree, whose root pointer is at offset 0 of the map. Each node keeps its key
/// int at offset 0, its left child at 12, its right child at 16 and its parent at 20. The method
/// only links the node and returns it; it performs no recoloring or rotation.
/// </summary>
internal static unsafe NativeLists.SeverityMap.CNode* InsertSeverityNode(NativeLists.SeverityMap* b, CentralServer.AccessControls.AccessControlSeverity* key, uint value)
{
    NativeLists.SeverityMap.CNode* c, d;
    int e;
    NativeLists.SeverityMap.CNode* f = CreateSeverityNode(b, key, value);
    d = null;
    c = *(NativeLists.SeverityMap.CNode**)((nint)b);
    int g, l;
    // The pointer-sized value at offset 20 of the map marks the end of a branch, and the walk
    // stops on reaching it rather than on null.
    uint n = (uint)(*(int*)((nint)b + 20));
    // d trails c as the parent-to-be. Keys compare as signed ints, and an equal key goes left, so
    // duplicates are kept: inserting 5 where a 5 already exists places the new node in the
    // existing node's left subtree.
    while ((byte)(c == (NativeLists.SeverityMap.CNode*)n ? 1 : 0) == 0)
    {
        d = c;
        e = *(int*)key;
        l = *(int*)c;
        if (e < l || e == l)
        {
            c = *(NativeLists.SeverityMap.CNode**)((nint)c + 12);
        }
        else
        {
            c = *(NativeLists.SeverityMap.CNode**)((nint)c + 16);
        }
    }
    *(NativeLists.SeverityMap.CNode**)((nint)f + 20) = d;
    // d stays null only when the root already equals the end marker, that is when the tree is
    // empty; the new node then becomes the root.
    if (d == null)
    {
        *(NativeLists.SeverityMap.CNode**)((nint)b) = f;
    }
    else
    {
        // The same less-or-equal test picks the child slot, so the link matches the branch the
        // walk last took.
        e = *(int*)key;
        g = *(int*)d;
        if (e < g || e == g)
        {
            *(NativeLists.SeverityMap.CNode**)((nint)d + 12) = f;
        }
        else
        {
            *(NativeLists.SeverityMap.CNode**)((nint)d + 16) = f;
        }
    }
    return f;
}

/// <summary>
/// Uses the same growth rule as GrowSeverityArray, for 32-byte rectangle elements. The old elements
/// are copied with CopyRectangles, which passes SafeMemoryCopy failures to ThrowHResult instead of
/// returning false.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GrowRectangleArray(NativeLists.RecordList* b, uint nNewSize)
{
    uint c;
    uint d = (uint)(*(int*)((nint)b + 8));
    if (nNewSize > d)
    {
        CentralServer.CRectangle* e;
        uint f, g, l;
        if (*(int*)b == 0)
        {
            void* n;
            uint p;
            uint r = (uint)(*(int*)((nint)b + 12));
            uint s;
            if (r <= nNewSize)
            {
                s = nNewSize;
            }
            else
            {
                s = r;
            }
            p = s;
            // The first allocation is max(grow step, nNewSize) slots of 32 bytes; step 4 and
            // nNewSize 10 give 10 slots, or 320 bytes.
            n = calloc(p, 32u);
            *(int*)b = (int)n;
            if (n == null)
            {
                return false;
            }
            *(int*)((nint)b + 8) = (int)p;
        }
        else
        {
            c = (uint)(*(int*)((nint)b + 12));
            if (c == 0u)
            {
                c = d >> 1;
                l = nNewSize - d;
                uint t;
                if (l <= c)
                {
                    t = c;
                }
                else
                {
                    t = l;
                }
                c = t;
            }
            g = c + d;
            uint v;
            if (nNewSize >= g)
            {
                v = nNewSize;
            }
            else
            {
                v = g;
            }
            f = v;
            e = (CentralServer.CRectangle*)calloc(f, 32u);
            if (e == null)
            {
                return false;
            }
            // This copies count × 32 bytes, and the copy runs before the old buffer is freed.
            CopyRectangles(e, (CentralServer.CRectangle*)*(int*)b, (uint)(*(int*)((nint)b + 4)));
            free((void*)*(int*)b);
            *(int*)b = (int)e;
            *(int*)((nint)b + 8) = (int)f;
        }
    }
    return true;
}

/// <summary>
/// Uses the same growth rule for 28-byte camera elements, which are carried over with
/// MoveCamioCameras.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GrowCameraArray(NativeLists.CameraList* b, uint nNewSize)
{
    uint c;
    uint d = (uint)(*(int*)((nint)b + 8));
    if (nNewSize > d)
    {
        CentralServer.CCamioCamera* e;
        uint f, g, l;
        if (*(int*)b == 0)
        {
            void* n;
            uint p;
            uint r = (uint)(*(int*)((nint)b + 12));
            uint s;
            if (r <= nNewSize)
            {
                s = nNewSize;
            }
            else
            {
                s = r;
            }
            p = s;
            n = calloc(p, 28u);
            *(int*)b = (int)n;
            if (n == null)
            {
                return false;
            }
            *(int*)((nint)b + 8) = (int)p;
        }
        else
        {
            c = (uint)(*(int*)((nint)b + 12));
            if (c == 0u)
            {
                c = d >> 1;
                l = nNewSize - d;
                uint t;
                if (l <= c)
                {
                    t = c;
                }
                else
                {
                    t = l;
                }
                c = t;
            }
            g = c + d;
            uint v;
            if (nNewSize >= g)
            {
                v = nNewSize;
            }
            else
            {
                v = g;
            }
            f = v;
            // Slots are 28 bytes, so a capacity of 15 takes 420 bytes.
            e = (CentralServer.CCamioCamera*)calloc(f, 28u);
            if (e == null)
            {
                return false;
            }
            // MoveCamioCameras is handed only count elements and a zeroed destination, and the old
            // buffer is freed right after it returns.
            MoveCamioCameras(e, (CentralServer.CCamioCamera*)*(int*)b, (uint)(*(int*)((nint)b + 4)));
            free((void*)*(int*)b);
            *(int*)b = (int)e;
            *(int*)((nint)b + 8) = (int)f;
        }
    }
    return true;
}

/// <summary>
/// Uses the same growth rule for 8-byte event elements, which are copied with CopyEvents.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GrowEventArray(NativeLists.CamioEventArray* b, uint nNewSize)
{
    uint c;
    uint d = (uint)(*(int*)((nint)b + 8));
    if (nNewSize > d)
    {
        CentralServer.CCamioEvent* e;
        uint f, g, l;
        if (*(int*)b == 0)
        {
            void* n;
            uint p;
            uint r = (uint)(*(int*)((nint)b + 12));
            uint s;
            if (r <= nNewSize)
            {
                s = nNewSize;
            }
            else
            {
                s = r;
            }
            p = s;
            n = calloc(p, 8u);
            *(int*)b = (int)n;
            if (n == null)
            {
                return false;
            }
            *(int*)((nint)b + 8) = (int)p;
        }
        else
        {
            c = (uint)(*(int*)((nint)b + 12));
            // Half of an odd capacity rounds down. With grow step 0, capacity 1 and nNewSize 2,
            // the step is max(0, 1) = 1, so the capacity becomes max(2, 2) = 2.
            if (c == 0u)
            {
                c = d >> 1;
                l = nNewSize - d;
                uint t;
                if (l <= c)
                {
                    t = c;
                }
                else
                {
                    t = l;
                }
                c = t;
            }
            g = c + d;
            uint v;
            if (nNewSize >= g)
            {
                v = nNewSize;
            }
            else
            {
                v = g;
            }
            f = v;
            e = (CentralServer.CCamioEvent*)calloc(f, 8u);
            if (e == null)
            {
                return false;
            }
            CopyEvents(e, (CentralServer.CCamioEvent*)*(int*)b, (uint)(*(int*)((nint)b + 4)));
            free((void*)*(int*)b);
            *(int*)b = (int)e;
            *(int*)((nint)b + 8) = (int)f;
        }
    }
    return true;
}

/// <summary>
/// Uses the same growth rule for 20-byte rule elements kept in an AddressArray header, which are
/// copied with CopyRules.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GrowRuleArray(NativeLists.AddressArray* b, uint nNewSize)
{
    uint c;
    uint d = (uint)(*(int*)((nint)b + 8));
    if (nNewSize > d)
    {
        CentralServer.CDataSourceProfilePosConfigData.CRule* e;
        uint f, g, l;
        if (*(int*)b == 0)
        {
            void* n;
            uint p;
            uint r = (uint)(*(int*)((nint)b + 12));
            uint s;
            if (r <= nNewSize)
            {
                s = nNewSize;
            }
            else
            {
                s = r;
            }
            p = s;
            n = calloc(p, 20u);
            *(int*)b = (int)n;
            if (n == null)
            {
                return false;
            }
            *(int*)((nint)b + 8) = (int)p;
        }
        else
        {
            c = (uint)(*(int*)((nint)b + 12));
            if (c == 0u)
            {
                c = d >> 1;
                l = nNewSize - d;
                uint t;
                if (l <= c)
                {
                    t = c;
                }
                else
                {
                    t = l;
                }
                c = t;
            }
            // With step 3, capacity 8 and nNewSize 9, the new capacity is max(9, 11) = 11 slots,
            // or 220 bytes.
            g = c + d;
            uint v;
            if (nNewSize >= g)
            {
                v = nNewSize;
            }
            else
            {
                v = g;
            }
            f = v;
            e = (CentralServer.CDataSourceProfilePosConfigData.CRule*)calloc(f, 20u);
            if (e == null)
            {
                return false;
            }
            CopyRules(e, (CentralServer.CDataSourceProfilePosConfigData.CRule*)*(int*)b, (uint)(*(int*)((nint)b + 4)));
            free((void*)*(int*)b);
            *(int*)b = (int)e;
            *(int*)((nint)b + 8) = (int)f;
        }
    }
    return true;
}

/// <summary>
/// Uses the same growth rule for 16-byte custom command elements, which are carried over with
/// MoveCustomCommands.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GrowCustomCommandArray(NativeLists.BufferArray* b, uint nNewSize)
{
    uint c;
    uint d = (uint)(*(int*)((nint)b + 8));
    if (nNewSize > d)
    {
        CentralServer.CGsmModemData.CCustomCommand* e;
        uint f, g, l;
        if (*(int*)b == 0)
        {
            void* n;
            uint p;
            // On first allocation a preset grow step larger than nNewSize wins, so step 8 and
            // nNewSize 1 give 8 slots.
            uint r = (uint)(*(int*)((nint)b + 12));
            uint s;
            if (r <= nNewSize)
            {
                s = nNewSize;
            }
            else
            {
                s = r;
            }
            p = s;
            n = calloc(p, 16u);
            *(int*)b = (int)n;
            if (n == null)
            {
                return false;
            }
            *(int*)((nint)b + 8) = (int)p;
        }
        else
        {
            c = (uint)(*(int*)((nint)b + 12));
            if (c == 0u)
            {
                c = d >> 1;
                l = nNewSize - d;
                uint t;
                if (l <= c)
                {
                    t = c;
                }
                else
                {
                    t = l;
                }
                c = t;
            }
            g = c + d;
            uint v;
            if (nNewSize >= g)
            {
                v = nNewSize;
            }
            else
            {
                v = g;
            }
            f = v;
            e = (CentralServer.CGsmModemData.CCustomCommand*)calloc(f, 16u);
            if (e == null)
            {
                return false;
            }
            MoveCustomCommands(e, (CentralServer.CGsmModemData.CCustomCommand*)*(int*)b, (uint)(*(int*)((nint)b + 4)));
            free((void*)*(int*)b);
            *(int*)b = (int)e;
            *(int*)((nint)b + 8) = (int)f;
        }
    }
    return true;
}

/// <summary>
/// Uses the same growth rule for 8-byte name/identifier pair elements, which are copied with
/// CopyNameIdentifierPairs.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GrowNameIdentifierPairArray(NativeLists.NameIdentifierPairArray* b, uint nNewSize)
{
    uint c;
    uint d = (uint)(*(int*)((nint)b + 8));
    if (nNewSize > d)
    {
        CentralServer.CNameIdentifierPairData* e;
        uint f, g, l;
        if (*(int*)b == 0)
        {
            void* n;
            uint p;
            uint r = (uint)(*(int*)((nint)b + 12));
            uint s;
            if (r <= nNewSize)
            {
                s = nNewSize;
            }
            else
            {
                s = r;
            }
            p = s;
            n = calloc(p, 8u);
            *(int*)b = (int)n;
            if (n == null)
            {
                return false;
            }
            *(int*)((nint)b + 8) = (int)p;
        }
        else
        {
            c = (uint)(*(int*)((nint)b + 12));
            if (c == 0u)
            {
                c = d >> 1;
                l = nNewSize - d;
                uint t;
                if (l <= c)
                {
                    t = c;
                }
                else
                {
                    t = l;
                }
                c = t;
            }
            g = c + d;
            uint v;
            if (nNewSize >= g)
            {
                v = nNewSize;
            }
            else
            {
                v = g;
            }
            f = v;
            e = (CentralServer.CNameIdentifierPairData*)calloc(f, 8u);
            if (e == null)
            {
                return false;
            }
            CopyNameIdentifierPairs(e, (CentralServer.CNameIdentifierPairData*)*(int*)b, (uint)(*(int*)((nint)b + 4)));
            // The old pointer is read from the header for freeing, so the header must still hold
            // it at this point; the new pointer and capacity are stored next.
            free((void*)*(int*)b);
            *(int*)b = (int)e;
            *(int*)((nint)b + 8) = (int)f;
        }
    }
    return true;
}

/// <summary>
/// Sets the int list's element count to nNewSize. Zero releases the buffer. A size within capacity
/// constructs only the new tail slots and updates the count. A larger size first goes through
/// EnsureCapacity and returns false if that fails. Shrinking keeps the buffer and capacity and just
/// lowers the count.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool SetIntArraySize(NativeLists.IndexedList* b, uint nNewSize, int nGrowBy)
{
    // -1 keeps the current grow step; any other value, including 0, replaces it before the resize.
    if (nGrowBy != -1)
    {
        *(int*)((nint)b + 12) = nGrowBy;
    }
    uint c;
    // Size zero frees the buffer if there is one and zeroes the pointer, count and capacity, so
    // the list reads as never allocated.
    if (nNewSize == 0u)
    {
        uint d = (uint)(*(int*)b);
        if (d != 0u)
        {
            free((void*)d);
            *(int*)b = 0;
        }
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }
    else if (nNewSize <= (uint)(*(int*)((nint)b + 8)))
    {
        c = (uint)(*(int*)((nint)b + 4));
        // Only the slots from the old count up to nNewSize are constructed, starting at buffer +
        // count × 4. For example, going from count 3 to size 7 constructs 4 ints starting at byte
        // 12.
        if (nNewSize > c)
        {
            ConstructIntElements((int*)((uint)(*(int*)b + (int)(c * 4u))), nNewSize - c);
        }
        *(int*)((nint)b + 4) = (int)nNewSize;
    }
    else
    {
        // If this fails, the count and contents stay as they were.
        if (!EnsureCapacity(b, nNewSize))
        {
            return false;
        }
        // The tail address is computed from the header after EnsureCapacity returns, so it uses
        // whatever buffer pointer is stored then.
        c = (uint)(*(int*)((nint)b + 4));
        ConstructIntElements((int*)((uint)(*(int*)b + (int)(c * 4u))), nNewSize - c);
        *(int*)((nint)b + 4) = (int)nNewSize;
    }
    return true;
}

/// <summary>
/// Destroys each of the list's 12-byte database values with DestroyDbValue, passing 0 as its second
/// argument, and then frees the buffer. A null buffer means nothing is done. The list's own pointer
/// and count fields are not reset here.
/// </summary>
internal static unsafe void FreeDbValueArray(NativeLists.DbValueArray* b)
{
    uint c;
    CPosDataParser.CDbValue* d;
    uint e;
    uint f = (uint)(*(int*)b);
    if (f != 0u)
    {
        e = (uint)(*(int*)((nint)b + 4));
        CPosDataParser.CDbValue* g = (CPosDataParser.CDbValue*)f;
        // The loop steps forward 12 bytes at a time, and a count of 0 goes straight to freeing.
        if (0u < e)
        {
            d = g;
            c = e;
            do
            {
                DestroyDbValue(d, 0u);
                d = (CPosDataParser.CDbValue*)((nint)d + 12);
                c = c - 1u;
            }
            while (c > 0u);
        }
        free((void*)*(int*)b);
    }
}

/// <summary>
/// Fills a disk-counter record in place: the seven doubles at offsets 0 to 48 become -1.0 and the
/// int at 56 becomes 0. It returns the same pointer so the call can be used inside an expression.
/// </summary>
internal static unsafe CentralServer.CRecordingDiskCountersData* InitDiskCounters(CentralServer.CRecordingDiskCountersData* b)
{
    *(double*)b = -1.0;
    *(double*)((nint)b + 8) = -1.0;
    *(double*)((nint)b + 16) = -1.0;
    *(double*)((nint)b + 24) = -1.0;
    *(double*)((nint)b + 32) = -1.0;
    *(double*)((nint)b + 40) = -1.0;
    *(double*)((nint)b + 48) = -1.0;
    *(int*)((nint)b + 56) = 0;
    return b;
}

/// <summary>
/// Copies nElements 8-byte pairs from pSrc to pDest through SafeMemoryCopy. The same byte count is
/// given as both the destination size and the source length, so the destination must already hold
/// at least that many bytes.
/// </summary>
internal static unsafe void CopyNameIdentifierPairs(CentralServer.CNameIdentifierPairData* pDest, CentralServer.CNameIdentifierPairData* pSrc, uint nElements)
{
    // The unsigned product is not checked for overflow; 3 elements give 24 bytes.
    uint b = nElements * 8u;
    switch (SafeMemoryCopy((void*)pDest, b, (void*)pSrc, b))
    {
    // Results 0 and 80 count as success. Result 12 becomes E_OUTOFMEMORY, 22 and 34 become
    // E_INVALIDARG, and any other value becomes E_FAIL, each passed to ThrowHResult.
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
/// Has the same contract for 20-byte rules, so 5 elements copy 100 bytes.
/// </summary>
internal static unsafe void CopyRules(CentralServer.CDataSourceProfilePosConfigData.CRule* pDest, CentralServer.CDataSourceProfilePosConfigData.CRule* pSrc, uint nElements)
{
    uint b = nElements * 20u;
    // Result codes map to HRESULTs exactly as in CopyNameIdentifierPairs.
    switch (SafeMemoryCopy((void*)pDest, b, (void*)pSrc, b))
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
/// Has the same contract for 8-byte events. GrowEventArray calls it with the fresh buffer as the
/// destination and the old one as the source.
/// </summary>
internal static unsafe void CopyEvents(CentralServer.CCamioEvent* pDest, CentralServer.CCamioEvent* pSrc, uint nElements)
{
    uint b = nElements * 8u;
    switch (SafeMemoryCopy((void*)pDest, b, (void*)pSrc, b))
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
/// Has the same contract for 32-byte rectangles, so 2 elements copy 64 bytes.
/// </summary>
internal static unsafe void CopyRectangles(CentralServer.CRectangle* pDest, CentralServer.CRectangle* pSrc, uint nElements)
{
    uint b = nElements * 32u;
    switch (SafeMemoryCopy((void*)pDest, b, (void*)pSrc, b))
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
/// Has the same contract for 40-byte CDigitalPtzPreset elements, so 4 elements copy 160 bytes.
/// </summary>
internal static unsafe void CopyDigitalPtzPresets(ViewPortParameters.CDigitalPtzPreset* pDest, ViewPortParameters.CDigitalPtzPreset* pSrc, uint nElements)
{
    uint b = nElements * 40u;
    switch (SafeMemoryCopy((void*)pDest, b, (void*)pSrc, b))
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
}
