using NativeLists;

/// <summary>
/// Constructors and destructors of array elements and records, reached through short names. Text
/// members are ATL strings (wide or 8-bit, both over the same 16-byte header); a constructed
/// record starts with its plain members at zero and each text empty. Nested arrays are (data,
/// count, capacity, grow-by) and start empty. The deleting forms free the record when bit 0 of
/// flags is set.
/// </summary>
internal partial class Module1
{
    private static unsafe void ReleaseStringsAt(void* record, params int[] offsets)
    {
        foreach (int offset in offsets)
        {
            ReleaseStringAt(record, offset);
        }
    }

    /// <summary>Releases the texts at the given offsets of each element of an array and frees its buffer.</summary>
    private static unsafe void FreeRecordArray(void* array, uint elementSize, params int[] stringOffsets)
    {
        byte* data = *(byte**)array;
        if (data == null)
        {
            return;
        }
        uint count = *(uint*)((byte*)array + 4);
        for (uint i = 0u; i < count; i++)
        {
            ReleaseStringsAt(data + i * elementSize, stringOffsets);
        }
        free(data);
        *(int*)array = 0;
        *(int*)((byte*)array + 4) = 0;
        *(int*)((byte*)array + 8) = 0;
    }

    /// <summary>
    /// External service report item (24 bytes): service id, name text at 4, and at 8 the array of
    /// its targets (8-byte identifier and title pairs, title text at 4).
    /// </summary>
    internal static unsafe void lgq(CentralServer.CExternalServiceReportConfigData.CItem* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 24u, 4);
    }

    internal static unsafe void lak(CentralServer.CExternalServiceReportConfigData.CItem* item)
    {
        FreeRecordArray((byte*)item + 8, 8u, 4);
        ReleaseStringAt(item, 4);
    }

    /// <summary>Indicator state (8 bytes): state text at 0, then a value.</summary>
    internal static unsafe void lgs(CentralServer.CIndicatorStateData* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 8u, 0);
    }

    /// <summary>Bookmark comment (32 bytes): description at 0, creation time, user id, user name at 20, type.</summary>
    internal static unsafe void lgy(ClientSessions.CBookmarkCommentData* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 32u, 0, 20);
    }

    internal static unsafe void* kzx(ClientSessions.CBookmarkCommentData* comment, uint flags)
    {
        ReleaseStringsAt(comment, 20, 0);
        if ((flags & 1u) != 0)
        {
            delete(comment, 32u);
        }
        return comment;
    }

    /// <summary>Digital PTZ preset (40 bytes): the position, then id and title texts at 32 and 36.</summary>
    internal static unsafe void lha(ViewPortParameters.CDigitalPtzPreset* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 40u, 32, 36);
    }

    internal static unsafe void lal(ViewPortParameters.CDigitalPtzPreset* preset)
    {
        ReleaseStringsAt(preset, 36, 32);
    }

    /// <summary>
    /// Camera of the cloud analytics service (28 bytes): name, box identifier, channel id at 8,
    /// box name, user name, and the password (text at 20, its state word at 24).
    /// </summary>
    internal static unsafe void lhm(CentralServer.CCamioCamera* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 28u, 0, 4, 12, 16, 20);
    }

    internal static unsafe void lam(CentralServer.CCamioCamera* camera)
    {
        ReleaseStringsAt(camera, 20, 16, 12, 4, 0);
    }

    /// <summary>Event of the cloud analytics service (8 bytes): identifier and query texts.</summary>
    internal static unsafe void lho(CentralServer.CCamioEvent* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 8u, 0, 4);
    }

    internal static unsafe void* laa(CentralServer.CCamioEvent* cameraEvent, uint flags)
    {
        ReleaseStringsAt(cameraEvent, 4, 0);
        if ((flags & 1u) != 0)
        {
            delete(cameraEvent, 8u);
        }
        return cameraEvent;
    }

    /// <summary>Box of the cloud analytics service (12 bytes): identifier, name and MAC address texts.</summary>
    internal static unsafe void qdw(CentralServer.CCamioBox* box)
    {
        ReleaseStringsAt(box, 8, 4, 0);
    }

    /// <summary>
    /// POS parsing rule (20 bytes), in the order of the managed rule: text at 0, flags at 4,
    /// variable name at 8, and the database field as an identifier and title pair at 12 and 16.
    /// </summary>
    internal static unsafe void lhq(CentralServer.CDataSourceProfilePosConfigData.CRule* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 20u, 0, 8, 12, 16);
    }

    internal static unsafe void lan(CentralServer.CDataSourceProfilePosConfigData.CRule* rule)
    {
        ReleaseStringsAt(rule, 16, 12, 8, 0);
    }

    /// <summary>GSM modem custom command (16 bytes): its text at 0, the rest plain values.</summary>
    internal static unsafe void lhs(CentralServer.CGsmModemData.CCustomCommand* pElements, uint nElements)
    {
        ConstructRecords(pElements, nElements, 16u, 0);
    }

    /// <summary>Name and identifier pairs are built by isy.</summary>
    internal static unsafe void lhu(CentralServer.CNameIdentifierPairData* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            isy((CentralServer.CNameIdentifierPairData*)((byte*)pElements + i * 8u));
        }
    }

    /// <summary>
    /// Device digital output (52 bytes): texts at 0, 4 and 8, plain values, and the array of float
    /// values at 32, whose buffer is freed.
    /// </summary>
    internal static unsafe void lae(CentralServer.CDeviceDigitalOutputData* output)
    {
        void* values = *(void**)((byte*)output + 32);
        if (values != null)
        {
            free(values);
        }
        ReleaseStringsAt(output, 8, 4, 0);
    }

    /// <summary>
    /// Access control item status (36 bytes): token, title and internal id texts at 12, 16 and 24;
    /// the other members are values.
    /// </summary>
    internal static unsafe void qds(ClientSessions.CSecurityStatus* status)
    {
        ReleaseStringsAt(status, 24, 16, 12);
    }

    /// <summary>
    /// Access control item action (44 bytes): token, title and internal id texts at 12, 16 and 20,
    /// then at 24 the array of its parameters (20 bytes each: token, title and description texts
    /// at 8, 12 and 16), and the flags at 40.
    /// </summary>
    internal static unsafe void qjr(int pElements, uint nElements)
    {
        ConstructRecords((void*)pElements, nElements, 44u, 12, 16, 20);
    }

    internal static unsafe void qdr(ClientSessions.CSecurityAction* action)
    {
        FreeRecordArray((byte*)action + 24, 20u, 16, 12, 8);
        ReleaseStringsAt(action, 20, 16, 12);
    }

    /// <summary>Quick access item (16 bytes): its text at 12.</summary>
    internal static unsafe void qkf(int pElements, uint nElements)
    {
        ConstructRecords((void*)pElements, nElements, 16u, 12);
    }

    /// <summary>OSD watermark (12 bytes): its text at 8.</summary>
    internal static unsafe void qkh(int pElements, uint nElements)
    {
        ConstructRecords((void*)pElements, nElements, 12u, 8);
    }

    /// <summary>
    /// Data provider (32 bytes): the 8-bit item id text at 4, resource id, provider type GUID at 12
    /// and the configuration text at 28.
    /// </summary>
    internal static unsafe void qkb(int pElements, uint nElements)
    {
        ConstructRecords((void*)pElements, nElements, 32u, 4, 28);
    }

    internal static unsafe void qdu(ClientSessions.CDataProviderData* provider)
    {
        ReleaseStringsAt(provider, 28, 4);
    }

    /// <summary>Data provider resource (20 bytes): 8-bit item and provider id texts at 4 and 12, resource id at 8.</summary>
    internal static unsafe void qkd(int pElements, uint nElements)
    {
        ConstructRecords((void*)pElements, nElements, 20u, 4, 12);
    }

    internal static unsafe void qec(ClientSessions.CDataProviderResourceData* resource)
    {
        ReleaseStringsAt(resource, 12, 4);
    }

    /// <summary>Input device buttons (28 bytes each) are destroyed by rul.</summary>
    internal static unsafe void rvr(QuanelinInput.CInputDeviceButton* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            rul((QuanelinInput.CInputDeviceButton*)((byte*)pElements + i * 28u));
        }
    }

    /// <summary>Sets the count of a backup result's file list.</summary>
    internal static unsafe bool kxg(ArrayHeader* header, uint nNewSize, int nGrowBy)
    {
        return SetBackupFileCount(header, nNewSize, nGrowBy);
    }

    /// <summary>
    /// Backup result (64 bytes): error, path texts at 4 and 8, time, the file list at 24, and texts
    /// at 40, 44 and 56.
    /// </summary>
    internal static unsafe void pal(CentralServer.CBackupResultData* result)
    {
        ReleaseStringsAt(result, 56, 44, 40);
        SetBackupFileCount((ArrayHeader*)((byte*)result + 24), 0u, -1);
        ReleaseStringsAt(result, 8, 4);
    }
}
