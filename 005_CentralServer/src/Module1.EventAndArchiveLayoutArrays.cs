/*
 * Field setters, growable native arrays, GC-handle wrappers and hash-table setup for event and
 * archive export data, all working on raw memory at fixed byte offsets. The growable arrays for
 * event entries (40 bytes each), archive layouts (88 bytes each) and additional fields (8 bytes
 * each) share one header: data pointer at offset 0, element count at 4, capacity at 8 and grow
 * step at 12. Appending runs Add or Allocate, then Resize, then Grow. Grow reallocates with
 * calloc, moves the old elements across and frees the old block. Copy failures and allocation
 * failures are turned into HRESULT exceptions through ThrowHResult.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using NativeLists;
using Srv;
using Srv.Export;

internal partial class Module1
{
    /// <summary>
    /// Copies with memmove, so overlapping ranges are handled. A zero source size returns 0 before
    /// any pointer is checked, so null pointers are accepted in that case. Otherwise a null pointer
    /// or a destination smaller than the source sets errno, calls the invalid-parameter handler and
    /// returns that same code instead of copying.
    /// </summary>
    internal static unsafe int SafeMemMove(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        if (_SourceSize == 0u)
        {
            return 0;
        }
        int result;
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            result = 22;
        }
        else if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            result = 22;
        }
        else
        {
            // Only this branch copies. For example, a 16-byte destination with a 24-byte source
            // falls through to the code 34 path below.
            if (_DestinationSize >= _SourceSize)
            {
                memmove(_Destination, _Source, _SourceSize);
                return 0;
            }
            *_errno() = 34;
            _invalid_parameter_noinfo();
            result = 34;
        }
        return result;
    }

    /// <summary>
    /// Writes one 40-byte event entry in place: images provider at offset 0, images data at 4, time
    /// at 8, title string at 16 and source string at 20.
    /// </summary>
    internal static unsafe void FillEventEntry(CEventEntryExportData* self, IEventEntryImagesProvider* pImagesProvider, IEventEntryImagesData* pImagesData, double fTime, char* pszTitle, char* pszSource)
    {
        SetEventEntryImagesProvider((EventEntryHeader*)self, pImagesProvider);
        SetEventEntryImagesData((ImagesProviderSlot*)((byte*)self + 4), pImagesData);
        *(double*)((byte*)self + 8) = fTime;
        ElementHandle* title = (ElementHandle*)((byte*)self + 16);
        char* titleEnd;
        int titleLength;
        // A null title is passed on with length 0. Otherwise the length is counted in UTF-16 code
        // units up to the terminating zero, so "Door" gives 4.
        if (pszTitle == null)
        {
            titleLength = 0;
        }
        else
        {
            titleEnd = pszTitle;
            if (*(short*)titleEnd != 0)
            {
                do
                {
                    titleEnd++;
                }
                while (*(short*)titleEnd != 0);
            }
            titleLength = (int)(titleEnd - pszTitle);
        }
        SetStringValue((StringRef*)title, pszTitle, titleLength);
        // The source string is measured the same way as the title and stored in the slot at offset
        // 20.
        ElementHandle* source = (ElementHandle*)((byte*)self + 20);
        char* sourceEnd;
        int sourceLength;
        if (pszSource == null)
        {
            sourceLength = 0;
        }
        else
        {
            sourceEnd = pszSource;
            if (*(short*)sourceEnd != 0)
            {
                do
                {
                    sourceEnd++;
                }
                while (*(short*)sourceEnd != 0);
            }
            sourceLength = (int)(sourceEnd - pszSource);
        }
        SetStringValue((StringRef*)source, pszSource, sourceLength);
    }

    /// <summary>
    /// Stores the time-column name in the events header at offset 12. A null pointer gives length
    /// 0, and otherwise the length is counted up to the zero terminator.
    /// </summary>
    internal static unsafe void SetTimeColumn(CEventsExportData* self, char* pszTimeColumn)
    {
        ElementHandle* column = (ElementHandle*)((byte*)self + 12);
        char* end;
        int length;
        if (pszTimeColumn == null)
        {
            length = 0;
        }
        else
        {
            end = pszTimeColumn;
            if (*(short*)end != 0)
            {
                do
                {
                    end++;
                }
                while (*(short*)end != 0);
            }
            length = (int)(end - pszTimeColumn);
        }
        SetStringValue((StringRef*)column, pszTimeColumn, length);
    }

    /// <summary>
    /// Same measuring rule as SetTimeColumn, but the title-column name goes into offset 16.
    /// </summary>
    internal static unsafe void SetTitleColumn(CEventsExportData* self, char* pszTitleColumn)
    {
        ElementHandle* column = (ElementHandle*)((byte*)self + 16);
        char* end;
        int length;
        if (pszTitleColumn == null)
        {
            length = 0;
        }
        else
        {
            end = pszTitleColumn;
            if (*(short*)end != 0)
            {
                do
                {
                    end++;
                }
                while (*(short*)end != 0);
            }
            length = (int)(end - pszTitleColumn);
        }
        SetStringValue((StringRef*)column, pszTitleColumn, length);
    }

    /// <summary>
    /// Same measuring rule as SetTimeColumn, but the source-column name goes into offset 20.
    /// </summary>
    internal static unsafe void SetSourceColumn(CEventsExportData* self, char* pszSourceColumn)
    {
        ElementHandle* column = (ElementHandle*)((byte*)self + 20);
        char* end;
        int length;
        if (pszSourceColumn == null)
        {
            length = 0;
        }
        else
        {
            end = pszSourceColumn;
            if (*(short*)end != 0)
            {
                do
                {
                    end++;
                }
                while (*(short*)end != 0);
            }
            length = (int)(end - pszSourceColumn);
        }
        SetStringValue((StringRef*)column, pszSourceColumn, length);
    }

    /// <summary>
    /// The event-entry array is embedded at offset 24 of the events header.
    /// </summary>
    internal static unsafe CEventEntryExportData* AddEventEntry(CEventsExportData* self)
    {
        CEventsExportData* entries = (CEventsExportData*)((byte*)self + 24);
        // AllocateEventEntry grows the array by one and returns the new slot's index, which equals
        // the old count.
        uint index = AllocateEventEntry((EventEntryArray*)entries);
        // After a successful grow the index is always below the new count; this check guards
        // against a count that did not grow.
        if (index >= (uint)(*(int*)((byte*)entries + 4)))
        {
            ThrowHResult(E_INVALIDARG);
        }
        // Element address = data pointer + index * 40. For example, index 3 lies 120 bytes into
        // the buffer.
        return (CEventEntryExportData*)((int)(index * 40u) + *(int*)entries);
    }

    internal static unsafe void ReleaseSubtitleProperties(ArchiveExporter.CVideoSubtitleProperties* self)
    {
        // Passes the address 16 bytes before the pointer stored at offset 0 to ReleaseStringData.
        ReleaseStringData(*(int*)self - 16);
    }

    internal static unsafe void ClearServerVariants(CServerTime* self)
    {
        // The variant released here sits at offset 24 of the server-time object.
        CComVariantArray* variants = (CComVariantArray*)((byte*)self + 24);
        VariantClear((tagVARIANT*)variants);
    }

    /// <summary>
    /// Converts the created, updated and removed item lists, stored at offsets 0, 24 and 48 of the
    /// native arguments, into managed arrays. It then notifies the managed site whose GC handle is
    /// stored at offset 12.
    /// </summary>
    internal static unsafe void RaiseItemsUpdated(Quanelin.Export.CExportManagerSite* self, IExportManagerSite.CItemsUpdatedEventArgs* EventArgs)
    {
        Quanelin.Export.ExportManagerItemsUpdatedEventArgs eventArgs = new Quanelin.Export.ExportManagerItemsUpdatedEventArgs();
        eventArgs.CreatedItems = ToExportManagerItems((ExportItemArray*)EventArgs);
        eventArgs.UpdatedItems = ToExportManagerItems((ExportItemArray*)((byte*)EventArgs + 24));
        eventArgs.RemovedItems = ToExportManagerItems((ExportItemArray*)((byte*)EventArgs + 48));
        GetExportManagerSite((GCHandleRef*)((byte*)self + 12)).OnItemsUpdated(eventArgs);
    }

    [SecuritySafeCritical]
    internal static unsafe Quanelin.Export.IExportManagerSite GetExportManagerSite(GCHandleRef* self)
    {
        // The handle is kept as a 32-bit integer and turned back into a GCHandle. A null target
        // yields null, and a target of another type throws InvalidCastException.
        Quanelin.Export.IExportManagerSite result = (Quanelin.Export.IExportManagerSite)((GCHandle)new IntPtr(*(int*)self)).Target;
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GCHandleRef* SetExportManagerSite(GCHandleRef* self, Quanelin.Export.IExportManagerSite t)
    {
        // Changes the target of a handle that already exists. AllocateHandle must have run first,
        // otherwise the stored value is not a valid handle.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(GCHandleRef* self)
    {
        ((GCHandle)new IntPtr(*(int*)self)).Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Appends a copy of one additional field and returns the index it was stored at.
    /// </summary>
    internal static unsafe uint AddAdditionalField(AdditionalFieldArray* self, CEventEntryExportData.CAdditionalField* element)
    {
        uint count = (uint)(*(int*)((byte*)self + 4));
        // Grows only when count has reached capacity, asking for exactly one more slot.
        // EnsureAdditionalFieldCapacity then picks the actual new capacity.
        if (count >= (uint)(*(int*)((byte*)self + 8)) && !EnsureAdditionalFieldCapacity(self, count + 1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        // Slot address = data + count * 8. The count is raised only after the copy succeeds.
        CopyAdditionalField((CEventEntryExportData.CAdditionalField*)((int)(count * 8u) + *(int*)self), element);
        *(int*)((byte*)self + 4) += 1;
        return count;
    }

    /// <summary>
    /// Returns the index of the new element, which is the count before resizing. The resize
    /// default-constructs the new slot.
    /// </summary>
    internal static unsafe uint AllocateEventEntry(EventEntryArray* self)
    {
        uint count = (uint)(*(int*)((byte*)self + 4));
        uint result = count;
        if (!ResizeEventEntries(self, CheckedAdd(count, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return result;
    }

    /// <summary>
    /// Same as AllocateEventEntry, but for 88-byte archive layouts.
    /// </summary>
    internal static unsafe uint AllocateArchiveLayout(ArchiveLayoutArray* self)
    {
        uint count = (uint)(*(int*)((byte*)self + 4));
        uint result = count;
        if (!ResizeArchiveLayouts(self, CheckedAdd(count, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return result;
    }

    /// <summary>
    /// Appends copies of every layout in aSrc and returns the index of the first appended element.
    /// With an empty source, the array is resized to its current count and that count is returned.
    /// </summary>
    internal static unsafe uint AppendArchiveLayouts(ArchiveLayoutArray* self, ArchiveLayoutArray* aSrc)
    {
        uint count = (uint)(*(int*)((byte*)self + 4));
        uint result = count;
        uint sourceCount = (uint)(*(int*)((byte*)aSrc + 4));
        // Resizing first default-constructs the new slots, so CopyArchiveLayout below assigns into
        // live objects rather than raw memory.
        if (!ResizeArchiveLayouts(self, CheckedAdd(count, sourceCount), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        // The source data pointer is read only after the resize, so it reflects aSrc's buffer at
        // that point.
        CArchiveExportLayout* sourceData = (CArchiveExportLayout*)(*(int*)aSrc);
        CArchiveExportLayout* target = (CArchiveExportLayout*)((int)(result * 88u) + *(int*)self);
        if (sourceCount > 0)
        {
            CArchiveExportLayout* current = target;
            // Keeps the byte distance between the source and target runs, so each source element
            // is found by adding the distance to the current target.
            int distance = (int)((byte*)sourceData - (byte*)target);
            uint remaining = sourceCount;
            do
            {
                // Element i of aSrc is copied into slot result + i.
                CopyArchiveLayout(current, (CArchiveExportLayout*)(distance + (int)current));
                current = (CArchiveExportLayout*)((byte*)current + 88);
                remaining--;
            }
            while (remaining > 0);
        }
        return result;
    }

    /// <summary>
    /// Runs the destructor on each of the count elements, then frees the buffer. Nothing is done if
    /// there is no buffer.
    /// </summary>
    internal static unsafe void FreeArchiveLayouts(ArchiveLayoutArray* self)
    {
        uint data = (uint)(*(int*)self);
        if (data != 0)
        {
            DestroyArchiveLayouts((CArchiveExportLayout*)data, (uint)(*(int*)((byte*)self + 4)));
            free((void*)(*(int*)self));
        }
    }

    /// <summary>
    /// Emptying the list is done entirely by RemoveAllSampleViewPorts.
    /// </summary>
    internal static unsafe void ClearNodeList(NodeList2* self)
    {
        RemoveAllSampleViewPorts(self);
    }

    /// <summary>
    /// Builds a managed array sized from the list count at offset 8, then walks the linked nodes
    /// from the head at offset 0.
    /// </summary>
    internal static unsafe Quanelin.Export.ExportManagerItem[] ToExportManagerItems(ExportItemArray* Values)
    {
        Quanelin.Export.ExportManagerItem[] array = new Quanelin.Export.ExportManagerItem[*(int*)((byte*)Values + 8)];
        int index = 0;
        __POSITION* position = (__POSITION*)(*(int*)Values);
        if (position != null)
        {
            do
            {
                __POSITION* node = position;
                // Each node's first word links to the next node, and a null link ends the walk.
                position = (__POSITION*)(*(int*)position);
                // The item payload starts 8 bytes into the node and is converted to the managed
                // item type by the implicit conversion.
                Quanelin.Export.ExportManagerItem exportManagerItem = (CExportManagerItem*)((byte*)node + 8);
                array[index] = exportManagerItem;
                index++;
            }
            while (position != null);
        }
        return array;
    }

    /// <summary>
    /// Sets up an empty table with no buckets and no entries. The high rehash limit at offset 24
    /// starts at -1, which is the largest value when read as unsigned, so growth never triggers
    /// before UpdateHashSizes sets real limits.
    /// </summary>
    internal static unsafe HashTable* InitHashTable(HashTable* self, uint nBins, float fOptimalLoad, float fLoThreshold, float fHiThreshold, uint nBlockSize)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = (int)nBins;
        *(float*)((byte*)self + 12) = fOptimalLoad;
        *(float*)((byte*)self + 16) = fLoThreshold;
        *(float*)((byte*)self + 20) = fHiThreshold;
        *(int*)((byte*)self + 24) = -1;
        *(int*)((byte*)self + 28) = 0;
        *(int*)((byte*)self + 32) = 0;
        *(int*)((byte*)self + 36) = (int)nBlockSize;
        *(int*)((byte*)self + 40) = 0;
        *(int*)((byte*)self + 44) = 0;
        // Passing false only derives the limits; no rehash happens while the table is still empty.
        SetHashLoadFactors(self, fOptimalLoad, fLoThreshold, fHiThreshold, bRehashNow: false);
        return self;
    }

    internal static unsafe void CopyAdditionalFields(CEventEntryExportData.CAdditionalField* pDest, CEventEntryExportData.CAdditionalField* pSrc, uint nElements)
    {
        // The byte count is nElements * 8 and is given as both the destination and source size, so
        // only null pointers or copy-routine failures can be reported.
        uint size = nElements * 8;
        // Results 0 and 80 count as success, 12 becomes E_OUTOFMEMORY, 22 and 34 become
        // E_INVALIDARG, and any other value becomes E_FAIL.
        switch (SafeMemoryCopy3(pDest, size, pSrc, size))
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
    /// Assigns one layout to another member by member: two doubles at offsets 0 and 8, the viewport
    /// array at 16, the track source at 32 and the archive track at 40. It returns self so calls
    /// can be chained.
    /// </summary>
    internal static unsafe CArchiveExportLayout* CopyArchiveLayout(CArchiveExportLayout* self, CArchiveExportLayout* source)
    {
        *(double*)self = *(double*)source;
        *(double*)((byte*)self + 8) = *(double*)((byte*)source + 8);
        ArrayBlock3* sourceBuffer = (ArrayBlock3*)((byte*)source + 16);
        ArrayBlock3* targetBuffer = (ArrayBlock3*)((byte*)self + 16);
        // The target array is cleared and refilled only when the two arrays differ. Without this
        // check, assigning a layout to itself would empty the array before copying from it.
        if (targetBuffer != sourceBuffer)
        {
            ReleaseTrackBuffer(targetBuffer, bKeepBuffer: false);
            CopyArchiveTrackViewPorts((ElementArrayBase*)targetBuffer, (ElementArrayBase*)sourceBuffer);
        }
        CArchiveTrackExportSource* sourceTrack = (CArchiveTrackExportSource*)((byte*)source + 32);
        CArchiveTrackExportSource* targetTrack = (CArchiveTrackExportSource*)((byte*)self + 32);
        CopyTrackSource((TrackSourceBase*)targetTrack, (TrackSourceBase*)sourceTrack);
        // The archive track is the part of the track source that starts 8 bytes in.
        CopyArchiveTrack((CArchiveTrack*)((byte*)targetTrack + 8), (CArchiveTrack*)((byte*)sourceTrack + 8));
        return self;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GCHandleRef* AllocateHandle(GCHandleRef* self)
    {
        *(int*)self = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
        return self;
    }

    /// <summary>
    /// With bKeepBuffer true, elements are removed one at a time from the end, so each is
    /// destructed while the allocation is kept. With false, the size is set to 0 through
    /// TrySetArraySize, and -1 leaves the grow step unchanged.
    /// </summary>
    internal static unsafe void ReleaseTrackBuffer(ArrayBlock3* self, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
    {
        if (bKeepBuffer)
        {
            ArrayBlock3* countField = (ArrayBlock3*)((byte*)self + 4);
            uint count;
            while (true)
            {
                count = (uint)(*(int*)countField);
                if (count == 0)
                {
                    return;
                }
                // Removing the last element means no tail needs shifting on each pass.
                RemoveElements((ElementArrayBase*)self, count - 1, 1u);
            }
        }
        TrySetArraySize((ElementArrayBase*)self, 0u, -1);
    }

    /// <summary>
    /// Makes room for at least nNewSize fields and returns false if calloc fails. When capacity is
    /// already enough, nothing changes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnsureAdditionalFieldCapacity(AdditionalFieldArray* self, uint nNewSize)
    {
        uint capacity = (uint)(*(int*)((byte*)self + 8));
        if (nNewSize > capacity)
        {
            // With no buffer yet, the capacity is the larger of the grow step and the requested
            // size. For example, a grow step of 0 and a request for 1 gives capacity 1.
            if (*(int*)self == 0)
            {
                uint growBy = (uint)(*(int*)((byte*)self + 12));
                uint size = ((growBy > nNewSize) ? growBy : nNewSize);
                uint newCapacity = size;
                void* data = calloc(newCapacity, 8u);
                *(int*)self = (int)data;
                if (data == null)
                {
                    return false;
                }
                *(int*)((byte*)self + 8) = (int)newCapacity;
            }
            else
            {
                // With a grow step of 0, the step becomes the larger of half the capacity and the
                // shortfall. For example, capacity 10 and a request for 11 give max(5, 1) = 5, so
                // the new capacity is 15.
                uint growBy = (uint)(*(int*)((byte*)self + 12));
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    uint missing = nNewSize - capacity;
                    uint larger = ((missing > growBy) ? missing : growBy);
                    growBy = larger;
                }
                uint grown = growBy + capacity;
                // The result is never smaller than the requested size, even when the grow step is
                // too small to reach it.
                uint size = ((nNewSize >= grown) ? nNewSize : grown);
                uint newCapacity = size;
                CEventEntryExportData.CAdditionalField* data = (CEventEntryExportData.CAdditionalField*)calloc(newCapacity, 8u);
                if (data == null)
                {
                    return false;
                }
                // The existing fields are copied into the new block, and the old block is freed
                // without destructing them because they now live in the new one.
                CopyAdditionalFields(data, (CEventEntryExportData.CAdditionalField*)(*(int*)self), (uint)(*(int*)((byte*)self + 4)));
                free((void*)(*(int*)self));
                *(int*)self = (int)data;
                *(int*)((byte*)self + 8) = (int)newCapacity;
            }
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeEventEntries(EventEntryArray* self, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((byte*)self + 12) = nGrowBy;
        }
        // Size 0 destructs every entry, frees the buffer and resets count and capacity, so the
        // next grow starts from an empty array.
        if (nNewSize == 0)
        {
            uint data = (uint)(*(int*)self);
            if (data != 0)
            {
                DestroyEventEntries((CEventEntryExportData*)data, (uint)(*(int*)((byte*)self + 4)));
                free((void*)(*(int*)self));
                *(int*)self = 0;
            }
            *(int*)((byte*)self + 4) = 0;
            *(int*)((byte*)self + 8) = 0;
        }
        else if (nNewSize <= (uint)(*(int*)((byte*)self + 8)))
        {
            uint count = (uint)(*(int*)((byte*)self + 4));
            // Within capacity, only the slots between the old and new counts are constructed or
            // destructed. For example, going from 5 to 3 destructs entries 3 and 4.
            if (nNewSize > count)
            {
                ConstructEventEntries((CEventEntryExportData*)((int)(count * 40u) + *(int*)self), nNewSize - count);
            }
            else if (count > nNewSize)
            {
                DestroyEventEntries((CEventEntryExportData*)((int)(nNewSize * 40u) + *(int*)self), count - nNewSize);
            }
            *(int*)((byte*)self + 4) = (int)nNewSize;
        }
        else
        {
            // Above capacity, the buffer is reallocated first, and only the new slots after the
            // old count are then constructed.
            if (!GrowEventEntries(self, nNewSize))
            {
                return false;
            }
            uint count = (uint)(*(int*)((byte*)self + 4));
            ConstructEventEntries((CEventEntryExportData*)((int)(count * 40u) + *(int*)self), nNewSize - count);
            *(int*)((byte*)self + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Destructs nElements entries in place with a 40-byte stride and frees nothing. A count of 0
    /// does nothing.
    /// </summary>
    internal static unsafe void DestroyEventEntries(CEventEntryExportData* pElements, uint nElements)
    {
        if (nElements > 0)
        {
            CEventEntryExportData* current = pElements;
            uint remaining = nElements;
            do
            {
                DestructEventEntry(current);
                current = (CEventEntryExportData*)((byte*)current + 40);
                remaining--;
            }
            while (remaining > 0);
        }
    }

    /// <summary>
    /// Removes nCount viewports of 200 bytes each, starting at iElement, and closes the gap by
    /// moving the tail down.
    /// </summary>
    internal static unsafe void RemoveElements(ElementArrayBase* self, uint iElement, uint nCount)
    {
        uint end = iElement + nCount;
        // These two comparisons reject an index plus count that wraps around 32 bits.
        if (end >= iElement && end >= nCount)
        {
            uint count = (uint)(*(int*)((byte*)self + 4));
            if (end <= count)
            {
                // For example, with count 5, iElement 1 and nCount 2, end is 3 and remaining is 2.
                // Elements 1 and 2 are destructed, elements 3 and 4 move down to 1 and 2, and the
                // count becomes 3.
                uint remaining = count - end;
                int offset = (int)iElement * 200;
                DestructViewPorts((CArchiveTrackViewPort*)(offset + *(int*)self), nCount);
                if (remaining > 0)
                {
                    int data = *(int*)self;
                    CopyArchiveTrackViewPorts((CArchiveTrackViewPort*)(data + offset), (CArchiveTrackViewPort*)((int)(end * 200u) + data), remaining);
                }
                *(int*)((byte*)self + 4) -= (int)nCount;
                return;
            }
        }
        // Reached when the range wraps around or runs past the count.
        ThrowHResult(E_INVALIDARG);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeArchiveLayouts(ArchiveLayoutArray* self, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((byte*)self + 12) = nGrowBy;
        }
        if (nNewSize == 0)
        {
            uint data = (uint)(*(int*)self);
            if (data != 0)
            {
                DestroyArchiveLayouts((CArchiveExportLayout*)data, (uint)(*(int*)((byte*)self + 4)));
                free((void*)(*(int*)self));
                *(int*)self = 0;
            }
            *(int*)((byte*)self + 4) = 0;
            *(int*)((byte*)self + 8) = 0;
        }
        else if (nNewSize <= (uint)(*(int*)((byte*)self + 8)))
        {
            uint count = (uint)(*(int*)((byte*)self + 4));
            if (nNewSize > count)
            {
                ConstructArchiveLayouts((CArchiveExportLayout*)((int)(count * 88u) + *(int*)self), nNewSize - count);
            }
            else if (count > nNewSize)
            {
                DestroyArchiveLayouts((CArchiveExportLayout*)((int)(nNewSize * 88u) + *(int*)self), count - nNewSize);
            }
            *(int*)((byte*)self + 4) = (int)nNewSize;
        }
        else
        {
            if (!GrowArchiveLayouts(self, nNewSize))
            {
                return false;
            }
            uint count = (uint)(*(int*)((byte*)self + 4));
            ConstructArchiveLayouts((CArchiveExportLayout*)((int)(count * 88u) + *(int*)self), nNewSize - count);
            *(int*)((byte*)self + 4) = (int)nNewSize;
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowArchiveLayouts(ArchiveLayoutArray* self, uint nNewSize)
    {
        uint capacity = (uint)(*(int*)((byte*)self + 8));
        if (nNewSize > capacity)
        {
            if (*(int*)self == 0)
            {
                uint growBy = (uint)(*(int*)((byte*)self + 12));
                uint size = ((growBy > nNewSize) ? growBy : nNewSize);
                uint newCapacity = size;
                void* data = calloc(newCapacity, 88u);
                *(int*)self = (int)data;
                if (data == null)
                {
                    return false;
                }
                *(int*)((byte*)self + 8) = (int)newCapacity;
            }
            else
            {
                uint growBy = (uint)(*(int*)((byte*)self + 12));
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    uint missing = nNewSize - capacity;
                    uint larger = ((missing > growBy) ? missing : growBy);
                    growBy = larger;
                }
                uint grown = growBy + capacity;
                uint size = ((nNewSize >= grown) ? nNewSize : grown);
                uint newCapacity = size;
                CArchiveExportLayout* data = (CArchiveExportLayout*)calloc(newCapacity, 88u);
                if (data == null)
                {
                    return false;
                }
                // Layouts are moved byte-wise into the new block, and the old block is freed
                // without destructing them.
                MoveArchiveLayouts(data, (CArchiveExportLayout*)(*(int*)self), (uint)(*(int*)((byte*)self + 4)));
                free((void*)(*(int*)self));
                *(int*)self = (int)data;
                *(int*)((byte*)self + 8) = (int)newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Destructs nElements layouts in place with an 88-byte stride. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestroyArchiveLayouts(CArchiveExportLayout* pElements, uint nElements)
    {
        if (nElements > 0)
        {
            CArchiveExportLayout* current = pElements;
            uint remaining = nElements;
            do
            {
                DestructArchiveLayout(current);
                current = (CArchiveExportLayout*)((byte*)current + 88);
                remaining--;
            }
            while (remaining > 0);
        }
    }

    /// <summary>
    /// Stores the three load factors and recomputes the entry limits. A rehash runs only when asked
    /// for and when the count lies outside the new limits.
    /// </summary>
    internal static unsafe void SetHashLoadFactors(HashTable* self, float fOptimalLoad, float fLoThreshold, float fHiThreshold, [MarshalAs(UnmanagedType.U1)] bool bRehashNow)
    {
        *(float*)((byte*)self + 12) = fOptimalLoad;
        *(float*)((byte*)self + 16) = fLoThreshold;
        *(float*)((byte*)self + 20) = fHiThreshold;
        UpdateHashSizes(self);
        if (bRehashNow)
        {
            uint count = (uint)(*(int*)((byte*)self + 4));
            if (count > (uint)(*(int*)((byte*)self + 24)) || count < (uint)(*(int*)((byte*)self + 28)))
            {
                // PickBinCount chooses the bucket count for the current number of entries.
                SetHashTableSize(self, PickBinCount(self, count));
            }
        }
    }

    /// <summary>
    /// Always destructs the entry. Bit 0 of flags also releases its 40 bytes. The same pointer is
    /// returned in both cases.
    /// </summary>
    internal static unsafe void* DestroyEventEntry(CEventEntryExportData* self, uint flags)
    {
        DestructEventEntry(self);
        if ((flags & 1) != 0)
        {
            delete(self, 40u);
        }
        return self;
    }

    /// <summary>
    /// Same as DestroyEventEntry, but for an 88-byte layout.
    /// </summary>
    internal static unsafe void* DestroyArchiveLayout(CArchiveExportLayout* self, uint flags)
    {
        DestructArchiveLayout(self);
        if ((flags & 1) != 0)
        {
            delete(self, 88u);
        }
        return self;
    }

    internal static unsafe void MoveArchiveLayouts(CArchiveExportLayout* pDest, CArchiveExportLayout* pSrc, uint nElements)
    {
        // Relocates nElements layouts byte-wise, using the same result mapping as
        // CopyAdditionalFields.
        uint size = nElements * 88;
        switch (SafeMemoryCopy3(pDest, size, pSrc, size))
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
    /// Destroys each field with flags 0, so only its contents are released, then frees the whole
    /// block at once.
    /// </summary>
    internal static unsafe void FreeAdditionalFields(AdditionalFieldArray* self)
    {
        uint data = (uint)(*(int*)self);
        if (data != 0)
        {
            uint count = (uint)(*(int*)((byte*)self + 4));
            CEventEntryExportData.CAdditionalField* fields = (CEventEntryExportData.CAdditionalField*)data;
            if (count > 0)
            {
                CEventEntryExportData.CAdditionalField* current = fields;
                uint remaining = count;
                do
                {
                    DestroyAdditionalField(current, 0u);
                    current = (CEventEntryExportData.CAdditionalField*)((byte*)current + 8);
                    remaining--;
                }
                while (remaining > 0);
            }
            free((void*)(*(int*)self));
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowEventEntries(EventEntryArray* self, uint nNewSize)
    {
        uint capacity = (uint)(*(int*)((byte*)self + 8));
        if (nNewSize > capacity)
        {
            if (*(int*)self == 0)
            {
                uint growBy = (uint)(*(int*)((byte*)self + 12));
                uint size = ((growBy > nNewSize) ? growBy : nNewSize);
                uint newCapacity = size;
                void* data = calloc(newCapacity, 40u);
                *(int*)self = (int)data;
                if (data == null)
                {
                    return false;
                }
                *(int*)((byte*)self + 8) = (int)newCapacity;
            }
            else
            {
                uint growBy = (uint)(*(int*)((byte*)self + 12));
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    uint missing = nNewSize - capacity;
                    uint larger = ((missing > growBy) ? missing : growBy);
                    growBy = larger;
                }
                uint grown = growBy + capacity;
                uint size = ((nNewSize >= grown) ? nNewSize : grown);
                uint newCapacity = size;
                CEventEntryExportData* data = (CEventEntryExportData*)calloc(newCapacity, 40u);
                if (data == null)
                {
                    return false;
                }
                // The old entries are copied into the new block, and the old block is freed
                // without destructing them.
                CopyEventEntries(data, (CEventEntryExportData*)(*(int*)self), (uint)(*(int*)((byte*)self + 4)));
                free((void*)(*(int*)self));
                *(int*)self = (int)data;
                *(int*)((byte*)self + 8) = (int)newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Refills the node free list at offset 16, but only when it is empty. It allocates a block of
    /// blockSize 216-byte nodes chained at offset 12.
    /// </summary>
    internal static unsafe void AllocateNodeBlock(NodeList2* self)
    {
        if (*(int*)((byte*)self + 16) == 0)
        {
            CAtlPlex* block = AllocPlex((CAtlPlex**)((byte*)self + 12), (uint)(*(int*)((byte*)self + 20)), 216u);
            if (block == null)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            uint blockSize = (uint)(*(int*)((byte*)self + 20));
            // Address of the last node, after an 8-byte block header. For example, blockSize 10
            // gives block + 2160 - 208 = block + 8 + 9 * 216.
            NodeList2.CNode* node = (NodeList2.CNode*)((byte*)block + (int)(blockSize * 216u) - 208);
            int index = (int)blockSize - 1;
            if (index >= 0)
            {
                // Nodes are pushed from last to first, so the first node in the block ends up at
                // the head of the free list.
                do
                {
                    *(int*)node = *(int*)((byte*)self + 16);
                    *(int*)((byte*)self + 16) = (int)node;
                    node = (NodeList2.CNode*)((byte*)node - 216);
                    index--;
                }
                while (index >= 0);
            }
        }
    }

    /// <summary>
    /// Destructs the node's viewport, pushes the node onto the free list and lowers the node count
    /// at offset 8.
    /// </summary>
    internal static unsafe void FreeNode(NodeList2* self, NodeList2.CNode* pNode)
    {
        DestructSampleViewPort((CSampleViewPort*)((byte*)pNode + 8));
        *(int*)pNode = *(int*)((byte*)self + 16);
        *(int*)((byte*)self + 16) = (int)pNode;
        *(int*)((byte*)self + 8) += -1;
        // When the last node is freed, the whole list is reset through RemoveAllSampleViewPorts.
        if (*(int*)((byte*)self + 8) == 0)
        {
            RemoveAllSampleViewPorts(self);
        }
    }

    /// <summary>
    /// Frees every block in the chain at offset 40 and clears the free-entry head at offset 44, so
    /// no entry points into freed memory.
    /// </summary>
    internal static unsafe void RemoveHashBlocks(HashTable* self)
    {
        *(int*)((byte*)self + 44) = 0;
        uint first = (uint)(*(int*)((byte*)self + 40));
        if (first != 0)
        {
            CAtlPlex* block = (CAtlPlex*)first;
            CAtlPlex* next;
            do
            {
                // The link to the next block is read before the current block is freed.
                next = (CAtlPlex*)(*(int*)block);
                free(block);
                block = next;
            }
            while (next != null);
            *(int*)((byte*)self + 40) = 0;
        }
    }

    /// <summary>
    /// Derives the entry limits from the bucket count: high = bucket count * high threshold, low =
    /// bucket count * low threshold.
    /// </summary>
    internal static unsafe void UpdateHashSizes(HashTable* self)
    {
        float bins = (float)(double)(uint)(*(int*)((byte*)self + 8));
        *(uint*)((byte*)self + 24) = (uint)((double)(*(float*)((byte*)self + 20)) * (double)bins);
        // A low limit under 17 is stored as 0, which turns off shrinking. For example, 17 buckets
        // with a low threshold of 0.25 give 4, which is stored as 0.
        uint lowThreshold = (uint)((double)(*(float*)((byte*)self + 16)) * (double)bins);
        *(int*)((byte*)self + 28) = (int)lowThreshold;
        *(int*)((byte*)self + 28) = ((lowThreshold >= 17) ? (*(int*)((byte*)self + 28)) : 0);
    }
}
