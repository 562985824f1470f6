using NativeLists;

/// <summary>
/// Member teardown and construction of records the Release*/Set*Count helpers of Module1.SessionArraysAndStatusReleases hand
/// on to. A record holds what the library's code stores in it: its texts (ATL strings, one pointer
/// each) and nested arrays (data, count, capacity) at the offsets its readers use. Records the
/// tree stores nothing into (only copies and frees as blocks) have nothing to release, and are
/// constructed zeroed.
/// </summary>
internal partial class Module1
{
    // Records the tree only moves as blocks: the storage disk, device model and resource
    // permission records, the access control action, parameter and status records, the object
    // list, archive stream, user session status and detected model records, the channel item,
    // access control event description and OPC server class records.

    internal static unsafe void DestructStorageDiskData(CentralServer.CStorageDiskData* b)
    {
    }

    internal static unsafe void DestructDeviceModelData(CentralServer.CDeviceModelData* b)
    {
    }

    internal static unsafe void DestructResourcesPermission(CentralServer.CResourcesPermissionData* b)
    {
    }

    internal static unsafe void DestructAccessControlAction(CentralServer.AccessControls.CAccessControlAction* b)
    {
    }

    internal static unsafe void DestructAccessControlParameter(CentralServer.AccessControls.CAccessControlParameter* b)
    {
    }

    internal static unsafe void DestructAccessControlStatus(CentralServer.AccessControls.CAccessControlStatus* b)
    {
    }

    internal static unsafe void DestructObjectListData(CentralServer.CObjectListData* b)
    {
    }

    internal static unsafe void DestructArchiveStream(ClientSessions.CArchiveStreamData* b)
    {
    }

    internal static unsafe void DestructUserSessionStatus(ClientSessions.CUserSessionStatusData* b)
    {
    }

    internal static unsafe void DestructDetectedModel(AutoDiscovery.CDetectedModel* b)
    {
    }

    internal static unsafe void DestructChannelItem(ClientSessions.CChannelItemData* b)
    {
    }

    internal static unsafe void DestructAccessControlEventDescription(CentralServer.CAccessControlEventDescription* b)
    {
    }

    internal static unsafe void DestructOpcServerClass(CentralServer.COpcServerClassData* b)
    {
    }

    /// <summary>Channel items (96 bytes each) start zeroed.</summary>
    internal static unsafe void ConstructChannelItemData(int pElements, uint nElements)
    {
        ZeroElements((void*)pElements, nElements, 96u);
    }

    /// <summary>VCA class infos (8 bytes each) start zeroed.</summary>
    internal static unsafe void ConstructVcaClassInfos(int pElements, uint nElements)
    {
        ZeroElements((void*)pElements, nElements, 8u);
    }

    /// <summary>A VCA class info holds nothing to release; bit 0 of flags frees its 8 bytes.</summary>
    internal static unsafe void* DestroyVcaClassInfo(OpenVcaEngineDetector.CVcaClassInfo* info, uint flags)
    {
        if ((flags & 1u) != 0u)
        {
            delete(info, 8u);
        }
        return info;
    }

    /// <summary>Control panel item (32 bytes): item id at 12, title at 16, icon data at 24.</summary>
    internal static unsafe void ConstructControlPanelItems(int pElements, uint nElements)
    {
        ConstructRecordRange((void*)pElements, nElements, 32u, 12, 16, 24);
    }

    internal static unsafe void DestructControlPanelItem(ClientSessions.CControlPanelItem* item)
    {
        ReleaseStringsAt(item, 24, 16, 12);
    }

    /// <summary>Access control status description (16 bytes): title at 4, internal id at 8.</summary>
    internal static unsafe void DestructAccessControlStatusDescription(CentralServer.AccessControls.CAccessControlStatusData.CDescription* description)
    {
        ReleaseStringsAt(description, 8, 4);
    }

    /// <summary>
    /// Archive statistic channel (28 bytes): id, title and parent id texts at 0, 4 and 8, and at 12
    /// its 64-byte stream records, which hold only values.
    /// </summary>
    internal static unsafe void DestructArchiveChannelStatistic(CentralServer.CArchiveStatisticData.CChannel* channel)
    {
        FreeRecordArray((byte*)channel + 12, 64u);
        ReleaseStringsAt(channel, 8, 4, 0);
    }

    /// <summary>Archive statistic storage: path text at 4, and at 8 its 28-byte channel records.</summary>
    internal static unsafe void DestructArchiveStorageStatistic(CentralServer.CArchiveStatisticData.CStorage* storage)
    {
        byte* children = (byte*)storage + 8;
        if (*(int*)children != 0)
        {
            DestroyArchiveChannels(*(CentralServer.CArchiveStatisticData.CChannel**)children, *(uint*)(children + 4));
        }
        FreeRecordArray(children, 28u);
        ReleaseStringAt(storage, 4);
    }

    /// <summary>Server status (installation and central): the remote message text at 44.</summary>
    internal static unsafe void DestructInstallServerStatus(Installation.CServerStatusData* status)
    {
        ReleaseStringAt(status, 44);
    }

    internal static unsafe void DestructCentralServerStatus(CentralServer.CServerStatusData* status)
    {
        ReleaseStringAt(status, 44);
    }

}
