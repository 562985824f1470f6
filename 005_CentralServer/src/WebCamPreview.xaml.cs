/*
 * Helpers that work on native containers and Win32/COM objects by raw byte offsets, with pointers
 * stored and read as 32-bit ints. The growable arrays share one layout: data pointer at offset 0,
 * element count at 4, capacity at 8 and grow-by at 12, with 4-byte elements. A resize goes through
 * SetIntArraySize or ResizeStringArray, then Ensure*Capacity, then a Copy* helper that calls
 * SafeMemoryCopy and turns its error codes into ThrowHResult calls. String elements point just
 * past a 16-byte header, so the string helpers step back 16 bytes before calling
 * ReleaseStringData. The rest wrap VARIANT copying, critical-section locks, GCHandle duplication,
 * GUID comparison, registry keys and a few checked or rounded calculations.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Walks the chain from pNode through the next pointer at node offset 16 until that pointer
    /// equals the end value stored at map offset 20, and returns the last node before it. A null
    /// pNode, or a pNode that is itself the end value, gives null. A single node whose next field
    /// already holds the end value is returned as is.
    /// </summary>
    internal unsafe static NativeLists.IntKeyMap.CNode* FindListTail(NativeLists.IntKeyMap* map, NativeLists.IntKeyMap.CNode* pNode)
    {
        if (pNode != null)
        {
            uint end = (uint)*(int*)((byte*)map + 20);
            if (pNode != (NativeLists.IntKeyMap.CNode*)end)
            {
                NativeLists.IntKeyMap.CNode* current = pNode;
                while (true)
                {
                    uint next = (uint)*(int*)((byte*)current + 16);
                    if (next == end)
                    {
                        break;
                    }
                    current = (NativeLists.IntKeyMap.CNode*)next;
                }
                return current;
            }
        }
        return null;
    }

    /// <summary>
    /// Does the same walk as FindListTail but follows the link at node offset 12 instead of 16. The
    /// end value still comes from map offset 20, and null or end input still gives null.
    /// </summary>
    internal unsafe static NativeLists.SeverityMap.CNode* FindMapTail(NativeLists.SeverityMap* map, NativeLists.SeverityMap.CNode* pNode)
    {
        if (pNode != null)
        {
            uint end = (uint)*(int*)((byte*)map + 20);
            if (pNode != (NativeLists.SeverityMap.CNode*)end)
            {
                NativeLists.SeverityMap.CNode* current = pNode;
                while (true)
                {
                    uint next = (uint)*(int*)((byte*)current + 12);
                    if (next == end)
                    {
                        break;
                    }
                    current = (NativeLists.SeverityMap.CNode*)next;
                }
                return current;
            }
        }
        return null;
    }

    /// <summary>
    /// Walks SeverityMap nodes through the link at offset 16, which is a different field from the
    /// one FindMapTail follows on the same node type. The result is the last node whose link does
    /// not equal the end value at map offset 20.
    /// </summary>
    internal unsafe static NativeLists.SeverityMap.CNode* FindListEnd(NativeLists.SeverityMap* map, NativeLists.SeverityMap.CNode* pNode)
    {
        if (pNode != null)
        {
            uint end = (uint)*(int*)((byte*)map + 20);
            if (pNode != (NativeLists.SeverityMap.CNode*)end)
            {
                NativeLists.SeverityMap.CNode* current = pNode;
                while (true)
                {
                    uint next = (uint)*(int*)((byte*)current + 16);
                    if (next == end)
                    {
                        break;
                    }
                    current = (NativeLists.SeverityMap.CNode*)next;
                }
                return current;
            }
        }
        return null;
    }

    /// <summary>
    /// Grows the array only when nNewSize is above the capacity at offset 8, and never shrinks it.
    /// New buffers come from calloc, so the unused slots start zeroed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EnsureCapacity(NativeLists.IndexedList* list, uint nNewSize)
    {
        uint capacity = (uint)*(int*)((byte*)list + 8);
        if (nNewSize > capacity)
        {
            uint growBy = (uint)*(int*)((byte*)list + 12);
            if (*(int*)list == 0)
            {
                // For the first allocation the grow-by value acts as a minimum size. With grow-by
                // 8 and nNewSize 3, eight slots are allocated.
                uint allocated = Math.Max(nNewSize, growBy);
                void* data = calloc(allocated, 4u);
                *(int*)list = (int)data;
                if (data == null)
                {
                    return false;
                }
                *(int*)((byte*)list + 8) = (int)allocated;
            }
            else
            {
                if (growBy == 0u)
                {
                    // A grow-by of 0 means half the current capacity, or the shortfall if that is
                    // larger. With capacity 10 and nNewSize 11, growBy becomes max(5, 1) = 5, and
                    // the allocation on the next line is max(11, 15) = 15.
                    growBy = Math.Max(capacity >> 1, nNewSize - capacity);
                }
                uint allocated = Math.Max(nNewSize, growBy + capacity);
                ViewPortParameters.CIntegerValue* data = (ViewPortParameters.CIntegerValue*)calloc(allocated, 4u);
                if (data == null)
                {
                    return false;
                }
                // The old elements are copied and the old block freed only after the new block
                // exists, so when calloc fails the array keeps its old buffer and capacity and the
                // method returns false.
                CopyIntegerValues(data, (ViewPortParameters.CIntegerValue*)*(int*)list, (uint)*(int*)((byte*)list + 4));
                free((void*)*(int*)list);
                *(int*)list = (int)data;
                *(int*)((byte*)list + 8) = (int)allocated;
            }
        }
        return true;
    }

    /// <summary>
    /// Copies the two string fields at offsets 0 and 4 through AssignWideString, then the int at
    /// offset 8 and the byte at offset 12 directly. It returns the destination so calls can be
    /// chained.
    /// </summary>
    internal unsafe static CentralServer.CMqttClientData.CWill* CopyWill(CentralServer.CMqttClientData.CWill* will, CentralServer.CMqttClientData.CWill* source)
    {
        AssignWideString((NativeLists.StringRef*)will, (NativeLists.StringRef*)source);
        AssignWideString((NativeLists.StringRef*)((byte*)will + 4), (NativeLists.StringRef*)((byte*)source + 4));
        *(int*)((byte*)will + 8) = *(int*)((byte*)source + 8);
        *((byte*)will + 12) = *((byte*)source + 12);
        return will;
    }

    /// <summary>
    /// Copies nElements 4-byte values. The element count is turned into a byte count, which is used
    /// both as the destination size and as the copy length.
    /// </summary>
    internal unsafe static void CopyIntegerValues(ViewPortParameters.CIntegerValue* pDest, ViewPortParameters.CIntegerValue* pSrc, uint nElements)
    {
        uint byteCount = nElements * 4u;
        int error = SafeMemoryCopy(pDest, byteCount, pSrc, byteCount);
        // A result of 0 or 80 counts as success. Code 12 goes to ThrowHResult with E_OUTOFMEMORY,
        // codes 22 and 34 with E_INVALIDARG, and any other code with E_FAIL.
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
    /// Reads the GCHandle stored as an int in source and allocates a new normal handle to the same
    /// object. Target and source then hold separate handles, and each must be freed on its own.
    /// Nothing is freed in target before it is overwritten.
    /// </summary>
    [SpecialName]
    internal unsafe static GcHandleA* CloneGcHandle(GcHandleA* target, GcHandleA* source)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
        IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target));
        *(int*)target = (int)copy.ToPointer();
        return target;
    }

    /// <summary>
    /// Duplicates the handle in the same way as CloneGcHandle, only for the GcHandleB slot type.
    /// </summary>
    [SpecialName]
    internal unsafe static GcHandleB* CloneGcHandleWide(GcHandleB* target, GcHandleB* source)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
        IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target));
        *(int*)target = (int)copy.ToPointer();
        return target;
    }

    /// <summary>
    /// Duplicates the handle in the same way as CloneGcHandle, only for the GcHandleC slot type.
    /// </summary>
    [SpecialName]
    internal unsafe static GcHandleC* CloneGcHandleOther(GcHandleC* target, GcHandleC* source)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
        IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target));
        *(int*)target = (int)copy.ToPointer();
        return target;
    }

    /// <summary>
    /// The string pointer sits at offset 4 of the pair. Its 16-byte header, found just before the
    /// characters, is what ReleaseStringData receives.
    /// </summary>
    internal unsafe static void ReleaseStringBuffer(NativeLists.NodeList.CPair* pair)
    {
        NativeLists.ElementHandle* value = (NativeLists.ElementHandle*)((byte*)pair + 4);
        ReleaseStringData((NativeLists.CStringData*)(*(int*)value - 16));
    }

    /// <summary>
    /// Finds the last node in the same way as FindListTail, but the IntTree node keeps its link at
    /// offset 96. The end value is still read from tree offset 20.
    /// </summary>
    internal unsafe static NativeLists.IntTree.CNode* FindCollectionTail(NativeLists.IntTree* tree, NativeLists.IntTree.CNode* pNode)
    {
        if (pNode != null)
        {
            uint end = (uint)*(int*)((byte*)tree + 20);
            if (pNode != (NativeLists.IntTree.CNode*)end)
            {
                NativeLists.IntTree.CNode* current = pNode;
                while (true)
                {
                    uint next = (uint)*(int*)((byte*)current + 96);
                    if (next == end)
                    {
                        break;
                    }
                    current = (NativeLists.IntTree.CNode*)next;
                }
                return current;
            }
        }
        return null;
    }

    /// <summary>
    /// Allocates one block holding an 8-byte header and nMax elements of cbElement bytes each, then
    /// pushes it onto the front of the chain at head.
    /// </summary>
    internal unsafe static NativeLists.CAtlPlex* AllocPlex(NativeLists.CAtlPlex** head, uint nMax, uint cbElement)
    {
        // The product is formed in 64 bits, and the header room is checked before adding, so
        // neither step can wrap 32 bits. For example, nMax 10 and cbElement 12 need 120 + 8 = 128
        // bytes, while a size within 8 of uint.MaxValue returns null.
        ulong size = (ulong)nMax * (ulong)cbElement;
        if (size <= uint.MaxValue)
        {
            uint bytes = (uint)size;
            if (uint.MaxValue - bytes >= 8u)
            {
                // The first word of the new block receives the old head, so the blocks form a
                // singly linked list. On failure head is left unchanged.
                NativeLists.CAtlPlex* plex = (NativeLists.CAtlPlex*)malloc(bytes + 8u);
                if (plex == null)
                {
                    return null;
                }
                *(int*)plex = *(int*)head;
                *(int*)head = (int)plex;
                return plex;
            }
        }
        return null;
    }

    /// <summary>
    /// Compares two null-terminated UTF-16 strings one code unit at a time and is case sensitive.
    /// The method returns true only when both strings reach the terminator together, and a string
    /// that is a prefix of the other gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringsEqual(char* str1, char* str2)
    {
        ushort* first = (ushort*)str1;
        ushort* second = (ushort*)str2;
        while (*first == *second)
        {
            if (*first == 0)
            {
                return true;
            }
            first++;
            second++;
        }
        return false;
    }

    /// <summary>
    /// Copies nElements raw ints and handles SafeMemoryCopy results in the same way as
    /// CopyIntegerValues.
    /// </summary>
    internal unsafe static void CopyInts(int* pDest, int* pSrc, uint nElements)
    {
        uint byteCount = nElements * 4u;
        int error = SafeMemoryCopy(pDest, byteCount, pSrc, byteCount);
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
    /// Follows the same growth rules as EnsureCapacity, with int elements copied through CopyInts.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EnsureIntCapacity(NativeLists.IdentifierCollector* array, uint nNewSize)
    {
        uint capacity = (uint)*(int*)((byte*)array + 8);
        if (nNewSize > capacity)
        {
            uint growBy = (uint)*(int*)((byte*)array + 12);
            if (*(int*)array == 0)
            {
                uint allocated = Math.Max(nNewSize, growBy);
                void* data = calloc(allocated, 4u);
                *(int*)array = (int)data;
                if (data == null)
                {
                    return false;
                }
                *(int*)((byte*)array + 8) = (int)allocated;
            }
            else
            {
                if (growBy == 0u)
                {
                    growBy = Math.Max(capacity >> 1, nNewSize - capacity);
                }
                uint allocated = Math.Max(nNewSize, growBy + capacity);
                int* data = (int*)calloc(allocated, 4u);
                if (data == null)
                {
                    return false;
                }
                CopyInts(data, (int*)*(int*)array, (uint)*(int*)((byte*)array + 4));
                free((void*)*(int*)array);
                *(int*)array = (int)data;
                *(int*)((byte*)array + 8) = (int)allocated;
            }
        }
        return true;
    }

    /// <summary>
    /// Sets the element count to nNewSize. An nGrowBy of -1 keeps the stored grow-by value, and any
    /// other value replaces it before the size is handled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SetIntArraySize(NativeLists.IdentifierCollector* array, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((byte*)array + 12) = nGrowBy;
        }
        // A size of 0 frees the buffer and sets count and capacity to zero, so the next growth
        // allocates a fresh block.
        if (nNewSize == 0u)
        {
            uint data = (uint)*(int*)array;
            if (data != 0u)
            {
                free((void*)data);
                *(int*)array = 0;
            }
            *(int*)((byte*)array + 4) = 0;
            *(int*)((byte*)array + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((byte*)array + 8))
        {
            // Shrinking inside the current capacity only lowers the count. Int elements need no
            // cleanup and the buffer keeps its size.
            uint count = (uint)*(int*)((byte*)array + 4);
            if (nNewSize > count)
            {
                // Only the slots past the old count are handed to ConstructIntElements. Existing elements keep
                // their values.
                ConstructIntElements((int*)(*(int*)array + (int)(count * 4u)), nNewSize - count);
            }
            *(int*)((byte*)array + 4) = (int)nNewSize;
        }
        else
        {
            // The count is read again after EnsureIntCapacity returns, and only the slots from the
            // old count up to nNewSize are constructed.
            if (!EnsureIntCapacity(array, nNewSize))
            {
                return false;
            }
            uint count = (uint)*(int*)((byte*)array + 4);
            ConstructIntElements((int*)(*(int*)array + (int)(count * 4u)), nNewSize - count);
            *(int*)((byte*)array + 4) = (int)nNewSize;
        }
        return true;
    }

    internal static uint AddUIntChecked(uint tLeft, uint tRight)
    {
        uint sum = default;
        // The check runs before adding so the sum cannot wrap. On overflow the sum stays 0 and ThrowHResult
        // receives the code.
        if (uint.MaxValue - tLeft >= tRight)
        {
            sum = tLeft + tRight;
        }
        else
        {
            ThrowHResult(-2147024362);
        }
        return sum;
    }

    internal unsafe static void NoOpDispose(NativeLists.PointerSlot* slot)
    {
    }

    internal unsafe static NativeLists.PointerSlot* ClearPointer(NativeLists.PointerSlot* slot)
    {
        *(int*)slot = 0;
        return slot;
    }

    /// <summary>
    /// A probe for COM availability. When CoInitializeEx succeeds with flags 0, including the case
    /// where COM was already initialized, it is balanced right away by CoUninitialize. The thread
    /// is therefore left as it was, and only 1 or 0 reports the outcome.
    /// </summary>
    internal unsafe static int TryInitializeCom2()
    {
        int initialized;
        if (CoInitializeEx(null, 0u) >= 0)
        {
            CoUninitialize();
            initialized = 1;
        }
        else
        {
            initialized = 0;
        }
        return initialized;
    }

    /// <summary>
    /// Assumes the string pointer is preceded by a 16-byte header that holds the length at offset 4
    /// and a reference count at offset 12.
    /// </summary>
    internal unsafe static char* GetWritableStringBuffer(NativeLists.StringRef* str)
    {
        NativeLists.CStringData* data = (NativeLists.CStringData*)(*(int*)str - 16);
        // A count above 1 means the buffer is shared, so it goes through ForkStringBuffer with the current
        // length before anyone writes to it.
        if (*(int*)((byte*)data + 12) > 1)
        {
            ForkStringBuffer(str, *(int*)((byte*)data + 4));
        }
        // The pointer is read from str again here rather than cached, so the caller gets whatever
        // buffer str holds after ForkStringBuffer.
        return (char*)*(int*)str;
    }

    /// <summary>
    /// Builds the hash by multiplying by 33 and adding each UTF-16 code unit, wrapping at 32 bits.
    /// For "ab" the hash is 0*33+97 = 97, then 97*33+98 = 3299. An empty string hashes to 0.
    /// </summary>
    internal unsafe static uint HashString(char* str)
    {
        // A null string is passed to ThrowHResult instead of being read.
        if (str == null)
        {
            ThrowHResult(E_FAIL);
        }
        uint hash = 0u;
        ushort* current = (ushort*)str;
        while (*current != 0)
        {
            hash = hash * 33u + *current;
            current++;
        }
        return hash;
    }

    /// <summary>
    /// The type field is set to 0 (VT_EMPTY) before VariantCopy, because VariantCopy clears the
    /// destination first and would otherwise act on whatever bytes target held.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLists.CComVariantArray* CopyVariant(NativeLists.CComVariantArray* target, NativeLists.CComVariantArray* source)
    {
        *(short*)target = 0;
        int result = VariantCopy((tagVARIANT*)target, (tagVARIANT*)source);
        // On failure the target is marked VT_ERROR (10) with the failing HRESULT in the value
        // field at offset 8, so it still holds a valid variant before ThrowHResult is called.
        if (result < 0)
        {
            *(short*)target = 10;
            *(int*)((byte*)target + 8) = result;
            ThrowHResult(result);
        }
        return target;
    }

    /// <summary>
    /// Stores the critical section pointer at offset 0 and an owned flag at offset 4. The section
    /// is entered only when bInitialLock is true, and the flag records whether ReleaseLock has to
    /// leave it.
    /// </summary>
    internal unsafe static NativeLists.AutoLock* InitLock(NativeLists.AutoLock* lockObject, NativeLists.CComCriticalSection* cs, [MarshalAs(UnmanagedType.U1)] bool bInitialLock)
    {
        *(int*)lockObject = (int)cs;
        *(sbyte*)((byte*)lockObject + 4) = 0;
        if (bInitialLock)
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)cs);
            *(sbyte*)((byte*)lockObject + 4) = 1;
        }
        return lockObject;
    }

    /// <summary>
    /// Leaves the critical section only when the owned flag is set, then clears the flag. A second
    /// call, or a call on a lock that was never entered, does nothing.
    /// </summary>
    internal unsafe static void ReleaseLock(NativeLists.AutoLock* lockObject)
    {
        if (*((byte*)lockObject + 4) != 0)
        {
            LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)lockObject);
            *(sbyte*)((byte*)lockObject + 4) = 0;
        }
    }

    /// <summary>
    /// The offset is 0 after both pass-through calls. The stored buffer pointer and that offset go
    /// to ReadIntAtOffset, and its result is returned unchanged.
    /// </summary>
    internal unsafe static int GetSlotIndex(NativeLists.AlignedBuffer* buffer)
    {
        int offset = PassThroughCopy(PassThroughValue(0));
        return PassThroughValue(ReadIntAtOffset(*(int*)buffer, offset));
    }

    internal static int PassThroughValue(int nValue)
    {
        return nValue;
    }

    internal static int PassThroughCopy(int Value)
    {
        return Value;
    }

    /// <summary>
    /// Zeroes the pointer after freeing, so a repeated call sees 0 and skips _aligned_free.
    /// </summary>
    internal unsafe static void FreeAligned(NativeLists.AlignedBuffer* buffer)
    {
        uint data = (uint)*(int*)buffer;
        if (data != 0u)
        {
            _aligned_free((void*)data);
        }
        *(int*)buffer = 0;
    }

    /// <summary>
    /// Hands the stored BSTR to SysFreeString without clearing the field, so the slot still holds
    /// the freed pointer afterwards.
    /// </summary>
    internal unsafe static void FreeBstr(NativeLists.ComBstr* bstr)
    {
        SysFreeString(*(int**)bstr);
    }

    /// <summary>
    /// Compares the GUID, as four 32-bit words, with one fixed value, returning 1 on a match and 0
    /// otherwise.
    /// </summary>
    internal unsafe static int IsUnknownGuid(_GUID* rguid1)
    {
        if (*(int*)rguid1 == 0 && *(int*)((byte*)rguid1 + 4) == 0 && *(int*)((byte*)rguid1 + 8) == 192 && *(int*)((byte*)rguid1 + 12) == 1174405120)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Compares two GUIDs as four 32-bit words and returns 1 only when all four are equal.
    /// </summary>
    internal unsafe static int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        if (*(int*)rguid1 == *(int*)rguid2 && *(int*)((byte*)rguid1 + 4) == *(int*)((byte*)rguid2 + 4) && *(int*)((byte*)rguid1 + 8) == *(int*)((byte*)rguid2 + 8) && *(int*)((byte*)rguid1 + 12) == *(int*)((byte*)rguid2 + 12))
        {
            return 1;
        }
        return 0;
    }

    internal unsafe static void NoOpRootInit(NativeLists.CComObjectRootBase* root)
    {
    }

    /// <summary>
    /// The handle is closed and zeroed only if it is set, while the field at offset 4 is cleared in
    /// every case.
    /// </summary>
    internal unsafe static void CloseRegistryKey(NativeLists.CRegKey* key)
    {
        uint handle = (uint)*(int*)key;
        if (handle != 0u)
        {
            RegCloseKey((void*)handle);
            *(int*)key = 0;
        }
        *(int*)((byte*)key + 4) = 0;
    }

    /// <summary>
    /// Resizes the string-handle array with the same rules as SetIntArraySize, except that elements
    /// dropped from the end are released through DestroyElements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ResizeStringArray(NativeLists.ObjectArrayHolder* array, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((byte*)array + 12) = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            uint data = (uint)*(int*)array;
            if (data != 0u)
            {
                // When the size becomes 0, every live element is released before the block is
                // freed, so no string header is left with a reference from this array.
                DestroyElements((NativeLists.ElementHandle*)data, (uint)*(int*)((byte*)array + 4));
                free((void*)*(int*)array);
                *(int*)array = 0;
            }
            *(int*)((byte*)array + 4) = 0;
            *(int*)((byte*)array + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((byte*)array + 8))
        {
            uint count = (uint)*(int*)((byte*)array + 4);
            if (nNewSize > count)
            {
                ConstructStringElements((NativeLists.ElementHandle*)(*(int*)array + (int)(count * 4u)), nNewSize - count);
            }
            else if (count > nNewSize)
            {
                // When the array shrinks, only the elements from index nNewSize up to the old
                // count are released, and the buffer keeps its capacity.
                DestroyElements((NativeLists.ElementHandle*)(*(int*)array + (int)(nNewSize * 4u)), count - nNewSize);
            }
            *(int*)((byte*)array + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureStringCapacity(array, nNewSize))
            {
                return false;
            }
            uint count = (uint)*(int*)((byte*)array + 4);
            ConstructStringElements((NativeLists.ElementHandle*)(*(int*)array + (int)(count * 4u)), nNewSize - count);
            *(int*)((byte*)array + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Steps back 16 bytes from the stored string pointer to its header and releases that through
    /// ReleaseStringData.
    /// </summary>
    internal unsafe static void FreeStringData(NativeLists.BufferStorage* storage)
    {
        ReleaseStringData((NativeLists.CStringData*)(*(int*)storage - 16));
    }

    /// <summary>
    /// Releases the string held in the first word, in the same way as FreeStringData.
    /// </summary>
    internal unsafe static void FreeStringBuffer(NativeLists.ControlPanelPosition* position)
    {
        ReleaseStringData((NativeLists.CStringData*)(*(int*)position - 16));
    }

    /// <summary>
    /// Picks the next capacity from nDataCapacity grown by 10 percent, using fixed steps for small
    /// sizes. For example, 50 gives 55, which becomes 64, and 400 gives 440, which becomes 512.
    /// </summary>
    internal unsafe static uint ComputeGrowCapacity(DataHelpers.CDataBuffer* buffer, uint nDataCapacity)
    {
        double grown = nDataCapacity * 1.1;
        if (grown < 64d)
        {
            return 64u;
        }
        if (grown < 512d)
        {
            return 512u;
        }
        if (grown < 2048d)
        {
            return 2048u;
        }
        // From 2048 up, the code adds 8192 and rounds down to a multiple of 16384, since the mask
        // clears the low 14 bits. For 2000, this gives 2000 + 8192 + 16383 = 26575, which becomes
        // 16384.
        nDataCapacity = nDataCapacity + 8192u;
        return (nDataCapacity + 16383u) & 4294950912u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReallocBytes(NativeLists.ByteArray2* bytes, uint nElements)
    {
        ulong size = nElements;
        if (size > uint.MaxValue)
        {
            return false;
        }
        // realloc leaves the old block in place when it fails, and the field is updated only on
        // success. A false return therefore means the caller still owns the old buffer.
        byte* data = (byte*)realloc((void*)*(int*)bytes, (uint)size);
        if (data == null)
        {
            return false;
        }
        *(int*)bytes = (int)data;
        return true;
    }

    /// <summary>
    /// Frees the data block and zeroes the pointer, so a second call passes null to free.
    /// </summary>
    internal unsafe static void FreeDataBuffer(DataHelpers.CDataBuffer* buffer)
    {
        free((void*)*(int*)buffer);
        *(int*)buffer = 0;
    }

    /// <summary>
    /// Frees the byte buffer and zeroes the pointer, as FreeDataBuffer does.
    /// </summary>
    internal unsafe static void FreeBytes(NativeLists.ByteArray2* bytes)
    {
        free((void*)*(int*)bytes);
        *(int*)bytes = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AllocBytes(NativeLists.ByteArray2* bytes, uint nElements)
    {
        ulong size = nElements;
        if (size > uint.MaxValue)
        {
            return false;
        }
        // The result of malloc is stored even when it is null. The return value tells the caller
        // whether the field now holds a usable buffer.
        void* data = malloc((uint)size);
        *(int*)bytes = (int)data;
        return data != null;
    }

    /// <summary>
    /// Releases the string the element points to. When bit 0 of flags is set, the 4-byte element
    /// slot itself is also freed with delete. The element pointer is returned either way.
    /// </summary>
    internal unsafe static void* DestroyElement(NativeLists.ElementHandle* element, uint flags)
    {
        ReleaseStringData((NativeLists.CStringData*)(*(int*)element - 16));
        if ((flags & 1u) != 0u)
        {
            delete((void*)element, 4u);
        }
        return (void*)element;
    }

    /// <summary>
    /// Releases each string handle in a run of nElements consecutive 4-byte slots. A count of 0
    /// touches nothing.
    /// </summary>
    internal unsafe static void DestroyElements(NativeLists.ElementHandle* pElements, uint nElements)
    {
        NativeLists.ElementHandle* current = pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseStringData((NativeLists.CStringData*)(*(int*)current - 16));
            current = (NativeLists.ElementHandle*)((byte*)current + 4);
        }
    }

    /// <summary>
    /// Releases every live element and then the block. The fields are not reset, so the holder
    /// cannot be used again after this call.
    /// </summary>
    internal unsafe static void DestroyArray(NativeLists.ObjectArrayHolder* array)
    {
        uint data = (uint)*(int*)array;
        if (data != 0u)
        {
            DestroyElements((NativeLists.ElementHandle*)data, (uint)*(int*)((byte*)array + 4));
            free((void*)*(int*)array);
        }
    }

    /// <summary>
    /// Copies handle values bit for bit without changing reference counts. This is correct only
    /// when the source slots are then dropped, as in EnsureStringCapacity, which frees the old
    /// block right after.
    /// </summary>
    internal unsafe static void CopyStringRefs(NativeLists.ElementHandle* pDest, NativeLists.ElementHandle* pSrc, uint nElements)
    {
        uint byteCount = nElements * 4u;
        int error = SafeMemoryCopy(pDest, byteCount, pSrc, byteCount);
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
    /// Follows the same growth rules as EnsureCapacity, moving the existing string handles with
    /// CopyStringRefs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool EnsureStringCapacity(NativeLists.ObjectArrayHolder* array, uint nNewSize)
    {
        uint capacity = (uint)*(int*)((byte*)array + 8);
        if (nNewSize > capacity)
        {
            uint growBy = (uint)*(int*)((byte*)array + 12);
            if (*(int*)array == 0)
            {
                uint allocated = Math.Max(nNewSize, growBy);
                void* data = calloc(allocated, 4u);
                *(int*)array = (int)data;
                if (data == null)
                {
                    return false;
                }
                *(int*)((byte*)array + 8) = (int)allocated;
            }
            else
            {
                if (growBy == 0u)
                {
                    growBy = Math.Max(capacity >> 1, nNewSize - capacity);
                }
                uint allocated = Math.Max(nNewSize, growBy + capacity);
                NativeLists.ElementHandle* data = (NativeLists.ElementHandle*)calloc(allocated, 4u);
                if (data == null)
                {
                    return false;
                }
                CopyStringRefs(data, (NativeLists.ElementHandle*)*(int*)array, (uint)*(int*)((byte*)array + 4));
                free((void*)*(int*)array);
                *(int*)array = (int)data;
                *(int*)((byte*)array + 8) = (int)allocated;
            }
        }
        return true;
    }

    /// <summary>
    /// Appends at index count and returns that index. With count 3, capacity 3 and grow-by 0, the
    /// array grows to max(4, 3 + max(1, 1)) = 4 before the handle is attached.
    /// </summary>
    internal unsafe static uint AppendElement(NativeLists.ObjectArrayHolder* array, char* element)
    {
        uint index = (uint)*(int*)((byte*)array + 4);
        if (index >= (uint)*(int*)((byte*)array + 8) && !EnsureStringCapacity(array, index + 1u))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        // AttachStringData fills the new slot before the count is raised, so the count only ever
        // includes initialized slots.
        AttachStringData((NativeLists.ElementHandle*)(*(int*)array + (int)(index * 4u)), (NativeLists.ElementHandle*)element);
        *(int*)((byte*)array + 4) = *(int*)((byte*)array + 4) + 1;
        return index;
    }

    /// <summary>
    /// Adds two ints after the same pre-check pattern as AddUIntChecked. When the check fails, the
    /// code calls ThrowHResult with the same code instead of storing a sum.
    /// </summary>
    internal static int AddIntChecked(int tLeft, int tRight)
    {
        int sum = default;
        if (int.MaxValue - tLeft >= tRight)
        {
            sum = tLeft + tRight;
        }
        else
        {
            ThrowHResult(-2147024362);
        }
        return sum;
    }

    internal unsafe static int FormatWideString(char* pszFormat, sbyte* args)
    {
        // Passes a null buffer with size 0, so the call only measures the formatted output. The
        // returned length counts characters without the terminator, and any negative result
        // becomes -1.
        int length = __stdio_common_vswprintf((ulong)(*(long*)__local_stdio_printf_options() | 6L), null, 0u, pszFormat, null, args);
        return length >= 0 ? length : -1;
    }

    /// <summary>
    /// Compares the GUIDs byte by byte over all 16 bytes and returns 0 at the first difference.
    /// </summary>
    internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        byte* first = (byte*)rguid1;
        byte* second = (byte*)rguid2;
        for (uint remaining = 16u; *first == *second; remaining--)
        {
            if (remaining == 1u)
            {
                return 1;
            }
            first++;
            second++;
        }
        return 0;
    }

    /// <summary>
    /// Hands the COM pointer in the slot to ReleaseComPointer and leaves the slot's value as it is.
    /// </summary>
    internal unsafe static void ReleaseFirstSlot(NativeLists.CComVariantArray.ComRefSlotA* slot)
    {
        ReleaseComPointer(*(int*)slot);
    }

    /// <summary>
    /// Releases the pointer in the second slot type, in the same way as ReleaseFirstSlot.
    /// </summary>
    internal unsafe static void ReleaseSecondSlot(NativeLists.CComVariantArray.ComRefSlotB* slot)
    {
        ReleaseComPointer(*(int*)slot);
    }

    /// <summary>
    /// Copies the VARIANT with the same reset-then-copy steps and the same error marking as
    /// CopyVariant.
    /// </summary>
    internal unsafe static NativeLists.CComVariantArray* CopyVariantArray(NativeLists.CComVariantArray* target, NativeLists.CComVariantArray* source)
    {
        *(short*)target = 0;
        int result = VariantCopy((tagVARIANT*)target, (tagVARIANT*)source);
        if (result < 0)
        {
            *(short*)target = 10;
            *(int*)((byte*)target + 8) = result;
            ThrowHResult(result);
        }
        return target;
    }

    /// <summary>
    /// Clears the variant through VariantClear, which releases what it holds and resets its type
    /// field.
    /// </summary>
    internal unsafe static void ClearVariant(NativeLists.CComVariantArray* variant)
    {
        VariantClear((tagVARIANT*)variant);
    }

    internal static void ThrowNotImplemented()
    {
        ThrowHResult(E_OUTOFMEMORY);
    }
}
