internal partial class Module1
{
    /// <summary>
    /// Status codes a copy routine can return; CheckCopyResult compares against these to choose the
    /// HRESULT.
    /// </summary>
    private const int ErrNoMemory = 12;
    private const int ErrInvalidArgument = 22;
    private const int ErrRange = 34;
    private const int ErrTruncated = 80;

    /// <summary>
    /// HRESULT values handed to ThrowHResult for out of memory, invalid argument and generic
    /// failure.
    /// </summary>
    private const int HResultOutOfMemory = -2147024882;
    private const int HResultInvalidArgument = -2147024809;
    private const int HResultFail = -2147467259;

    /// <summary>
    /// Maps a copy status to an HRESULT passed to ThrowHResult. A zero status and ErrTruncated both return
    /// without calling ThrowHResult.
    /// </summary>
    private static void CheckCopyResult(int result)
    {
        // ErrTruncated is treated the same as success, so a copy that reports truncation produces
        // no HRESULT here.
        if (result == 0 || result == ErrTruncated)
        {
            return;
        }

        if (result == ErrNoMemory)
        {
            // An out-of-memory status goes to ThrowHResult as E_OUTOFMEMORY before the invalid-argument
            // check below.
            ThrowHResult(HResultOutOfMemory);
        }

        // ErrRange and ErrInvalidArgument both map to the invalid-argument HRESULT; for example, a
        // status of ErrRange reaches ThrowHResult as HResultInvalidArgument.
        if (result == ErrNoMemory || result == ErrInvalidArgument || result == ErrRange)
        {
            ThrowHResult(HResultInvalidArgument);
        }

        // Any other nonzero status that none of the checks above matched falls through to the
        // generic failure HRESULT.
        ThrowHResult(HResultFail);
    }

    internal static unsafe void CopyLayoutTemplates(ClientSessions.CLayoutTemplateData* pDest, ClientSessions.CLayoutTemplateData* pSrc, uint nElements)
    {
        // The byte count is the element count times 60 bytes per template, so 3 templates copy 180
        // bytes; the same count goes in as both the destination size and the source length, so
        // exactly nElements elements are copied.
        uint size = nElements * 60u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyRelations(ClientSessions.CRelationData* pDest, ClientSessions.CRelationData* pSrc, uint nElements)
    {
        // Relations take 12 bytes each, so 5 relations copy 60 bytes.
        uint size = nElements * 12u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyServers(ClientSessions.CServerData* pDest, ClientSessions.CServerData* pSrc, uint nElements)
    {
        // Servers and channels both use 52 bytes per element.
        uint size = nElements * 52u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyChannels(ClientSessions.CChannelData* pDest, ClientSessions.CChannelData* pSrc, uint nElements)
    {
        uint size = nElements * 52u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyResources(ClientSessions.CResourceData* pDest, ClientSessions.CResourceData* pSrc, uint nElements)
    {
        // Resources take 28 bytes each, so 4 resources copy 112 bytes.
        uint size = nElements * 28u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyDetectedModels(AutoDiscovery.CDetectedModel* pDest, AutoDiscovery.CDetectedModel* pSrc, uint nElements)
    {
        // Detected models take 72 bytes each; zero elements give a zero-byte copy.
        uint size = nElements * 72u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyCredentials(AutoDiscovery.CCredentials* pDest, AutoDiscovery.CCredentials* pSrc, uint nElements)
    {
        // Credentials, discovered channels and license groups each copy 8 bytes per element.
        uint size = nElements * 8u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyDiscoveredChannels(AutoDiscovery.CChannel* pDest, AutoDiscovery.CChannel* pSrc, uint nElements)
    {
        uint size = nElements * 8u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyLicenseGroups(LicenseHelpers.CSimpleLicenseData.LicenseGroup* pDest, LicenseHelpers.CSimpleLicenseData.LicenseGroup* pSrc, uint nElements)
    {
        uint size = nElements * 8u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }

    internal static unsafe void CopyArchiveStreams(ClientSessions.CArchiveStreamData* pDest, ClientSessions.CArchiveStreamData* pSrc, uint nElements)
    {
        // Archive streams take 16 bytes each, so 10 streams copy 160 bytes, and the status goes
        // through CheckCopyResult like every other copy here.
        uint size = nElements * 16u;
        CheckCopyResult(SafeMemoryCopy4((void*)pDest, size, (void*)pSrc, size));
    }
}
