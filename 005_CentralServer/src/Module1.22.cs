internal partial class Module1
{
    private const int ErrorNoMemory = 12;
    private const int ErrorInvalidArgument = 22;
    private const int ErrorOutOfRange = 34;
    private const int ErrorTruncated = 80;

    private const int HResultOutOfMemory = -2147024882;
    private const int HResultInvalidArgument = -2147024809;
    private const int HResultFail = -2147467259;

    /// <summary>
    /// Maps the status code from SafeMemoryCopy4 to an HRESULT: 12 gives out-of-memory, 22 and 34
    /// give invalid-argument, and any other nonzero code except 80 gives general failure.
    /// </summary>
    private static void CheckCopyResult(int error)
    {
        // Code 80 (truncated) counts as success along with 0, so a truncated copy raises nothing.
        if (error == 0 || error == ErrorTruncated)
        {
            return;
        }
        if (error == ErrorNoMemory)
        {
            ThrowHResult(HResultOutOfMemory);
        }
        if (error == ErrorNoMemory || error == ErrorInvalidArgument || error == ErrorOutOfRange)
        {
            ThrowHResult(HResultInvalidArgument);
        }
        ThrowHResult(HResultFail);
    }

    /// <summary>
    /// Every Copy* helper passes one byte count as both the destination and the source size, so the
    /// destination must hold at least nElements records.
    /// </summary>
    internal unsafe static void CopyUpdateResultData(CentralServer.CUpdateResultData* pDest, CentralServer.CUpdateResultData* pSrc, uint nElements)
    {
        // The factor is the record size in bytes; for example, 3 records give 3 * 56 = 168 bytes.
        // Zero elements give a size of 0.
        uint nSize = nElements * 56u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyServerStatusData(Installation.CServerStatusData* pDest, Installation.CServerStatusData* pSrc, uint nElements)
    {
        uint nSize = nElements * 60u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyUserSessionStatusData(ClientSessions.CUserSessionStatusData* pDest, ClientSessions.CUserSessionStatusData* pSrc, uint nElements)
    {
        uint nSize = nElements * 104u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyDependencyItems(CentralServer.CObjectRequestResult.CDependencyItem* pDest, CentralServer.CObjectRequestResult.CDependencyItem* pSrc, uint nElements)
    {
        uint nSize = nElements * 20u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyServers(CentralServer.CArchiveStatisticData.CServer* pDest, CentralServer.CArchiveStatisticData.CServer* pSrc, uint nElements)
    {
        uint nSize = nElements * 24u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyStorages(CentralServer.CArchiveStatisticData.CStorage* pDest, CentralServer.CArchiveStatisticData.CStorage* pSrc, uint nElements)
    {
        uint nSize = nElements * 40u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyChannels(CentralServer.CArchiveStatisticData.CChannel* pDest, CentralServer.CArchiveStatisticData.CChannel* pSrc, uint nElements)
    {
        uint nSize = nElements * 28u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyStreams(CentralServer.CArchiveStatisticData.CStream* pDest, CentralServer.CArchiveStatisticData.CStream* pSrc, uint nElements)
    {
        uint nSize = nElements * 64u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyDescriptions(CentralServer.AccessControls.CAccessControlStatusData.CDescription* pDest, CentralServer.AccessControls.CAccessControlStatusData.CDescription* pSrc, uint nElements)
    {
        uint nSize = nElements * 16u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyAccessControlStatusValues(CentralServer.AccessControls.CAccessControlStatusValue* pDest, CentralServer.AccessControls.CAccessControlStatusValue* pSrc, uint nElements)
    {
        uint nSize = nElements * 24u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }
}
