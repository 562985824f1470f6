using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

/// <summary>
/// The growable arrays (CAtlArray layout: data at +0, size at +4, capacity at +8, grow step at
/// +12): buffer growth, element construction for the slots a resize exposes, removal of a range,
/// and the Add/SetCount calls that the element-specific code reaches under other names.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Makes room for nNewSize elements. An empty array allocates the larger of the grow step and
    /// the request; a full one grows by the step (half the capacity, or the shortfall, when the step
    /// is 0). Elements move to the new block bitwise, as the array relocates them. On failure the
    /// old block, size and capacity stay and false is returned.
    /// </summary>
    private static unsafe bool GrowArrayBuffer(void* b, uint nNewSize, uint elementSize)
    {
        uint capacity = *(uint*)((byte*)b + 8);
        if (nNewSize <= capacity)
        {
            return true;
        }
        uint growBy = *(uint*)((byte*)b + 12);
        if (*(void**)b == null)
        {
            uint allocationSize = growBy <= nNewSize ? nNewSize : growBy;
            void* buffer = calloc(allocationSize, elementSize);
            *(void**)b = buffer;
            if (buffer == null)
            {
                return false;
            }
            *(uint*)((byte*)b + 8) = allocationSize;
            return true;
        }
        if (growBy == 0u)
        {
            growBy = capacity >> 1;
            uint shortfall = nNewSize - capacity;
            if (shortfall > growBy)
            {
                growBy = shortfall;
            }
        }
        uint grown = growBy + capacity;
        uint newCapacity = nNewSize >= grown ? nNewSize : grown;
        void* data = calloc(newCapacity, elementSize);
        if (data == null)
        {
            return false;
        }
        uint size = *(uint*)((byte*)b + 4);
        if (size != 0u)
        {
            memmove(data, *(void**)b, size * elementSize);
        }
        free(*(void**)b);
        *(void**)b = data;
        *(uint*)((byte*)b + 8) = newCapacity;
        return true;
    }

    /// <summary>
    /// Checks a removal range against the size (a sum that wraps is rejected too) and raises
    /// E_INVALIDARG when it does not fit. Returns the first element of the range.
    /// </summary>
    private static unsafe byte* CheckArrayRange(void* b, uint iElement, uint nCount, uint elementSize)
    {
        uint end = iElement + nCount;
        if (end < iElement || end < nCount || end > *(uint*)((byte*)b + 4))
        {
            ThrowHResult(E_INVALIDARG);
        }
        return *(byte**)b + iElement * elementSize;
    }

    /// <summary>Moves the tail over a removed (already destructed) range and lowers the size.</summary>
    private static unsafe void CloseArrayGap(void* b, uint iElement, uint nCount, uint elementSize)
    {
        uint size = *(uint*)((byte*)b + 4);
        uint end = iElement + nCount;
        uint moveCount = size - end;
        if (moveCount > 0u)
        {
            byte* data = *(byte**)b;
            memmove(data + iElement * elementSize, data + end * elementSize, moveCount * elementSize);
        }
        *(uint*)((byte*)b + 4) = size - nCount;
    }

    private static unsafe void ZeroElements(void* pElements, uint nElements, uint elementSize)
    {
        ZeroBytes((byte*)pElements, nElements * elementSize);
    }

    /// <summary>
    /// Constructs elements whose only owned member is one string at stringOffset: the other fields
    /// start at zero and the string is the manager's empty text.
    /// </summary>
    private static unsafe void ConstructWithString(void* pElements, uint nElements, uint elementSize, int stringOffset)
    {
        ConstructRecordRange(pElements, nElements, elementSize, stringOffset);
    }

    // Buffer growth of the arrays in Module1.RequestAndStatusArrays.

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowRelationArray(RelationArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 16u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowStreamArray(StreamArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 16u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowReferenceArray(ReferenceArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 8u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowUpdateRequestArray(UpdateRequestArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 16u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowStatusProblemArray(StatusProblemArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 12u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowChannelArray(ChannelArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 8u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowDetectedModelArray(DetectedModelArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 72u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GrowTwelveByteArray(TwelveByteArrayBuffer* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 12u);
    }

    // Construction of the slots a resize exposes. The layouts follow the destructors beside them:
    // only what a destructor releases is owned, everything else starts at zero.

    /// <summary>16-byte relations; the string at +4 is the only owned member.</summary>
    internal static unsafe void InitArchiveRelations(ClientSessions.CArchiveRelationData* pElements, uint nElements)
    {
        ConstructWithString(pElements, nElements, 16u, 4);
    }

    /// <summary>8-byte discovered channels; the string at +4 is the only owned member.</summary>
    internal static unsafe void InitChannels(AutoDiscovery.CChannel* pElements, uint nElements)
    {
        ConstructWithString(pElements, nElements, 8u, 4);
    }

    /// <summary>12-byte status problems; the string at +8 is the only owned member.</summary>
    internal static unsafe void InitStatusProblems(CentralServer.CStatusProblem* pElements, uint nElements)
    {
        ConstructWithString(pElements, nElements, 12u, 8);
    }

    /// <summary>8-byte IP ranges: plain values.</summary>
    internal static unsafe void InitIpRanges(AutoDiscovery.CIpRangeArray.CIPRange* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 8u);
    }

    /// <summary>8-byte references: plain values, freed with the block.</summary>
    internal static unsafe void InitReferenceElements(void* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 8u);
    }

    /// <summary>12-byte plain elements, freed with the block.</summary>
    internal static unsafe void InitTwelveByteElements(void* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 12u);
    }

    /// <summary>
    /// 32-byte request operations: the VARIANT at +8 (cleared by the destructor) starts as
    /// VT_EMPTY, the rest at zero.
    /// </summary>
    internal static unsafe void InitRequestOperations(CentralServer.CRequestOperationData* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 32u);
    }

    /// <summary>16-byte update requests: each is an empty operation array (data, size, capacity, step all 0).</summary>
    internal static unsafe void InitUpdateRequests(CentralServer.CUpdateRequestData* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 16u);
    }

    // Buffer growth of the arrays in Module1.ElementCopiesAndHashMaps and Module1.ArrayCountsAndIntMaps.

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveElements52(DigitalOutputItems* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, DigitalOutputSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveElements8(ElementBuffer8* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, PairElementSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveElements280(ElementBuffer280* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, ChannelHealthStatusSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveElements16(DigitalInputItems* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, 16u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveTourRoutePoints(TourRoutePointArray* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, TourRoutePointSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveVideoWallScreens(VideoWallItems* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, VideoWallScreenSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveBackupFiles(ArrayHeader* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, BackupFileSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveIdentifierTitlePairs(IdentifierTitlePairArray* b, uint nNewSize)
    {
        return GrowArrayBuffer(b, nNewSize, IdentifierTitlePairSize);
    }

    /// <summary>
    /// SetCount of the float array: new slots start at zero, dropped ones need no teardown, and
    /// size zero frees the block.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveInts(FloatArray* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
            return true;
        }
        if (nNewSize > header->capacity && !EnsureIntCapacity(b, nNewSize))
        {
            return false;
        }
        if (nNewSize > header->size)
        {
            ZeroElements(ElementAt(header->data, header->size, FloatElementSize), nNewSize - header->size, FloatElementSize);
        }
        header->size = nNewSize;
        return true;
    }

    /// <summary>
    /// SetCount of the sequence-layout array (28 bytes: two ints, a view-port array at +8 and an
    /// int at +24). New layouts start empty (all zero is an empty array); dropped ones free their
    /// view ports.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveElements28(LayoutList* b, uint nNewSize, int nGrowBy)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)b;
        if (nGrowBy != -1)
        {
            header->growBy = nGrowBy;
        }
        if (nNewSize == 0u)
        {
            if (header->data != null)
            {
                DestructSequenceLayouts((CSequenceLayoutData*)header->data, header->size);
                free(header->data);
                header->data = null;
            }
            header->size = 0u;
            header->capacity = 0u;
            return true;
        }
        if (nNewSize > header->capacity)
        {
            if (!GrowArrayBuffer(b, nNewSize, SequenceLayoutSize))
            {
                return false;
            }
        }
        uint size = header->size;
        if (nNewSize > size)
        {
            ZeroElements(ElementAt(header->data, size, SequenceLayoutSize), nNewSize - size, SequenceLayoutSize);
        }
        else if (size > nNewSize)
        {
            DestructSequenceLayouts((CSequenceLayoutData*)ElementAt(header->data, nNewSize, SequenceLayoutSize), size - nNewSize);
        }
        header->size = nNewSize;
        return true;
    }

    // SetCount under the names the clear helpers of Module1.ResourceHandlesAndRecordCopies and Module1.ReportAndSearchRequestArrays use.

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeDigitalInputItems(DigitalInputItems* b, uint nNewSize, int nGrowBy)
    {
        return SetDigitalInputCount(b, nNewSize, nGrowBy);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeDigitalOutputItems(DigitalOutputItems* b, uint nNewSize, int nGrowBy)
    {
        return SetDigitalOutputCount(b, nNewSize, nGrowBy);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeVideoWallItems(VideoWallItems* b, uint nNewSize, int nGrowBy)
    {
        return SetVideoWallScreenCount(b, nNewSize, nGrowBy);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResizeViewPortArray(LayoutViewPortArray* b, uint nNewSize, int nGrowBy)
    {
        return SetLayoutViewPortCount(b, nNewSize, nGrowBy);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetArrayCount(ObjectArrayHolder* b, uint nNewSize, int nGrowBy)
    {
        return ResizeStringArray(b, nNewSize, nGrowBy);
    }

    // Add: one default element at the end; the old size is its index.

    internal static unsafe uint GetPresetIndex(PresetList* b)
    {
        uint index = *(uint*)((byte*)b + 4);
        if (!ResizePresetList(b, CheckedAdd(index, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return index;
    }

    internal static unsafe uint GetDigitalOutputIndex(DigitalOutputItems* b)
    {
        uint index = *(uint*)((byte*)b + 4);
        if (!SetDigitalOutputCount(b, CheckedAdd(index, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return index;
    }

    internal static unsafe uint GetDigitalInputIndex(DigitalInputItems* b)
    {
        uint index = *(uint*)((byte*)b + 4);
        if (!SetDigitalInputCount(b, CheckedAdd(index, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        return index;
    }

    // RemoveAt: the range is destructed as the element's SetCount destructs it, then the tail
    // moves down over it.

    internal static unsafe void RemovePointsAt(ItemBuffer* b, uint iElement, uint nCount)
    {
        CheckArrayRange(b, iElement, nCount, 16u);
        CloseArrayGap(b, iElement, nCount, 16u);
    }

    internal static unsafe void RemovePairRange(PairList* b, uint iElement, uint nCount)
    {
        CheckArrayRange(b, iElement, nCount, 8u);
        CloseArrayGap(b, iElement, nCount, 8u);
    }

    internal static unsafe void RemoveIndicatorStatesAt(ChannelBuffer* b, uint iElement, uint nCount)
    {
        byte* first = CheckArrayRange(b, iElement, nCount, 8u);
        DestroyIndicatorStates((CentralServer.CIndicatorStateData*)first, nCount);
        CloseArrayGap(b, iElement, nCount, 8u);
    }

    internal static unsafe void RemoveDigitalOutputsAt(DigitalOutputItems* b, uint iElement, uint nCount)
    {
        byte* first = CheckArrayRange(b, iElement, nCount, DigitalOutputSize);
        DestructDigitalOutputs((CDeviceDigitalOutputData*)first, nCount);
        CloseArrayGap(b, iElement, nCount, DigitalOutputSize);
    }

    internal static unsafe void RemoveDigitalInputsAt(DigitalInputItems* b, uint iElement, uint nCount)
    {
        byte* element = CheckArrayRange(b, iElement, nCount, 16u);
        for (uint remaining = nCount; remaining > 0u; remaining--)
        {
            DestructChannelInput((CentralServer.CChannelDigitalInputData*)element, 0u);
            element += 16;
        }
        CloseArrayGap(b, iElement, nCount, 16u);
    }

    internal static unsafe void RemoveViewPortsAt(LayoutViewPortArray* b, uint iElement, uint nCount)
    {
        byte* element = CheckArrayRange(b, iElement, nCount, LayoutViewPortSize);
        for (uint remaining = nCount; remaining > 0u; remaining--)
        {
            DeleteLayoutViewPort((CLayoutViewPortData*)element, 0u);
            element += LayoutViewPortSize;
        }
        CloseArrayGap(b, iElement, nCount, LayoutViewPortSize);
    }

    internal static unsafe void RemoveVideoWallItemsAt(VideoWallItems* b, uint iElement, uint nCount)
    {
        byte* first = CheckArrayRange(b, iElement, nCount, VideoWallScreenSize);
        DestructVideoWallScreens((CVideoWallScreenData*)first, nCount);
        CloseArrayGap(b, iElement, nCount, VideoWallScreenSize);
    }

    internal static unsafe void RemoveElementsAt(ObjectArrayHolder* b, uint iElement, uint nCount)
    {
        RemoveObjectsAt(b, iElement, nCount);
    }

    /// <summary>Moves count 4-byte object slots from source to destination (the ranges may overlap).</summary>
    internal static unsafe void MoveObjects(int destination, int source, uint count)
    {
        memmove((void*)destination, (void*)source, count * 4u);
    }
}
