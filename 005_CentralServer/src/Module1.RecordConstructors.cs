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
    internal static unsafe void ConstructExternalServiceReportItems(CentralServer.CExternalServiceReportConfigData.CItem* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 24u, 4);
    }

    internal static unsafe void DestroyExternalServiceReportItem(CentralServer.CExternalServiceReportConfigData.CItem* item)
    {
        FreeRecordArray((byte*)item + 8, 8u, 4);
        ReleaseStringAt(item, 4);
    }

    /// <summary>Indicator state (8 bytes): state text at 0, then a value.</summary>
    internal static unsafe void ConstructIndicatorStates(CentralServer.CIndicatorStateData* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 8u, 0);
    }

    /// <summary>Bookmark comment (32 bytes): description at 0, creation time, user id, user name at 20, type.</summary>
    internal static unsafe void ConstructBookmarkComments(ClientSessions.CBookmarkCommentData* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 32u, 0, 20);
    }

    internal static unsafe void* DeleteBookmarkComment(ClientSessions.CBookmarkCommentData* comment, uint flags)
    {
        ReleaseStringsAt(comment, 20, 0);
        if ((flags & 1u) != 0)
        {
            delete(comment, 32u);
        }
        return comment;
    }

    /// <summary>Digital PTZ preset (40 bytes): the position, then id and title texts at 32 and 36.</summary>
    internal static unsafe void ConstructDigitalPtzPresets(ViewPortParameters.CDigitalPtzPreset* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 40u, 32, 36);
    }

    internal static unsafe void DestroyDigitalPtzPreset(ViewPortParameters.CDigitalPtzPreset* preset)
    {
        ReleaseStringsAt(preset, 36, 32);
    }

    /// <summary>
    /// Camera of the cloud analytics service (28 bytes): name, box identifier, channel id at 8,
    /// box name, user name, and the password (text at 20, its state word at 24).
    /// </summary>
    internal static unsafe void ConstructCloudCameras(CentralServer.CCamioCamera* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 28u, 0, 4, 12, 16, 20);
    }

    internal static unsafe void DestroyCloudCamera(CentralServer.CCamioCamera* camera)
    {
        ReleaseStringsAt(camera, 20, 16, 12, 4, 0);
    }

    /// <summary>Event of the cloud analytics service (8 bytes): identifier and query texts.</summary>
    internal static unsafe void ConstructCloudEvents(CentralServer.CCamioEvent* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 8u, 0, 4);
    }

    internal static unsafe void* DeleteCloudEvent(CentralServer.CCamioEvent* cameraEvent, uint flags)
    {
        ReleaseStringsAt(cameraEvent, 4, 0);
        if ((flags & 1u) != 0)
        {
            delete(cameraEvent, 8u);
        }
        return cameraEvent;
    }

    /// <summary>Box of the cloud analytics service (12 bytes): identifier, name and MAC address texts.</summary>
    internal static unsafe void DestructCloudAnalyticsBox(CentralServer.CCamioBox* box)
    {
        ReleaseStringsAt(box, 8, 4, 0);
    }

    /// <summary>
    /// POS parsing rule (20 bytes), in the order of the managed rule: text at 0, flags at 4,
    /// variable name at 8, and the database field as an identifier and title pair at 12 and 16.
    /// </summary>
    internal static unsafe void ConstructPosRules(CentralServer.CDataSourceProfilePosConfigData.CRule* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 20u, 0, 8, 12, 16);
    }

    internal static unsafe void DestroyPosRule(CentralServer.CDataSourceProfilePosConfigData.CRule* rule)
    {
        ReleaseStringsAt(rule, 16, 12, 8, 0);
    }

    /// <summary>GSM modem custom command (16 bytes): its text at 0, the rest plain values.</summary>
    internal static unsafe void ConstructModemCommands(CentralServer.CGsmModemData.CCustomCommand* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 16u, 0);
    }

    /// <summary>Name and identifier pairs are built by InitNameIdentifierPair.</summary>
    internal static unsafe void ConstructNameIdentifierPairs(CentralServer.CNameIdentifierPairData* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            InitNameIdentifierPair((CentralServer.CNameIdentifierPairData*)((byte*)pElements + i * 8u));
        }
    }

    /// <summary>
    /// Device digital output (52 bytes): texts at 0, 4 and 8, plain values, and the array of float
    /// values at 32, whose buffer is freed.
    /// </summary>
    internal static unsafe void ReleaseDeviceDigitalOutput(CentralServer.CDeviceDigitalOutputData* output)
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
    internal static unsafe void DestructSecurityStatus(ClientSessions.CSecurityStatus* status)
    {
        ReleaseStringsAt(status, 24, 16, 12);
    }

    /// <summary>
    /// Access control item action (44 bytes): token, title and internal id texts at 12, 16 and 20,
    /// then at 24 the array of its parameters (20 bytes each: token, title and description texts
    /// at 8, 12 and 16), and the flags at 40.
    /// </summary>
    internal static unsafe void ConstructSecurityActions(int pElements, uint nElements)
    {
        ConstructRecordRange((void*)pElements, nElements, 44u, 12, 16, 20);
    }

    internal static unsafe void DestructSecurityAction(ClientSessions.CSecurityAction* action)
    {
        FreeRecordArray((byte*)action + 24, 20u, 16, 12, 8);
        ReleaseStringsAt(action, 20, 16, 12);
    }

    /// <summary>Quick access item (16 bytes): its text at 12.</summary>
    internal static unsafe void ConstructQuickAccessItems(int pElements, uint nElements)
    {
        ConstructRecordRange((void*)pElements, nElements, 16u, 12);
    }

    /// <summary>OSD watermark (12 bytes): its text at 8.</summary>
    internal static unsafe void ConstructOsdWatermarks(int pElements, uint nElements)
    {
        ConstructRecordRange((void*)pElements, nElements, 12u, 8);
    }

    /// <summary>
    /// Data provider (32 bytes): the 8-bit item id text at 4, resource id, provider type GUID at 12
    /// and the configuration text at 28.
    /// </summary>
    internal static unsafe void ConstructDataProviders(int pElements, uint nElements)
    {
        ConstructRecordRange((void*)pElements, nElements, 32u, 4, 28);
    }

    internal static unsafe void DestructDataProvider(ClientSessions.CDataProviderData* provider)
    {
        ReleaseStringsAt(provider, 28, 4);
    }

    /// <summary>Data provider resource (20 bytes): 8-bit item and provider id texts at 4 and 12, resource id at 8.</summary>
    internal static unsafe void ConstructServerResourceData(int pElements, uint nElements)
    {
        ConstructRecordRange((void*)pElements, nElements, 20u, 4, 12);
    }

    internal static unsafe void DestructDataProviderResource(ClientSessions.CDataProviderResourceData* resource)
    {
        ReleaseStringsAt(resource, 12, 4);
    }

    /// <summary>Input device buttons (28 bytes each) are destroyed by DestructInputDeviceButton.</summary>
    internal static unsafe void DestructInputDeviceButtons(QuanelinInput.CInputDeviceButton* pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            DestructInputDeviceButton((QuanelinInput.CInputDeviceButton*)((byte*)pElements + i * 28u));
        }
    }

    /// <summary>
    /// Backup result (64 bytes): error, path texts at 4 and 8, time, the file list at 24, and texts
    /// at 40, 44 and 56.
    /// </summary>
    internal static unsafe void DestructBackupResult(CentralServer.CBackupResultData* result)
    {
        ReleaseStringsAt(result, 56, 44, 40);
        SetBackupFileCount((ArrayHeader*)((byte*)result + 24), 0u, -1);
        ReleaseStringsAt(result, 8, 4);
    }

    /// <summary>
    /// Recording storage directory (24 bytes): path text at 0, quota at 4, user name at 8, the
    /// password (text at 12, state word at 16) and the storage id at 20.
    /// </summary>
    internal static unsafe CStorageDirectoryData* InitRecordingStorageDirectory(CStorageDirectoryData* self)
    {
        ConstructRecordRange(self, 1u, 24u, 0, 8, 12);
        return self;
    }

    /// <summary>Copy construction: the texts are shared with the source, the values copied.</summary>
    internal static unsafe CStorageDirectoryData* CopyRecordingStorageDirectory(CStorageDirectoryData* self, CStorageDirectoryData* source)
    {
        CopyStringRef((StringRef*)self, (StringRef*)source);
        *(int*)((byte*)self + 4) = *(int*)((byte*)source + 4);
        CopyStringRef((StringRef*)((byte*)self + 8), (StringRef*)((byte*)source + 8));
        CopyStringRef((StringRef*)((byte*)self + 12), (StringRef*)((byte*)source + 12));
        *(int*)((byte*)self + 16) = *(int*)((byte*)source + 16);
        *(int*)((byte*)self + 20) = *(int*)((byte*)source + 20);
        return self;
    }

    private static unsafe void ConstructStorageDirectory(byte* element)
    {
        InitRecordingStorageDirectory((CStorageDirectoryData*)element);
    }

    private static unsafe void DestroyStorageDirectory(byte* element)
    {
        ReleaseStringsAt(element, 12, 8, 0);
    }

    /// <summary>Empties a password: its text goes and its state word becomes 0 (not set).</summary>
    internal static unsafe void ClearPassword(CentralServer.CPassword* password)
    {
        EmptyString((StringRef*)password);
        *(int*)((byte*)password + 4) = 0;
    }

    /// <summary>Sets the count of the storage directory list (24-byte directories).</summary>
    internal static unsafe bool ResizeRecordingStorageDirectories(ATL.StorageDirectoryArray* list, uint nNewSize, int nGrowBy)
    {
        return ResizeRecordArray(list, nNewSize, nGrowBy, 24u, &ConstructStorageDirectory, &DestroyStorageDirectory);
    }

    /// <summary>
    /// Copy construction of the recording storage settings: maximal duration, eraser flag and its
    /// day-time interval, the directory list at 32 (each directory copied) and the fallback
    /// activation timeout at 48.
    /// </summary>
    internal static unsafe CStorageConfigData* CopyRecordingStorageConfig(CStorageConfigData* self, CStorageConfigData* source)
    {
        memmove(self, source, 32u);
        byte* list = (byte*)self + 32;
        byte* sourceList = (byte*)source + 32;
        new System.Span<byte>(list, 16).Clear();
        *(int*)(list + 12) = *(int*)(sourceList + 12);
        uint count = *(uint*)(sourceList + 4);
        if (!ResizeRecordArray(list, count, -1, 24u, null, &DestroyStorageDirectory))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        for (uint i = 0u; i < count; i++)
        {
            CopyRecordingStorageDirectory((CStorageDirectoryData*)(*(byte**)list + i * 24u), (CStorageDirectoryData*)(*(byte**)sourceList + i * 24u));
        }
        *(int*)((byte*)self + 48) = *(int*)((byte*)source + 48);
        return self;
    }

    /// <summary>
    /// Sets the count of an array: new elements are built by construct (or left zeroed when it is
    /// null), dropped ones torn down by destroy, and size zero frees the buffer.
    /// </summary>
    private static unsafe bool ResizeRecordArray(void* list, uint nNewSize, int nGrowBy, uint elementSize, delegate*<byte*, void> construct, delegate*<byte*, void> destroy)
    {
        uint* header = (uint*)list;
        if (nGrowBy != -1)
        {
            header[3] = (uint)nGrowBy;
        }
        uint size = header[1];
        if (nNewSize < size || nNewSize == 0u)
        {
            for (uint i = nNewSize; i < size; i++)
            {
                destroy(*(byte**)list + i * elementSize);
            }
            header[1] = nNewSize;
            if (nNewSize == 0u)
            {
                if (*(void**)list != null)
                {
                    free(*(void**)list);
                    *(void**)list = null;
                }
                header[2] = 0u;
            }
            return true;
        }
        if (nNewSize > header[2] && !GrowRecordBuffer(list, nNewSize, elementSize))
        {
            return false;
        }
        for (uint i = size; i < nNewSize; i++)
        {
            byte* element = *(byte**)list + i * elementSize;
            new System.Span<byte>(element, (int)elementSize).Clear();
            if (construct != null)
            {
                construct(element);
            }
        }
        header[1] = nNewSize;
        return true;
    }

    /// <summary>Adds an identifier at the end of the list and gives its index.</summary>
    internal static unsafe uint AppendIdentifier(IdentifierCollector* list, int value)
    {
        uint index = *(uint*)((byte*)list + 4);
        if (!SetIntArraySize(list, CheckedAdd(index, 1u), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        *(int*)(*(int*)list + (int)(index * 4u)) = value;
        return index;
    }

    /// <summary>
    /// Destroys an identifier map (a hash map whose nodes own nothing): the bins and every node
    /// block are freed and the map is left empty.
    /// </summary>
    internal static unsafe void ClearIdentifierMap(IdentifierHashMap* map)
    {
        void* bins = *(void**)map;
        if (bins != null)
        {
            free(bins);
        }
        *(int*)map = 0;
        *(int*)((byte*)map + 4) = 0;
        FreeIdentifierHashPlexes(map);
    }

    /// <summary>Additional field of an exported event (8 bytes): title and value texts.</summary>
    internal static unsafe void* DestroyAdditionalField(Srv.Export.CEventEntryExportData.CAdditionalField* field, uint flags)
    {
        ReleaseStringsAt(field, 4, 0);
        if ((flags & 1u) != 0)
        {
            delete(field, 8u);
        }
        return field;
    }

    internal static unsafe Srv.Export.CEventEntryExportData.CAdditionalField* CopyAdditionalField(Srv.Export.CEventEntryExportData.CAdditionalField* self, Srv.Export.CEventEntryExportData.CAdditionalField* source)
    {
        CopyStringRef((StringRef*)self, (StringRef*)source);
        CopyStringRef((StringRef*)((byte*)self + 4), (StringRef*)((byte*)source + 4));
        return self;
    }

    /// <summary>Calls IUnknown::AddRef or Release (vtable slots 1 and 2) of a COM object.</summary>
    private static unsafe void ComAddRef(void* p)
    {
        ((delegate* unmanaged[Stdcall]<void*, uint>)(*(void***)p)[1])(p);
    }

    private static unsafe void ComRelease(void* p)
    {
        ((delegate* unmanaged[Stdcall]<void*, uint>)(*(void***)p)[2])(p);
    }

    /// <summary>COM pointer assignment: the new object is referenced before the old one is released.</summary>
    private static unsafe void AssignComPointer(void** slot, void* p)
    {
        if (*slot == p)
        {
            return;
        }
        if (p != null)
        {
            ComAddRef(p);
        }
        void* old = *slot;
        *slot = p;
        if (old != null)
        {
            ComRelease(old);
        }
    }

    /// <summary>The exported event's images provider (the COM pointer at 0).</summary>
    internal static unsafe void SetEventEntryImagesProvider(EventEntryHeader* self, IEventEntryImagesProvider* pImagesProvider)
    {
        AssignComPointer((void**)self, pImagesProvider);
    }

    /// <summary>The exported event's images data (the COM pointer at 4).</summary>
    internal static unsafe void SetEventEntryImagesData(ImagesProviderSlot* self, IEventEntryImagesData* pImagesData)
    {
        AssignComPointer((void**)self, pImagesData);
    }

    /// <summary>
    /// Exported event (40 bytes): images provider and images data COM pointers, time at 8, title
    /// and source texts at 16 and 20, and the additional fields at 24.
    /// </summary>
    internal static unsafe void ConstructEventEntries(Srv.Export.CEventEntryExportData* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 40u, 16, 20);
    }

    internal static unsafe void DestructEventEntry(Srv.Export.CEventEntryExportData* entry)
    {
        FreeAdditionalFields((AdditionalFieldArray*)((byte*)entry + 24));
        ReleaseStringsAt(entry, 20, 16);
        AssignComPointer((void**)((byte*)entry + 4), null);
        AssignComPointer((void**)entry, null);
    }

    /// <summary>
    /// Exported archive layout (88 bytes): two coordinates, the view port list at 16, and the
    /// track source at 32 whose track (texts at 4, 12 and 24 of it) starts at 40.
    /// </summary>
    internal static unsafe void ConstructArchiveLayouts(CArchiveExportLayout* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 88u, 44, 52, 64);
    }

    internal static unsafe void DestructArchiveLayout(CArchiveExportLayout* layout)
    {
        ReleaseStringsAt(layout, 64, 52, 44);
        ReleaseTrackBuffer((ArrayBlock3*)((byte*)layout + 16), false);
    }

    /// <summary>
    /// Destroys the key and value of a string-keyed map node: the key text at 0 and the value, an
    /// array of texts at 4 (as SetMapEntry fills it).
    /// </summary>
    internal static unsafe void DestructStringArrayMapPair(ArrayHeader2.CPair* pair)
    {
        ResizeStringArray((ObjectArrayHolder*)((byte*)pair + 4), 0u, -1);
        ReleaseStringAt(pair, 0);
    }
}
