internal partial class Module1
{
    /// <summary>
    /// Copies nElements consecutive records from pSrc to pDest as one block of bytes. The same byte
    /// count is given as both the destination capacity and the source length, so pDest must have
    /// room for every record. The copy's result goes to CheckCopyResult.
    /// </summary>
    internal unsafe static void CopyUpdateResultData(CentralServer.CUpdateResultData* pDest, CentralServer.CUpdateResultData* pSrc, uint nElements)
    {
        // Size is nElements times 56 bytes, e.g. 3 records give 168 bytes, and 0 records give 0
        // bytes.
        uint nSize = nElements * 56u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyServerStatusData(Installation.CServerStatusData* pDest, Installation.CServerStatusData* pSrc, uint nElements)
    {
        // Same pattern with 60 bytes per record: 2 records give 120 bytes.
        uint nSize = nElements * 60u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyUserSessionStatusData(ClientSessions.CUserSessionStatusData* pDest, ClientSessions.CUserSessionStatusData* pSrc, uint nElements)
    {
        // 104 bytes per record, the largest size here: 5 records give 520 bytes.
        uint nSize = nElements * 104u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyDependencyItems(CentralServer.CObjectRequestResult.CDependencyItem* pDest, CentralServer.CObjectRequestResult.CDependencyItem* pSrc, uint nElements)
    {
        // 20 bytes per record.
        uint nSize = nElements * 20u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyServers(CentralServer.CArchiveStatisticData.CServer* pDest, CentralServer.CArchiveStatisticData.CServer* pSrc, uint nElements)
    {
        // 24 bytes per record, the same size CopyAccessControlStatusValues uses.
        uint nSize = nElements * 24u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyStorages(CentralServer.CArchiveStatisticData.CStorage* pDest, CentralServer.CArchiveStatisticData.CStorage* pSrc, uint nElements)
    {
        // 40 bytes per record.
        uint nSize = nElements * 40u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyChannels(CentralServer.CArchiveStatisticData.CChannel* pDest, CentralServer.CArchiveStatisticData.CChannel* pSrc, uint nElements)
    {
        // 28 bytes per record.
        uint nSize = nElements * 28u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyStreams(CentralServer.CArchiveStatisticData.CStream* pDest, CentralServer.CArchiveStatisticData.CStream* pSrc, uint nElements)
    {
        // 64 bytes per record: 4 records give 256 bytes.
        uint nSize = nElements * 64u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyDescriptions(CentralServer.AccessControls.CAccessControlStatusData.CDescription* pDest, CentralServer.AccessControls.CAccessControlStatusData.CDescription* pSrc, uint nElements)
    {
        // 16 bytes per record, the smallest size here.
        uint nSize = nElements * 16u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }

    internal unsafe static void CopyAccessControlStatusValues(CentralServer.AccessControls.CAccessControlStatusValue* pDest, CentralServer.AccessControls.CAccessControlStatusValue* pSrc, uint nElements)
    {
        // 24 bytes per record: 10 records give 240 bytes.
        uint nSize = nElements * 24u;
        CheckCopyResult(SafeMemoryCopy4(pDest, nSize, pSrc, nSize));
    }
}
