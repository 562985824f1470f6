/*
 * Copies arrays of fixed-size domain resource records between unmanaged buffers, with one method
 * per record type. Each method multiplies the element count by a per-type size and passes that
 * total to SafeMemoryCopy4 as both the destination capacity and the source length. It then turns
 * the integer status from SafeMemoryCopy4 into an HRESULT passed to ThrowHResult. Callers must
 * supply a destination at least as large as the source. The methods share no state and need no
 * particular call order.
 */
using System.Runtime.CompilerServices;
using ClientSessions;

#nullable enable

internal partial class Module1
{
    /// <summary>
    /// Copies nElements indicator records from pSrc to pDest; with nElements of 3, the requested
    /// size is 3 * 28 = 84.
    /// </summary>
    internal unsafe static void CopyIndicatorData(CIndicatorData* pDest, CIndicatorData* pSrc, uint nElements)
    {
        // This one total is also the destination capacity, so pDest must have room for as many
        // elements as are read from pSrc; a count of zero gives a size of zero.
        uint num = nElements * 28U;
        // The copy status selects the outcome: codes 0 and 80 return normally, and every other
        // code reaches at least one ThrowHResult call.
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            // Status 12 is reported as E_OUTOFMEMORY first; the E_INVALIDARG and E_FAIL calls
            // after it are reached only if ThrowHResult returns.
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            // Statuses 22 and 34 share the E_INVALIDARG mapping, followed by E_FAIL if
            // ThrowHResult returns.
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        // Any status not matched by a case falls through the switch to E_FAIL.
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Channel item records use the same status mapping as CopyIndicatorData, at 96 per element, so
    /// 2 elements request 192.
    /// </summary>
    internal unsafe static void CopyChannelItemData(CChannelItemData* pDest, CChannelItemData* pSrc, uint nElements)
    {
        uint num = nElements * 96U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Access control records use 40 per element, the same size as CopySecurityItem and
    /// CopyExternalServiceGroupData; 3 elements request 120.
    /// </summary>
    internal unsafe static void CopyAccessControlData(CAccessControlData* pDest, CAccessControlData* pSrc, uint nElements)
    {
        uint num = nElements * 40U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Security action records use 44 per element, the same size as CopyDoorData; 10 elements
    /// request 440.
    /// </summary>
    internal unsafe static void CopySecurityAction(CSecurityAction* pDest, CSecurityAction* pSrc, uint nElements)
    {
        uint num = nElements * 44U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Security item records are sized at 40 per element, like CopyAccessControlData, and their
    /// status handling matches every other copy method here.
    /// </summary>
    internal unsafe static void CopySecurityItem(CSecurityItem* pDest, CSecurityItem* pSrc, uint nElements)
    {
        uint num = nElements * 40U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Door records use 44 per element; 5 elements request 220, and that value is also the capacity
    /// assumed for pDest.
    /// </summary>
    internal unsafe static void CopyDoorData(CDoorData* pDest, CDoorData* pSrc, uint nElements)
    {
        uint num = nElements * 44U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// External service group records are copied at 40 per element; 6 elements request 240.
    /// </summary>
    internal unsafe static void CopyExternalServiceGroupData(CExternalServiceGroupData* pDest, CExternalServiceGroupData* pSrc, uint nElements)
    {
        uint num = nElements * 40U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// External service records use 72 per element, second only to channel items; 4 elements
    /// request 288.
    /// </summary>
    internal unsafe static void CopyExternalServiceData(CExternalServiceData* pDest, CExternalServiceData* pSrc, uint nElements)
    {
        uint num = nElements * 72U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Video wall records use 64 per element, so 2 elements request 128.
    /// </summary>
    internal unsafe static void CopyVideoWallData(CVideoWallData* pDest, CVideoWallData* pSrc, uint nElements)
    {
        uint num = nElements * 64U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        Module1.ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Layout records use 60 per element; as in the other methods, pDest must hold as many elements
    /// as pSrc supplies.
    /// </summary>
    internal unsafe static void CopyLayoutData(CLayoutData* pDest, CLayoutData* pSrc, uint nElements)
    {
        uint num = nElements * 60U;
        switch (Module1.SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
        {
            case 0:
            case 80:
                return;
            case 12:
                Module1.ThrowHResult(E_OUTOFMEMORY);
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
            case 22:
            case 34:
                Module1.ThrowHResult(E_INVALIDARG);
                Module1.ThrowHResult(E_FAIL);
                return;
        }
        // As in every other copy method here, a status outside the handled cases ends in E_FAIL.
        Module1.ThrowHResult(E_FAIL);
    }
}
