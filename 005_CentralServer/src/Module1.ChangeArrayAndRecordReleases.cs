using CentralServer;
using NativeLists;

/// <summary>
/// Releases of the change arrays and blocks of Module1.PooledBlockReleases, the export view port and
/// track records of Module1.ReaderHandlesAndPdfExport and Module1.EventAndArchiveLayoutArrays, and
/// the element destructors of Module1.ElementCopiesAndHashMaps, ArrayCountsAndIntMaps,
/// ListResizesAndDeletes, ArrayGrowthAndElementCopies and StringsVariantsAndNodeLists. An array is
/// (data, count, capacity, grow-by); what each element owns is what the library's readers take from it (the
/// resource title at 16 and the texts the domain resources read). Blocks and records that nothing
/// in the library fills own nothing: their release frees their own storage only.
/// </summary>
internal partial class Module1
{
    /// <summary>Releases the given texts of each element of an array, then frees its block.</summary>
    internal static unsafe void ReleaseArray(void* array, uint elementSize, params int[] stringOffsets)
    {
        byte* items = ArrayData(array);
        if (items != null)
        {
            for (uint i = 0u; i < ArrayCount(array); i++)
            {
                ReleaseStringsAt(items + i * elementSize, stringOffsets);
            }
            free(items);
        }
    }

    /// <summary>Changed servers: 52-byte records, the resource part (Server.Init).</summary>
    internal static unsafe void ReleaseAqsData(ServerArray* array)
    {
        ReleaseArray(array, 52u, ResourceTitleOffset);
    }

    /// <summary>Changed channels: 52-byte records, the title and the system id at 32 (Channel.Init).</summary>
    internal static unsafe void ReleaseChannelArray(ChannelArray* array)
    {
        ReleaseArray(array, 52u, 32, ResourceTitleOffset);
    }

    /// <summary>
    /// Changed external services: 72-byte records, the title, the type at 28, the search criteria
    /// at 56 and the configuration at 68 (ExternalService.Init).
    /// </summary>
    internal static unsafe void ReleaseAqxData(ExternalServiceArray* array)
    {
        ReleaseArray(array, 72u, 68, 56, 28, ResourceTitleOffset);
    }

    /// <summary>Changed external service groups: 40-byte records, the title and the type at 28.</summary>
    internal static unsafe void ReleaseAqyData(ExternalServiceGroupArray* array)
    {
        ReleaseArray(array, 40u, 28, ResourceTitleOffset);
    }

    /// <summary>Changed access controls: 40-byte records, the resource part and the flags at 28.</summary>
    internal static unsafe void ReleaseAccessControlArray(AccessControlArray* array)
    {
        ReleaseArray(array, 40u, ResourceTitleOffset);
    }

    /// <summary>Changed control panels: 48-byte records, the title and the UI data at 40.</summary>
    internal static unsafe void ReleaseControlPanelArray(ControlPanelArray* array)
    {
        ReleaseArray(array, 48u, 40, ResourceTitleOffset);
    }

    /// <summary>Changed control panel items: 32-byte records, the item id, title and icon.</summary>
    internal static unsafe void ReleaseControlPanelItemArray(ControlPanelItemArray* array)
    {
        ReleaseArray(array, 32u, 12, 16, 24);
    }

    /// <summary>Resources of a server status request: 24-byte resource records.</summary>
    internal static unsafe void ReleaseResourceDataArray(GrowableResourceDataArray* array)
    {
        ReleaseArray(array, 24u, ResourceTitleOffset);
    }

    /// <summary>The resource record with the given identifier (at 4), or null.</summary>
    internal static unsafe CentralServer.CResourceData* FindResourceData(CentralServer.CResourceDatas* resources, int nId)
    {
        byte* items = ArrayData(resources);
        for (uint i = 0u; i < ArrayCount(resources); i++)
        {
            CentralServer.CResourceData* item = (CentralServer.CResourceData*)(items + i * 24u);
            if (item->_Id == nId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>Appends a copy of the resource record (its title shared) to the array.</summary>
    internal static unsafe void AddResourceData(GrowableResourceDataArray* array, CentralServer.CResourceData* resource)
    {
        uint count = ArrayCount(array);
        if (!GrowArrayBuffer(array, CheckedAdd(count, 1u), 24u))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        byte* item = ArrayData(array) + count * 24u;
        ConstructRecordRange(item, 1u, 24u, ResourceTitleOffset);
        CopyResourceData((CentralServer.CResourceData*)item, resource);
        *(int*)item = *(int*)resource;
        *(uint*)((byte*)array + 4) = count + 1u;
    }

    // Blocks nothing in the library adds to or reads from: their release frees the storage only.

    internal static unsafe void ReleaseAqzData(DataBlockAqz* array)
    {
        ReleaseArray(array, 0u);
    }

    internal static unsafe void ReleaseArfData(DataBlockArf* array)
    {
        ReleaseArray(array, 0u);
    }

    internal static unsafe void ReleaseAtlData(DataBlockAtl* array)
    {
        ReleaseArray(array, 0u);
    }

    internal static unsafe void ReleaseAtmData(DataBlockAtm* array)
    {
        ReleaseArray(array, 0u);
    }

    internal static unsafe void ReleaseBzzData(DataBlockBzz* array)
    {
        ReleaseArray(array, 0u);
    }

    internal static unsafe void ReleasePtzToursBlock(PtzTourArray* block)
    {
        ReleaseArray(block, 0u);
    }

    internal static unsafe void ReleasePlayerBlock(PlayerBlockAvh* block)
    {
        ReleaseArray(block, 0u);
    }

    internal static unsafe void ReleaseObjectRequestResultBase(CentralServer.CObjectRequestResult* result)
    {
        ReleaseArray(result, 0u);
    }

    /// <summary>
    /// The installation package tree: package type key at 0, at 4 the package item (path, hash,
    /// version and file name texts, as InstallationPackageData reads them), left link at 28. The
    /// item texts are released, then the blocks freed; the caller frees the sentinel.
    /// </summary>
    internal static unsafe void ReleaseInstallationBlock(InstallationPackageTree* tree)
    {
        for (byte* node = (byte*)TreeMinimum(tree, *(void**)tree, 28); node != null; node = (byte*)TreeSuccessor(tree, node, 28))
        {
            ReleaseTexts(node + 4, 12, 8, 4, 0);
        }
        ResetTreeStorage(tree);
    }

    /// <summary>The string tree (raw key pointer, left link at 12): its nodes own nothing; the caller frees the sentinel.</summary>

    internal static unsafe void ReleaseCalData(StringKeyTree* tree)
    {
        ResetTreeStorage(tree);
    }

    /// <summary>The server folder map: its nodes own nothing; the bins and node blocks go.</summary>
    internal static unsafe void ReleaseInstallationPackageHashTable(InstallationPackageHashTable* map)
    {
        byte* header = (byte*)map;
        if (*(void**)header != null)
        {
            delete(*(void**)header);
            *(void**)header = null;
        }
        *(uint*)(header + 4) = 0u;
        FreeBlockChain((void**)(header + 40));
        *(void**)(header + 44) = null;
    }

    // Elements that hold nothing the tree stores: object slots, lenses, presets, tours, channel
    // health statuses, analytics statuses, POS items and values, motion bluring settings, image
    // provider and LXD server entries, sample view ports and export images.

    internal static unsafe void DestructObjectSlots(ObjectSlot* pElements, uint nElements)
    {
    }

    internal static unsafe void DestroyLenses(CentralServer.CLensData* pElements, uint nElements)
    {
    }

    internal static unsafe void DestructPreset(CPreset* preset)
    {
    }

    internal static unsafe void DestructTour(CTour* tour)
    {
    }

    internal static unsafe void ConstructChannelHealthStatuses(CChannelHealthStatusData* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, ChannelHealthStatusSize);
    }

    internal static unsafe void ReleaseChannelHealthStatus(CChannelHealthStatusData* status)
    {
    }

    internal static unsafe void DestructAnalyticsStatus(CAnalyticsStatusData* status)
    {
    }

    internal static unsafe void DestroyPosItem(CPosDataParser.CItem* item)
    {
    }

    internal static unsafe void* DestroyDbValue(CPosDataParser.CDbValue* value, uint flags)
    {
        if ((flags & 1u) != 0u)
        {
            delete(value, 12u);
        }
        return value;
    }

    internal static unsafe void DestroyMotionBluringConfiguration(ArchiveExporter.CMotionBluringConfiguration* configuration)
    {
    }

    internal static unsafe void DestroyProviderData(Srv.Export.CCompositeEventEntryImagesProviderFactory.CProviderData* data)
    {
    }

    internal static unsafe void DestroyServerData(Srv.LxdParsing.CServerData* data)
    {
    }

    internal static unsafe void ReleaseEventEntryImage(Srv.Export.CEventEntryImage* image)
    {
    }

    internal static unsafe void DestructSampleViewPort(CSampleViewPort* viewPort)
    {
    }

    /// <summary>A pointer map node (key, value, next, hash) owns nothing; bit 0 frees its 16 bytes.</summary>
    internal static unsafe void* DestructPointerHashNode(PointerHashMap.CNode* pNode, uint flags)
    {
        if ((flags & 1u) != 0u)
        {
            delete(pNode, 16u);
        }
        return pNode;
    }

    /// <summary>
    /// Returns a node of the int tree (left link at 92) to the free list; its value owns nothing
    /// the tree stores.
    /// </summary>
    internal static unsafe void FreeIntTreeNode(IntTree* b, IntTree.CNode* pNode)
    {
        if (pNode == null)
        {
            ThrowHResult(E_FAIL);
        }
        NativeTreeLayout* tree = (NativeTreeLayout*)b;
        *(void**)((byte*)pNode + 92) = tree->freeList;
        tree->freeList = pNode;
        tree->count--;
    }

    /// <summary>RemoveAll of the sample view port list (216-byte nodes, payload at 8).</summary>
    internal static unsafe void RemoveAllSampleViewPorts(NodeList2* self)
    {
        RemoveAllListNodes(self, &DestroySampleViewPort);
    }

    private static unsafe void DestroySampleViewPort(byte* element)
    {
        DestructSampleViewPort((CSampleViewPort*)element);
    }

    // The archive track view port (200 bytes): the export view port part (144 bytes; the motion
    // bluring settings at 60 are its only member with a release), then the track source at 144,
    // whose archive track starts 8 bytes in (texts at 4, 12 and 24 of the track).

    private const int TrackViewPortTrackOffset = 152;

    internal static unsafe void ConstructViewPorts(Srv.Export.CArchiveTrackViewPort* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 200u, TrackViewPortTrackOffset + 4, TrackViewPortTrackOffset + 12, TrackViewPortTrackOffset + 24);
    }

    internal static unsafe void ReleaseArchiveTrackViewPort(Srv.Export.CArchiveTrackViewPort* viewPort)
    {
        ReleaseStringsAt(viewPort, TrackViewPortTrackOffset + 24, TrackViewPortTrackOffset + 12, TrackViewPortTrackOffset + 4);
        ReleaseExportViewPort((Srv.Export.CViewPort*)viewPort);
    }

    /// <summary>The view port part holds values only: its bytes are copied.</summary>
    internal static unsafe void CopyViewPort(Srv.Export.CViewPort* destination, Srv.Export.CViewPort* source)
    {
        if (destination != source)
        {
            memmove(destination, source, 144u);
        }
    }

    /// <summary>The 8 bytes of the track source before its archive track are values.</summary>
    internal static unsafe void CopyTrackSource(TrackSourceBase* destination, TrackSourceBase* source)
    {
        *(long*)destination = *(long*)source;
    }

    /// <summary>
    /// Hands the event to the PDF writer held in the handle at 32 (the entry type carries no
    /// members here).
    /// </summary>
    internal static unsafe void AddEventEntryToPdf(Quanelin.Export.CEvenEntriesPdf* pdf, Srv.Export.CEventEntryExportData* entry, EventEntryImageArray* images)
    {
        GetEventEntriesPdfWriter((EventEntriesPdfHandle*)((byte*)pdf + 32)).AddEntry(new Quanelin.Export.PdfImageEntry());
    }
}
