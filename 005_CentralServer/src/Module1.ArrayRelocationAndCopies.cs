using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

internal partial class Module1
{
    /// <summary>
    /// Moves nElements elements of elementSize bytes from pSrc to pDest, as the array classes do when
    /// they grow into a new buffer or close a gap after RemoveAt: the elements are relocated byte for
    /// byte and the old slots are not destructed. Overlapping ranges are allowed. The copy result maps
    /// to an HRESULT the same way as in CopyExternalServiceEvents: 0 and 80 return, 12 is
    /// E_OUTOFMEMORY, 22 and 34 are E_INVALIDARG, anything else is E_FAIL.
    /// </summary>
    private static unsafe void RelocateElements(void* pDest, void* pSrc, uint nElements, uint elementSize)
    {
        uint size = nElements * elementSize;
        int result = CopyMemorySafe(pDest, size, pSrc, size);
        if (result == 0 || result == 80)
        {
            return;
        }
        if (result == 12)
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        if (result == 12 || result == 22 || result == 34)
        {
            ThrowHResult(E_INVALIDARG);
        }
        ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Bounded memory copy returning an errno-style code; the same checks as SafeMemoryCopy3.
    /// </summary>
    internal static unsafe int CopyMemorySafe(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        return SafeMemoryCopy3(_Destination, _DestinationSize, _Source, _SourceSize);
    }

    internal static unsafe void CopyFloatArray(float* pDest, float* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, FloatElementSize);
    }

    internal static unsafe void CopyIntPointerArray(int** pDest, int** pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, 4u);
    }

    internal static unsafe void CopyIpRanges(AutoDiscovery.CIpRangeArray.CIPRange* pDest, AutoDiscovery.CIpRangeArray.CIPRange* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, 8u);
    }

    internal static unsafe void CopyLayoutViewPortArray(CLayoutViewPortData* pDest, CLayoutViewPortData* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, LayoutViewPortSize);
    }

    internal static unsafe void CopyMonitorItems(CDisplayMonitorInfo.CItem* pDest, CDisplayMonitorInfo.CItem* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, 72u);
    }

    internal static unsafe void CopyObjectTypes(CentralServer.OBJECT_TYPE* pDest, CentralServer.OBJECT_TYPE* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, 4u);
    }

    internal static unsafe void CopyObjectVersionData(CentralServer.CObjectVersionData* pDest, CentralServer.CObjectVersionData* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, 12u);
    }

    internal static unsafe void CopyRequestOperationData(CentralServer.CRequestOperationData* pDest, CentralServer.CRequestOperationData* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, 32u);
    }

    internal static unsafe void CopySequenceLayoutArray(CSequenceLayoutData* pDest, CSequenceLayoutData* pSrc, uint nElements)
    {
        RelocateElements(pDest, pSrc, nElements, SequenceLayoutSize);
    }

    /// <summary>
    /// New bool slots of a byte array start false; the slots past the old count may hold values
    /// from before a shrink.
    /// </summary>
    internal static unsafe void ConstructBytes(bool* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            pElements[i] = false;
        }
    }

    internal static unsafe void ConstructIntElements(int* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            pElements[i] = 0;
        }
    }

    /// <summary>
    /// A pair is two plain 4-byte values; a new one starts zeroed.
    /// </summary>
    internal static unsafe void ConstructPairs(byte* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements * PairElementSize; i++)
        {
            pElements[i] = 0;
        }
    }

    /// <summary>
    /// Each 8-byte pair is an identifier and, at offset 4, the title string that
    /// DestructIdentifierTitlePairs releases; a new pair gets identifier 0 and an empty title.
    /// </summary>
    internal static unsafe void ConstructIdentifierTitlePairs(CIdentifierTitlePairData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            *(int*)element = 0;
            InitEmptyString((StringRef*)(element + 4), GetDefaultStringManager());
            element += IdentifierTitlePairSize;
        }
    }

    /// <summary>
    /// A route point starts with the VARIANT that ClearTourRoutePoints clears; zeroed, it is
    /// VT_EMPTY, and the values after it start at 0.
    /// </summary>
    internal static unsafe void ConstructTourRoutePoints(CTourRoutePoint* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint i = 0u; i < nElements * TourRoutePointSize; i++)
        {
            element[i] = 0;
        }
    }

    /// <summary>
    /// Adds one identifier at the end of the int array and returns its index. A failed growth
    /// throws E_OUTOFMEMORY and leaves the array as it was.
    /// </summary>
    internal static unsafe uint AddIdentifier(IdentifierCollector* Identifiers, int nId)
    {
        uint index = (uint)*(int*)((byte*)Identifiers + 4);
        if (index >= (uint)*(int*)((byte*)Identifiers + 8) && !EnsureIntCapacity(Identifiers, index + 1u))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        *(int*)(*(int*)Identifiers + (int)(index * 4u)) = nId;
        *(int*)((byte*)Identifiers + 4) = (int)(index + 1u);
        return index;
    }
}
