/*
 * Hands each native array element, or a single native record, to its record's release helper
 * without freeing the storage. Every array loop walks a byte pointer from the first element, calls
 * the helper on it, then advances by the record's x86 size, counting nElements down to zero. A
 * count of 0 touches nothing, and elements are torn down from first to last. The strides must
 * equal the native record sizes used where the arrays are built and grown, since element k lies at
 * k times the stride. No state is shared between calls.
 */
using System.Runtime.InteropServices;
using NativeLists;
using CentralServer;
using CentralServer.AccessControls;
using ClientSessions;

/// <summary>
/// Element teardown of the native arrays: each Destroy*(items, n) runs the element's destructor
/// (the Release* helper with flags 0, so the element's memory is not deleted) over n elements at
/// the element's native stride. The caller frees the block afterwards.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Access control actions lie 40 bytes apart: with 3 elements the helper sees offsets 0, 40 and
    /// 80, and the loop stops when remaining reaches 0.
    /// </summary>
    internal static unsafe void DestroyAccessControlActions(CAccessControlAction* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            // The walking pointer is a byte*, so it is cast back to the element type the helper
            // takes. Flags 0 leave this slot in place, because it lies inside the caller's block.
            ReleaseAccessControlAction((CentralServer.AccessControls.CAccessControlAction*)element, 0u);
            element += 40;
        }
    }

    /// <summary>
    /// Status descriptions use a 16-byte stride. With a count of 0, pElements is never read, so
    /// even a null pointer is left alone.
    /// </summary>
    internal static unsafe void DestroyAccessControlDescriptions(CDescription* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseAccessControlStatusDescription((CentralServer.AccessControls.CAccessControlStatusData.CDescription*)element, 0u);
            element += 16;
        }
    }

    internal static unsafe void DestroyAccessControlParameters(CAccessControlParameter* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseAccessControlParameter((CentralServer.AccessControls.CAccessControlParameter*)element, 0u);
            element += 24;
        }
    }

    /// <summary>
    /// Archive statistics use three strides: 28 bytes for channels, 24 for servers and 40 for
    /// storages. Each array must be passed to its own loop.
    /// </summary>
    internal static unsafe void DestroyArchiveChannels(CentralServer.CArchiveStatisticData.CChannel* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseArchiveChannelStatistic((CentralServer.CArchiveStatisticData.CChannel*)element, 0u);
            element += 28;
        }
    }

    internal static unsafe void DestroyArchiveServers(CentralServer.CArchiveStatisticData.CServer* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseArchiveServerStatistic((CentralServer.CArchiveStatisticData.CServer*)element, 0u);
            element += 24;
        }
    }

    internal static unsafe void DestroyArchiveStorages(CentralServer.CArchiveStatisticData.CStorage* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseArchiveStorageStatistic((CentralServer.CArchiveStatisticData.CStorage*)element, 0u);
            element += 40;
        }
    }

    /// <summary>
    /// Device models are 64 bytes each, so n elements span 64·n bytes of the block.
    /// </summary>
    internal static unsafe void DestroyDeviceModelData(CentralServer.CDeviceModelData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseDeviceModelData((CentralServer.CDeviceModelData*)element, 0u);
            element += 64;
        }
    }

    /// <summary>
    /// A group is the five strings DestroyExternalUserGroup releases, 20 bytes as its holder
    /// deletes.
    /// </summary>
    internal static unsafe void DestroyExternalUserGroups(CentralServer.CExternalUserGroup* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            // Unlike the Release* helpers, DestroyExternalUserGroup takes no flags, so it never
            // deletes the element itself.
            DestroyExternalUserGroup((CentralServer.CExternalUserGroup*)element);
            element += 20;
        }
    }

    /// <summary>
    /// A user is six strings and the group-name array at 24, 40 bytes as its holder deletes.
    /// </summary>
    internal static unsafe void DestroyExternalUsers(CentralServer.CExternalUser* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            // This is the same flag-less teardown at a 40-byte step, so the second user starts at
            // offset 40 and the third at 80.
            DestroyExternalUser((CentralServer.CExternalUser*)element);
            element += 40;
        }
    }

    /// <summary>
    /// Indicator statuses, OPC client statuses, resource permissions, storage disks and VCA counter
    /// values all use a 32-byte stride.
    /// </summary>
    internal static unsafe void DestroyIndicatorStatuses(CentralServer.CIndicatorStatusData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseIndicatorStatus((CentralServer.CIndicatorStatusData*)element, 0u);
            element += 32;
        }
    }

    internal static unsafe void DestroyOpcClientStatuses(CentralServer.COpcClientStatusData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseOpcClientStatus((CentralServer.COpcClientStatusData*)element, 0u);
            element += 32;
        }
    }

    /// <summary>
    /// Report counters are 12 bytes (the stride their array grows by); only the name at offset 8
    /// owns memory.
    /// </summary>
    internal static unsafe void DestroyReportCounters(CCounter* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            // ReleaseCounterName takes no flags, so only the name is released and the slot stays
            // in the caller's block.
            ReleaseCounterName((CentralServer.CCounterReportConfigData.CCounter*)element);
            element += 12;
        }
    }

    internal static unsafe void DestroyResourcePermissions(CentralServer.CResourcesPermissionData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseResourcesPermission((CentralServer.CResourcesPermissionData*)element, 0u);
            element += 32;
        }
    }

    internal static unsafe void DestroyStorageDiskData(CStorageDiskData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseStorageDiskData((CentralServer.CStorageDiskData*)element, 0u);
            element += 32;
        }
    }

    internal static unsafe void DestroyVariantArrayElements(CComVariantArray* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            // VariantClear releases what the 16-byte VARIANT holds, such as a BSTR or an interface
            // reference, and leaves it VT_EMPTY. Its returned HRESULT is not checked.
            VariantClear((tagVARIANT*)element);
            element += 16;
        }
    }

    internal static unsafe void DestroyVcaCounterValues(CentralServer.CVcaCounterValue* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ReleaseVcaCounterValue((CentralServer.CVcaCounterValue*)element, 0u);
            element += 32;
        }
    }

    // The single-element destructors below are the same teardown the Release* helpers run, under
    // the name the array loops call.

    internal static unsafe void DestroyObjectListData(CentralServer.CObjectListData* data)
    {
        // Flags 0 leave the record's own storage with its holder, so these suit records embedded
        // in another record.
        ReleaseObjectList(data, 0u);
    }

    internal static unsafe void DestroyArchiveStreamData(ClientSessions.CArchiveStreamData* data)
    {
        ReleaseArchiveStream(data, 0u);
    }

    internal static unsafe void DestroyUserSessionStatusData(ClientSessions.CUserSessionStatusData* data)
    {
        ReleaseUserSessionStatus(data, 0u);
    }

    /// <summary>
    /// Installation.CServerStatusData and CentralServer.CServerStatusData are distinct records,
    /// each torn down by its own helper. Passing one to the other's helper would run the wrong
    /// destructor over its memory.
    /// </summary>
    internal static unsafe void DestroyInstallServerStatusData(Installation.CServerStatusData* data)
    {
        ReleaseServerStatus(data, 0u);
    }

    internal static unsafe void DestroyServerStatusData(CentralServer.CServerStatusData* data)
    {
        ReleaseCentralServerStatus(data, 0u);
    }

    internal static unsafe void DestroyDetectedModel(AutoDiscovery.CDetectedModel* data)
    {
        ReleaseDetectedModel(data, 0u);
    }
}
