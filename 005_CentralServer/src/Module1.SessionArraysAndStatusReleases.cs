using System;

/// <summary>
/// Provides functionality specific to the <see langword="Module"/> module.
/// </summary>
/// <remarks>
/// <see cref="Module1.SetSecurityActionCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.AccessControlItemActionArray"/>.
/// <para>
/// <see cref="Module1.DestructSecurityActions"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CSecurityAction"/> array.
/// </para>
/// <para>
/// <see cref="Module1.DestructSecurityStatuses"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CSecurityStatus"/> array.
/// </para>
/// <para>
/// <see cref="Module1.SetChannelItemDataCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.ChannelItemDataArray"/>.
/// </para>
/// <para>
/// <see cref="Module1.DestructChannelItemData"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CChannelItemData"/> array.
/// </para>
/// <para>
/// <see cref="Module1.SetDataProviderCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.DataProviderArray"/>.
/// </para>
/// <para>
/// <see cref="Module1.DestructDataProviders"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CDataProviderData"/> array.
/// </para>
/// <para>
/// <see cref="Module1.SetServerResourceDataCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.ServerResourceDataArray"/>.
/// </para>
/// <para>
/// <see cref="Module1.DestructServerResourceData"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CDataProviderServerResourceData"/> array.
/// </para>
/// <para>
/// <see cref="Module1.SetQuickAccessItemCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.QuickAccessItemArray"/>.
/// </para>
/// <para>
/// <see cref="Module1.DestructQuickAccessItems"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CQuickAccessItem"/> array.
/// </para>
/// <para>
/// <see cref="Module1.DestructResourceIcons"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CResourceIcon"/> array.
/// </para>
/// <para>
/// <see cref="Module1.SetOsdWatermarkCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.OsdWatermarkArray"/>.
/// </para>
/// <para>
/// <see cref="Module1.DestructOsdWatermarks"/> provides functionality to release the specified elements of the <see cref="ClientSessions.COsdWatermark"/> array.
/// </para>
/// <para>
/// <see cref="Module1.SetControlPanelItemCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.ControlPanelItemArray"/>.
/// </para>
/// <para>
/// <see cref="Module1.DestructControlPanelItems"/> provides functionality to release the specified elements of the <see cref="ClientSessions.CControlPanelItem"/> array.
/// </para>
/// <para>
/// <see cref="Module1.InitInstallationPackageMap"/> provides functionality to initialize the specified <see cref="NativeLists.InstallationPackageHashTable"/> hash table.
/// </para>
/// <para>
/// <see cref="Module1.FindNextNode"/> provides functionality to get the node with the smallest key below the specified node of the specified <see cref="NativeLists.InstallationPackageTree"/> tree.
/// </para>
/// <para>
/// <see cref="Module1.FindInstallationPackage"/> provides functionality to search for the node specified by the specified key from the specified <see cref="NativeLists.InstallationPackageTree"/> tree.
/// </para>
/// <para>
/// <see cref="Module1.FindGuidNode"/> provides functionality to search for the node specified by the specified key from the specified <see cref="NativeLists.GuidKeyMap"/> tree.
/// </para>
/// <para>
/// <see cref="Module1.SetVcaClassInfoCount"/> provides functionality to change the size of the specified array <see cref="NativeLists.VcaClassInfoArray"/>.
/// </para>
/// <para>
/// <see cref="Module1.DestructCamioBoxes"/> provides functionality to release the specified elements of the <see cref="CentralServer.CCamioBox"/> array.
/// </para>
/// <para>
/// <see cref="Module1.FindStringNode"/> provides functionality to search for the node specified by the specified key from the specified <see cref="NativeLists.StringKeyTree"/> tree.
/// </para>
/// <para>
/// <see cref="Module1.InitStringTree"/> provides functionality to initialize the specified <see cref="NativeLists.StringKeyTree"/> tree.
/// </para>
/// <para>
/// <see cref="Module1.InitHashTable"/> provides functionality to initialize the specified <see cref="NativeLists.HashTable2"/> hash table.
/// </para>
/// <para>
/// <see cref="Module1.DestructAccessControlEvents"/> provides functionality to release the specified elements of the <see cref="CentralServer.CAccessControlEventDescription"/> array.
/// </para>
/// <para>
/// <see cref="Module1.DestructOpcServerClassData"/> provides functionality to release the specified elements of the <see cref="CentralServer.COpcServerClassData"/> array.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseHolder"/> provides functionality to destroy the specified <see cref="NativeLists.BufferStorage"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseVariant"/> provides functionality to destroy the specified <see cref="NativeLists.CComVariant"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseStorageDiskData"/> provides functionality to destroy the specified <see cref="CentralServer.CStorageDiskData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseDeviceModelData"/> provides functionality to destroy the specified <see cref="CentralServer.CDeviceModelData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseDeviceDigitalState"/> provides functionality to destroy the specified <see cref="CentralServer.CDeviceDigitalStateData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseResourcesPermission"/> provides functionality to destroy the specified <see cref="CentralServer.CResourcesPermissionData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseVcaCounterValue"/> provides functionality to destroy the specified <see cref="CentralServer.CVcaCounterValue"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseOpcClientStatus"/> provides functionality to destroy the specified <see cref="CentralServer.COpcClientStatusData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseIndicatorStatus"/> provides functionality to destroy the specified <see cref="CentralServer.CIndicatorStatusData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseAccessControlStatusDescription"/> provides functionality to destroy the specified <see cref="CentralServer.AccessControls.CAccessControlStatusData.CDescription"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseAccessControlAction"/> provides functionality to destroy the specified <see cref="CentralServer.AccessControls.CAccessControlAction"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseAccessControlParameter"/> provides functionality to destroy the specified <see cref="CentralServer.AccessControls.CAccessControlParameter"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseAccessControlStatus"/> provides functionality to destroy the specified <see cref="CentralServer.AccessControls.CAccessControlStatus"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseArchiveChannelStatistic"/> provides functionality to destroy the specified <see cref="CentralServer.CArchiveStatisticData.CChannel"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseArchiveStorageStatistic"/> provides functionality to destroy the specified <see cref="CentralServer.CArchiveStatisticData.CStorage"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseArchiveServerStatistic"/> provides functionality to destroy the specified <see cref="CentralServer.CArchiveStatisticData.CServer"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseObjectList"/> provides functionality to destroy the specified <see cref="CentralServer.CObjectListData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseArchiveRelation"/> provides functionality to destroy the specified <see cref="ClientSessions.CArchiveRelationData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseArchiveStream"/> provides functionality to destroy the specified <see cref="ClientSessions.CArchiveStreamData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseUserSessionStatus"/> provides functionality to destroy the specified <see cref="ClientSessions.CUserSessionStatusData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseServerStatus"/> provides functionality to destroy the specified <see cref="Installation.CServerStatusData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseRequestOperation"/> provides functionality to destroy the specified <see cref="CentralServer.CRequestOperationData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseUpdateRequest"/> provides functionality to destroy the specified <see cref="CentralServer.CUpdateRequestData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseUpdateResult"/> provides functionality to destroy the specified <see cref="CentralServer.CUpdateResultData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseStatusProblem"/> provides functionality to destroy the specified <see cref="CentralServer.CStatusProblem"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseReportStatus"/> provides functionality to destroy the specified <see cref="CentralServer.CReportStatusData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseGenericStatus"/> provides functionality to destroy the specified <see cref="CentralServer.CGenericStatus"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseDataSourceStatus"/> provides functionality to destroy the specified <see cref="DataSources.CDataSourceStatus"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseCentralServerStatus"/> provides functionality to destroy the specified <see cref="CentralServer.CServerStatusData"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseChannel"/> provides functionality to destroy the specified <see cref="AutoDiscovery.CChannel"/> object.
/// </para>
/// <para>
/// <see cref="Module1.ReleaseDetectedModel"/> provides functionality to destroy the specified <see cref="AutoDiscovery.CDetectedModel"/> object.
/// </para>
/// </remarks>
internal partial class Module1
{
    /// <summary>
    /// Resizes the array header at b to nNewSize elements of 44 bytes each. The header holds the
    /// element pointer at offset 0, the count at +4, the capacity at +8 and the grow step at +12.
    /// It returns false only when reallocation through EnsureSecurityActionCapacity fails, and in that case the count is
    /// left unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetSecurityActionCount(NativeLists.AccessControlItemActionArray* b, uint nNewSize, int nGrowBy)
    {
        // A grow step of -1 means "keep the current step". Any other value, including 0,
        // overwrites the step before any resizing happens.
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint c;
        // A size of zero releases everything. Each live element is destructed before the block is
        // freed, then pointer, count and capacity are all reset to 0, so a later grow starts from
        // an empty header.
        if (nNewSize == 0u)
        {
            uint d = (uint)*(int*)b;
            if (d != 0u)
            {
                // The destruct loop uses the current count at +4, not the capacity. Slots past the
                // count were never constructed and must not be torn down.
                DestructSecurityActions((ClientSessions.CSecurityAction*)d, (uint)*(int*)((nint)(void*)b + 4));
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((nint)(void*)b + 8))
        {
            c = (uint)*(int*)((nint)(void*)b + 4);
            if (nNewSize > c)
            {
                // When growing in place, only the new tail is passed to ConstructSecurityActions. For example, going
                // from 2 to 5 elements starts at base + 2*44 = base + 88 and covers 3 elements.
                ConstructSecurityActions((int)(c * 44u) + *(int*)b, nNewSize - c);
            }
            else if (c > nNewSize)
            {
                // When shrinking, only the dropped tail is destructed. For example, going from 5
                // to 2 elements starts at base + 2*44 = base + 88 and destructs 3 elements. The
                // elements that stay are untouched.
                DestructSecurityActions((ClientSessions.CSecurityAction*)((int)(nNewSize * 44u) + *(int*)b), c - nNewSize);
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            // EnsureSecurityActionCapacity is called when the new size exceeds the capacity. The count is re-read after it,
            // because only elements from the count onward still need to be passed to ConstructSecurityActions.
            if (!EnsureSecurityActionCapacity(b, nNewSize))
            {
                return false;
            }
            c = (uint)*(int*)((nint)(void*)b + 4);
            ConstructSecurityActions((int)(c * 44u) + *(int*)b, nNewSize - c);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Destructs nElements consecutive 44-byte entries starting at pElements. The memory itself is
    /// not freed here.
    /// </summary>
    internal static unsafe void DestructSecurityActions(
                              ClientSessions.CSecurityAction* pElements,
                              uint nElements)
    {
        // The guard is needed because the do-while would otherwise run once with a count of 0 and
        // the unsigned counter would wrap to its maximum value.
        if (0u < nElements)
        {
            uint b;
            ClientSessions.CSecurityAction* value = pElements;
            b = nElements;
            do
            {
                DestructSecurityAction(value);
                value = (ClientSessions.CSecurityAction*)((nint)(void*)value + 44);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// Destructs nElements consecutive 36-byte entries in place without freeing the memory. A count
    /// of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructSecurityStatuses(
                              ClientSessions.CSecurityStatus* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            uint b;
            ClientSessions.CSecurityStatus* value = pElements;
            b = nElements;
            do
            {
                DestructSecurityStatus(value);
                value = (ClientSessions.CSecurityStatus*)((nint)(void*)value + 36);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// This follows the same resize rules as SetSecurityActionCount but with a 96-byte stride. For
    /// example, shrinking from 4 to 1 destructs 3 entries starting at base + 96.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetChannelItemDataCount(NativeLists.ChannelItemDataArray* b, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint c;
        if (nNewSize == 0u)
        {
            uint d = (uint)*(int*)b;
            if (d != 0u)
            {
                DestructChannelItemData((ClientSessions.CChannelItemData*)d, (uint)*(int*)((nint)(void*)b + 4));
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((nint)(void*)b + 8))
        {
            c = (uint)*(int*)((nint)(void*)b + 4);
            if (nNewSize > c)
            {
                ConstructChannelItemData((int)(c * 96u) + *(int*)b, nNewSize - c);
            }
            else if (c > nNewSize)
            {
                DestructChannelItemData((ClientSessions.CChannelItemData*)((int)(nNewSize * 96u) + *(int*)b), c - nNewSize);
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureChannelItemDataCapacity(b, nNewSize))
            {
                return false;
            }
            c = (uint)*(int*)((nint)(void*)b + 4);
            ConstructChannelItemData((int)(c * 96u) + *(int*)b, nNewSize - c);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Destructs nElements consecutive 96-byte entries in place. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructChannelItemData(
                              ClientSessions.CChannelItemData* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            uint b;
            ClientSessions.CChannelItemData* value = pElements;
            b = nElements;
            do
            {
                DestructChannelItem(value);
                value = (ClientSessions.CChannelItemData*)((nint)(void*)value + 96);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// This follows the same resize rules as SetSecurityActionCount but with a 32-byte stride. For
    /// example, growing in place from 3 to 6 passes base + 96 and 3 elements to ConstructDataProviders.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetDataProviderCount(NativeLists.DataProviderArray* b, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint c;
        if (nNewSize == 0u)
        {
            uint d = (uint)*(int*)b;
            if (d != 0u)
            {
                DestructDataProviders((ClientSessions.CDataProviderData*)d, (uint)*(int*)((nint)(void*)b + 4));
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((nint)(void*)b + 8))
        {
            c = (uint)*(int*)((nint)(void*)b + 4);
            if (nNewSize > c)
            {
                ConstructDataProviders((int)(c * 32u) + *(int*)b, nNewSize - c);
            }
            else if (c > nNewSize)
            {
                DestructDataProviders((ClientSessions.CDataProviderData*)((int)(nNewSize * 32u) + *(int*)b), c - nNewSize);
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureDataProviderCapacity(b, nNewSize))
            {
                return false;
            }
            c = (uint)*(int*)((nint)(void*)b + 4);
            ConstructDataProviders((int)(c * 32u) + *(int*)b, nNewSize - c);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Destructs nElements consecutive 32-byte entries in place. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructDataProviders(
                              ClientSessions.CDataProviderData* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            uint b;
            ClientSessions.CDataProviderData* value = pElements;
            b = nElements;
            do
            {
                DestructDataProvider(value);
                value = (ClientSessions.CDataProviderData*)((nint)(void*)value + 32);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// This follows the same resize rules as SetSecurityActionCount but with a 20-byte stride. For
    /// example, shrinking from 10 to 4 destructs 6 entries starting at base + 80.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetServerResourceDataCount(NativeLists.ServerResourceDataArray* b, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint c;
        if (nNewSize == 0u)
        {
            uint d = (uint)*(int*)b;
            if (d != 0u)
            {
                DestructServerResourceData((ClientSessions.CDataProviderServerResourceData*)d, (uint)*(int*)((nint)(void*)b + 4));
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((nint)(void*)b + 8))
        {
            c = (uint)*(int*)((nint)(void*)b + 4);
            if (nNewSize > c)
            {
                ConstructServerResourceData((int)(c * 20u) + *(int*)b, nNewSize - c);
            }
            else if (c > nNewSize)
            {
                DestructServerResourceData((ClientSessions.CDataProviderServerResourceData*)((int)(nNewSize * 20u) + *(int*)b), c - nNewSize);
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureServerResourceDataCapacity(b, nNewSize))
            {
                return false;
            }
            c = (uint)*(int*)((nint)(void*)b + 4);
            ConstructServerResourceData((int)(c * 20u) + *(int*)b, nNewSize - c);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Each 20-byte entry is passed to DestructDataProviderResource viewed as a CDataProviderResourceData pointer. The
    /// stride is still that of the server-resource entry.
    /// </summary>
    internal static unsafe void DestructServerResourceData(
                              ClientSessions.CDataProviderServerResourceData* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            ClientSessions.CDataProviderServerResourceData* value = pElements;
            uint i = nElements;
            do
            {
                DestructDataProviderResource((ClientSessions.CDataProviderResourceData*) value);
                value = (ClientSessions.CDataProviderServerResourceData*)((nint)(void*)value + 20);
                i = i - 1u;
            }
            while (i > 0u);
        }
    }

    /// <summary>
    /// This follows the same resize rules as SetSecurityActionCount but with a 16-byte stride. For
    /// example, growing in place from 1 to 3 passes base + 16 and 2 elements to ConstructQuickAccessItems.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetQuickAccessItemCount(NativeLists.QuickAccessItemArray* b, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint c;
        if (nNewSize == 0u)
        {
            uint d = (uint)*(int*)b;
            if (d != 0u)
            {
                DestructQuickAccessItems((ClientSessions.CQuickAccessItem*)d, (uint)*(int*)((nint)(void*)b + 4));
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((nint)(void*)b + 8))
        {
            c = (uint)*(int*)((nint)(void*)b + 4);
            if (nNewSize > c)
            {
                ConstructQuickAccessItems((int)(c * 16u) + *(int*)b, nNewSize - c);
            }
            else if (c > nNewSize)
            {
                DestructQuickAccessItems((ClientSessions.CQuickAccessItem*)((int)(nNewSize * 16u) + *(int*)b), c - nNewSize);
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureQuickAccessItemCapacity(b, nNewSize))
            {
                return false;
            }
            c = (uint)*(int*)((nint)(void*)b + 4);
            ConstructQuickAccessItems((int)(c * 16u) + *(int*)b, nNewSize - c);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Only the pointer field at offset 12 of each 16-byte entry is handled here. No other field is
    /// touched.
    /// </summary>
    internal static unsafe void DestructQuickAccessItems(
                              ClientSessions.CQuickAccessItem* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            // The cursor starts at the field at offset 12 of the first entry and then steps by the
            // full 16-byte entry size, so it always lands on that same field.
            ClientSessions.CQuickAccessItem* value = (ClientSessions.CQuickAccessItem*)((nint)(void*)pElements + 12);
            uint i = nElements;
            do
            {
                // The address handed to ReleaseStringData is 16 bytes before the stored pointer, not the pointer
                // itself. Passing the raw pointer would target a different address.
                ReleaseStringData(*(int*)value - 16);
                value = (ClientSessions.CQuickAccessItem*)((nint)(void*)value + 16);
                i = i - 1u;
            }
            while (i > 0u);
        }
    }

    /// <summary>
    /// Handles only the pointer field at offset 8 of each 12-byte entry. The address passed to ReleaseStringData
    /// is 16 bytes before that pointer. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructResourceIcons(ClientSessions.CResourceIcon* pElements, uint nElements)
    {
        if (0u < nElements)
        {
            ClientSessions.CResourceIcon* value = (ClientSessions.CResourceIcon*)((nint)(void*)pElements + 8);
            uint i = nElements;
            do
            {
                ReleaseStringData(*(int*)value - 16);
                value = (ClientSessions.CResourceIcon*)((nint)(void*)value + 12);
                i = i - 1u;
            }
            while (i > 0u);
        }
    }

    /// <summary>
    /// This follows the same resize rules as SetSecurityActionCount but with a 12-byte stride. For
    /// example, shrinking from 3 to 1 destructs 2 entries starting at base + 12.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetOsdWatermarkCount(NativeLists.OsdWatermarkArray* b, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint c;
        if (nNewSize == 0u)
        {
            uint d = (uint)*(int*)b;
            if (d != 0u)
            {
                DestructOsdWatermarks((ClientSessions.COsdWatermark*)d, (uint)*(int*)((nint)(void*)b + 4));
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((nint)(void*)b + 8))
        {
            c = (uint)*(int*)((nint)(void*)b + 4);
            if (nNewSize > c)
            {
                ConstructOsdWatermarks((int)(c * 12u) + *(int*)b, nNewSize - c);
            }
            else if (c > nNewSize)
            {
                DestructOsdWatermarks((ClientSessions.COsdWatermark*)((int)(nNewSize * 12u) + *(int*)b), c - nNewSize);
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureOsdWatermarkCapacity(b, nNewSize))
            {
                return false;
            }
            c = (uint)*(int*)((nint)(void*)b + 4);
            ConstructOsdWatermarks((int)(c * 12u) + *(int*)b, nNewSize - c);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Like DestructResourceIcons, this handles only the field at offset 8 of each 12-byte entry,
    /// passing that value minus 16 to ReleaseStringData.
    /// </summary>
    internal static unsafe void DestructOsdWatermarks(
                              ClientSessions.COsdWatermark* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            ClientSessions.COsdWatermark* value = (ClientSessions.COsdWatermark*)((nint)(void*)pElements + 8);
            uint i = nElements;
            do
            {
                ReleaseStringData(*(int*)value - 16);
                value = (ClientSessions.COsdWatermark*)((nint)(void*)value + 12);
                i = i - 1u;
            }
            while (i > 0u);
        }
    }

    /// <summary>
    /// This follows the same resize rules as SetSecurityActionCount but with a 32-byte stride. For
    /// example, growing in place from 0 to 2 passes the base address and 2 elements to ConstructControlPanelItems.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetControlPanelItemCount(NativeLists.ControlPanelItemArray* b, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint c;
        if (nNewSize == 0u)
        {
            uint d = (uint)*(int*)b;
            if (d != 0u)
            {
                DestructControlPanelItems((ClientSessions.CControlPanelItem*)d, (uint)*(int*)((nint)(void*)b + 4));
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)*(int*)((nint)(void*)b + 8))
        {
            c = (uint)*(int*)((nint)(void*)b + 4);
            if (nNewSize > c)
            {
                ConstructControlPanelItems((int)(c * 32u) + *(int*)b, nNewSize - c);
            }
            else if (c > nNewSize)
            {
                DestructControlPanelItems((ClientSessions.CControlPanelItem*)((int)(nNewSize * 32u) + *(int*)b), c - nNewSize);
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureControlPanelItemCapacity(b, nNewSize))
            {
                return false;
            }
            c = (uint)*(int*)((nint)(void*)b + 4);
            ConstructControlPanelItems((int)(c * 32u) + *(int*)b, nNewSize - c);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Destructs nElements consecutive 32-byte entries in place. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructControlPanelItems(
                              ClientSessions.CControlPanelItem* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            uint b;
            ClientSessions.CControlPanelItem* value = pElements;
            b = nElements;
            do
            {
                DestructControlPanelItem(value);
                value = (ClientSessions.CControlPanelItem*)((nint)(void*)value + 32);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// Stores the three load factors at +12, +16 and +20, then calls UpdateInstallationPackageHashSizes. If bRehashNow is set and
    /// the count at +4 lies outside the limits at +24 and +28, the table is rehashed immediately
    /// using the bin count from PickBinCount.
    /// </summary>
    internal static unsafe void InitInstallationPackageMap(NativeLists.InstallationPackageHashTable* b,
                              float fOptimalLoad,
                              float fLoThreshold,
                              float fHiThreshold,
                              [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRehashNow)
    {
        *(float*)((nint)(void*)b + 12) = fOptimalLoad;
        *(float*)((nint)(void*)b + 16) = fLoThreshold;
        *(float*)((nint)(void*)b + 20) = fHiThreshold;
        // UpdateInstallationPackageHashSizes runs after the three factors are written, so it sees the new values.
        UpdateInstallationPackageHashSizes(b);
        if (bRehashNow)
        {
            uint c = (uint)*(int*)((nint)(void*)b + 4);
            // A rehash happens only when the count is above the value at +24 or below the value at
            // +28. A count exactly on either limit leaves the table as it is.
            if (c > (uint)*(int*)((nint)(void*)b + 24) || c < (uint)*(int*)((nint)(void*)b + 28))
            {
                SetHashTableSize(b, PickBinCount(b, c));
            }
        }
    }

    /// <summary>
    /// Follows the pointer at +28 from pNode until the next one equals the end value stored at b +
    /// 20, and returns the last node reached before that. A null pNode, or a pNode equal to the end
    /// value, returns null.
    /// </summary>
    internal static unsafe NativeLists.InstallationPackageTree.CNode* FindNextNode(
                              NativeLists.InstallationPackageTree* b,
                              NativeLists.InstallationPackageTree.CNode* pNode)
    {
        if (pNode != (NativeLists.InstallationPackageTree.CNode*) 0)
        {
            NativeLists.InstallationPackageTree.CNode* pNode2;
            uint num;
            uint num2 = (uint)*(int*)((nint)(void*)b + 20);
            // The end value at b + 20 marks "no node". Starting from it would walk through memory
            // that is not a node.
            if ((uint)pNode == num2)
            {
                return (NativeLists.InstallationPackageTree.CNode*) 0;
            }
            pNode2 = pNode;
            while (true)
            {
                num = (uint)*(int*)((nint)(void*)pNode2 + 28);
                if (num == num2)
                {
                    break;
                }
                pNode2 = (NativeLists.InstallationPackageTree.CNode*)num;
            }
            return pNode2;
        }
        return (NativeLists.InstallationPackageTree.CNode*) 0;
    }

    /// <summary>
    /// Binary search keyed on the first int of the node and of the key. The left child is at +28
    /// and the right child at +32, and the walk stops at the end value at b + 20. When there are
    /// duplicates, the last equal node in successor order is returned. If there is no match, the
    /// result is null.
    /// </summary>
    internal static unsafe NativeLists.InstallationPackageTree.CNode* FindInstallationPackage(NativeLists.InstallationPackageTree* b, CentralServer.InstallationPackageType* key)
    {
        NativeLists.InstallationPackageTree.CNode* pNode;
        NativeLists.InstallationPackageTree.CNode* pNode3;
        NativeLists.InstallationPackageTree.CNode* pNode2 = (NativeLists.InstallationPackageTree.CNode*) 0;
        pNode = (NativeLists.InstallationPackageTree.CNode*) (*((int*) b));
        int num;
        int keyValue;
        uint num3 = (uint) (*((int*) b + 0x00000005));
        // The loop exits when a match is found, so pNode2 holds the first equal node met on the
        // way down, not necessarily the last one.
        while ((uint)pNode != num3 && pNode2 == (NativeLists.InstallationPackageTree.CNode*) 0)
        {
            keyValue = *(int*)key;
            num = *(int*)pNode;
            if (keyValue < num)
            {
                pNode = (NativeLists.InstallationPackageTree.CNode*) (*((int*) pNode + 0x00000007));
            }
            else if (keyValue > num)
            {
                pNode = (NativeLists.InstallationPackageTree.CNode*) (*((int*) pNode + 0x00000008));
            }
            else
            {
                pNode2 = pNode;
            }
        }
        if (pNode2 == (NativeLists.InstallationPackageTree.CNode*) 0)
        {
            return (NativeLists.InstallationPackageTree.CNode*) 0;
        }
        // The search continues through NextInstallationPackageNode successors while the key still matches, so equal keys
        // resolve to the last of the run. For example, with keys 3, 5, 5, 5, 7 the third 5 is
        // returned.
        pNode3 = NextInstallationPackageNode(b, pNode2);
        while (pNode3 != (NativeLists.InstallationPackageTree.CNode*) 0 && *(int*)key == *((int*) pNode3))
        {
            pNode2 = pNode3;
            pNode3 = NextInstallationPackageNode(b, pNode3);
        }
        return pNode2;
    }

    /// <summary>
    /// Same search as FindInstallationPackage but ordered by CompareGuids. The left child is at +24
    /// and the right child at +28. The end value is read through b + 20.
    /// </summary>
    internal static unsafe NativeLists.GuidKeyMap.CNode* FindGuidNode(NativeLists.GuidKeyMap* b, _GUID* key)
    {
        NativeLists.GuidKeyMap.CNode* pNode;
        NativeLists.GuidKeyMap.CNode* pNode3;
        NativeLists.GuidKeyMap.CNode* pNode2 = (NativeLists.GuidKeyMap.CNode*) 0;
        pNode = (NativeLists.GuidKeyMap.CNode*) (*((int*) b));
        int num;
        NativeLists.GuidKeyMap* pNode4 = (NativeLists.GuidKeyMap*) ((nint)(void*)b + 20);
        while ((int)pNode != *((int*) pNode4) && pNode2 == (NativeLists.GuidKeyMap.CNode*) 0)
        {
            // The key is passed first, so a negative result means the key sorts before the node
            // and the search goes left.
            num = CompareGuids(key, (_GUID*)pNode);

            if (num == 0)
            {
                pNode2 = pNode;
            }
            else if (num < 0)
            {
                pNode = (NativeLists.GuidKeyMap.CNode*)(*((int*)pNode + 0x00000006));
            }
            else
            {
                pNode = (NativeLists.GuidKeyMap.CNode*)(*((int*)pNode + 0x00000007));
            }
        }
        if (pNode2 == (NativeLists.GuidKeyMap.CNode*) 0)
        {
            return (NativeLists.GuidKeyMap.CNode*) 0;
        }
        pNode3 = NextGuidMapNode(b, pNode2);
        // Equality for the duplicate run uses IsEqualGUID, not CompareGuids. Both must agree on
        // what counts as equal for the run to end where the ordering expects.
        while (pNode3 != (NativeLists.GuidKeyMap.CNode*) 0 && IsEqualGUID(key, (_GUID*)pNode3) != 0)
        {
            pNode2 = pNode3;
            pNode3 = NextGuidMapNode(b, pNode3);
        }
        return pNode2;
    }

    /// <summary>
    /// This follows the same resize rules as SetSecurityActionCount but with an 8-byte stride. The
    /// element teardown is written inline, calling DestroyVcaClassInfo(element, 0) for each element.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetVcaClassInfoCount(NativeLists.VcaClassInfoArray* b, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)(void*)b + 12) = nGrowBy;
        }
        uint num;
        uint num3;
        uint num2;
        OpenVcaEngineDetector.CVcaClassInfo* value2;
        uint num4;
        uint num5;
        OpenVcaEngineDetector.CVcaClassInfo* value3;
        if (nNewSize == 0u)
        {
            num5 = (uint)(*(int*)b);
            if (num5 != 0u)
            {
                num4 = (uint)(*(int*)((nint)(void*)b + 4));
                OpenVcaEngineDetector.CVcaClassInfo* ptr3 = (OpenVcaEngineDetector.CVcaClassInfo*)num5;
                if (0u < num4)
                {
                    value3 = ptr3;
                    num3 = num4;
                    do
                    {
                        // The second argument 0 is passed to every DestroyVcaClassInfo call in both teardown
                        // loops.
                        DestroyVcaClassInfo(value3, 0u);
                        value3 = (OpenVcaEngineDetector.CVcaClassInfo*)((nint)(void*)value3 + 8);
                        num3 = num3 - 1u;
                    }
                    while (num3 > 0u);
                }
                // The block is freed only after every counted element has gone through DestroyVcaClassInfo.
                free((void*)*(int*)b);
                *(int*)b = 0;
            }
            *(int*)((nint)(void*)b + 4) = 0;
            *(int*)((nint)(void*)b + 8) = 0;
        }
        else if (nNewSize <= (uint)(*(int*)((nint)(void*)b + 8)))
        {
            num = (uint)(*(int*)((nint)(void*)b + 4));
            if (nNewSize > num)
            {
                ConstructVcaClassInfos((int)(num * 8u) + *(int*)b, nNewSize - num);
            }
            else if (num > nNewSize)
            {
                num2 = num - nNewSize;
                // The first dropped element is at base + nNewSize * 8. For example, shrinking from
                // 6 to 2 starts at base + 16 and tears down 4 elements.
                OpenVcaEngineDetector.CVcaClassInfo* value = (OpenVcaEngineDetector.CVcaClassInfo*)((int)(nNewSize * 8u) + *(int*)b);
                if (0u < num2)
                {
                    value2 = value;
                    num3 = num2;
                    do
                    {
                        DestroyVcaClassInfo(value2, 0u);
                        value2 = (OpenVcaEngineDetector.CVcaClassInfo*)((nint)(void*)value2 + 8);
                        num3 = num3 - 1u;
                    }
                    while (num3 > 0u);
                }
            }
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        else
        {
            if (!EnsureVcaClassInfoCapacity(b, nNewSize))
            {
                return false;
            }
            num = (uint)(*(int*)((nint)(void*)b + 4));
            ConstructVcaClassInfos((int)(num * 8u) + *(int*)b, nNewSize - num);
            *(int*)((nint)(void*)b + 4) = (int)nNewSize;
        }
        return true;
    }

    /// <summary>
    /// Destructs nElements consecutive 12-byte entries in place. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructCamioBoxes(CentralServer.CCamioBox* pElements, uint nElements)
    {
        if (0u < nElements)
        {
            uint b;
            CentralServer.CCamioBox* value = pElements;
            b = nElements;
            do
            {
                DestructCloudAnalyticsBox(value);
                value = (CentralServer.CCamioBox*)((nint)(void*)value + 12);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// Binary search keyed on the string pointer at offset 0 of each node, compared with _mbscmp.
    /// The left child is at +12 and the right child at +16. Among equal keys, the last one in NextStringTreeNode
    /// successor order is returned, and null is returned if there is no match.
    /// </summary>
    internal static unsafe NativeLists.StringKeyTree.CNode* FindStringNode(NativeLists.StringKeyTree* b, sbyte* key)
    {
        NativeLists.StringKeyTree.CNode* pNode;
        NativeLists.StringKeyTree.CNode* pNode3;
        NativeLists.StringKeyTree.CNode* pNode2 = (NativeLists.StringKeyTree.CNode*) 0;
        pNode = (NativeLists.StringKeyTree.CNode*) (*((int*) b));
        int num;
        NativeLists.StringKeyTree* cal1 = (NativeLists.StringKeyTree*) ((nint)(void*)b + 20);
        while ((int)pNode != *((int*) cal1) && pNode2 == (NativeLists.StringKeyTree.CNode*) 0)
        {
            sbyte* num3 = (sbyte*) (*(int*) pNode);
            // _mbscmp compares as multibyte characters under the current code page. The tree's
            // ordering must have been built with the same comparison for the search to find
            // matches.
            num = _mbscmp((byte*) key, (byte*) num3);
            if (num == 0)
            {
                pNode2 = pNode;
            }
            else if (num < 0)
            {
                pNode = (NativeLists.StringKeyTree.CNode*) (*((int*) pNode + 0x00000003));
            }
            else
            {
                pNode = (NativeLists.StringKeyTree.CNode*) (*((int*) pNode + 0x00000004));
            }
        }
        if (pNode2 == (NativeLists.StringKeyTree.CNode*) 0)
        {
            return (NativeLists.StringKeyTree.CNode*) 0;
        }
        pNode3 = NextStringTreeNode(b, pNode2);
        while (pNode3 != (NativeLists.StringKeyTree.CNode*) 0)
        {
            sbyte* num2 = (sbyte*) (*(int*) pNode3);
            // The first successor with a different key ends the run, and the last equal node is
            // returned.
            if (_mbscmp((byte*) key, (byte*) num2) != 0)
            {
                return pNode2;
            }
            pNode2 = pNode3;
            pNode3 = NextStringTreeNode(b, pNode3);
        }
        return pNode2;
    }

    /// <summary>
    /// Resets the tree header to empty and stores nBlockSize at +16. Because both the root at 0 and
    /// the end value at +20 become 0, FindStringNode on this tree returns null immediately.
    /// </summary>
    internal static unsafe NativeLists.StringKeyTree* InitStringTree(NativeLists.StringKeyTree* b, uint nBlockSize)
    {
        *(int*)b = 0;
        *(int*)((nint)(void*)b + 4) = 0;
        *(int*)((nint)(void*)b + 8) = 0;
        *(int*)((nint)(void*)b + 12) = 0;
        *(int*)((nint)(void*)b + 16) = (int)nBlockSize;
        *(int*)((nint)(void*)b + 20) = 0;
        return b;
    }

    /// <summary>
    /// Same steps as InitInstallationPackageMap for this table type. The factors are written first,
    /// then UpdateStringMapHashSizes is called, then the table is rehashed through SetHashTableSize and PickBinCount only if bRehashNow is set
    /// and the count at +4 is above +24 or below +28.
    /// </summary>
    internal static unsafe void InitHashTable(NativeLists.HashTable2* b,
                              float fOptimalLoad,
                              float fLoThreshold,
                              float fHiThreshold,
                              [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRehashNow)
    {
        *(float*)((nint)(void*)b + 12) = fOptimalLoad;
        *(float*)((nint)(void*)b + 16) = fLoThreshold;
        *(float*)((nint)(void*)b + 20) = fHiThreshold;
        UpdateStringMapHashSizes(b);
        if (bRehashNow)
        {
            uint c = (uint)*(int*)((nint)(void*)b + 4);
            if (c > (uint)*(int*)((nint)(void*)b + 24) || c < (uint)*(int*)((nint)(void*)b + 28))
            {
                SetHashTableSize(b, PickBinCount(b, c));
            }
        }
    }

    /// <summary>
    /// Destructs nElements consecutive 16-byte entries in place. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructAccessControlEvents(
                              CentralServer.CAccessControlEventDescription* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            uint b;
            CentralServer.CAccessControlEventDescription* value = pElements;
            b = nElements;
            do
            {
                DestructAccessControlEventDescription(value);
                value = (CentralServer.CAccessControlEventDescription*)((nint)(void*)value + 16);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// Destructs nElements consecutive 28-byte entries in place. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestructOpcServerClassData(
                              CentralServer.COpcServerClassData* pElements,
                              uint nElements)
    {
        if (0u < nElements)
        {
            uint b;
            CentralServer.COpcServerClassData* value = pElements;
            b = nElements;
            do
            {
                DestructOpcServerClass(value);
                value = (CentralServer.COpcServerClassData*)((nint)(void*)value + 28);
                b = b - 1u;
            }
            while (b > 0u);
        }
    }

    /// <summary>
    /// All the Release helpers share one rule. The members are always torn down, and bit 0 of A_0
    /// decides whether the object's own memory is also deleted, using the size shown in each
    /// helper. The pointer is returned either way, so the caller must not use it after asking for
    /// deletion.
    /// </summary>
    internal static unsafe void* ReleaseHolder(NativeLists.BufferStorage* b, uint A_0)
    {
        // The pointer stored at offset 0, minus 16, is passed to ReleaseStringData.
        ReleaseStringData(*(int*)b - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 4u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseVariant(NativeLists.CComVariant* b, uint A_0)
    {
        // VariantClear releases whatever the VARIANT holds and resets its type to empty. The 16
        // bytes deleted below match the size of a VARIANT.
        VariantClear((tagVARIANT*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseStorageDiskData(CentralServer.CStorageDiskData* b, uint A_0)
    {
        DestructStorageDiskData(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseDeviceModelData(CentralServer.CDeviceModelData* b, uint A_0)
    {
        DestructDeviceModelData(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 64u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseDeviceDigitalState(CentralServer.CDeviceDigitalStateData* b, uint A_0)
    {
        ReleaseStringData(*(int*)b - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 8u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseResourcesPermission(CentralServer.CResourcesPermissionData* b, uint A_0)
    {
        DestructResourcesPermission(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseVcaCounterValue(CentralServer.CVcaCounterValue* b, uint A_0)
    {
        // Only the field at offset 8 is released. It is passed to ReleaseStringData as its value minus 16.
        NativeLists.ElementHandle* value = (NativeLists.ElementHandle*)((nint)(void*)b + 8);
        ReleaseStringData(*(int*)value - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseOpcClientStatus(CentralServer.COpcClientStatusData* b, uint A_0)
    {
        // Here the field is at offset 12, not 8 as in the neighbouring helpers.
        NativeLists.ElementHandle* value = (NativeLists.ElementHandle*)((nint)(void*)b + 12);
        ReleaseStringData(*(int*)value - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseIndicatorStatus(CentralServer.CIndicatorStatusData* b, uint A_0)
    {
        NativeLists.ElementHandle* value = (NativeLists.ElementHandle*)((nint)(void*)b + 8);
        ReleaseStringData(*(int*)value - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseAccessControlStatusDescription(
                           CentralServer.AccessControls.CAccessControlStatusData.CDescription* b,
                           uint A_0)
    {
        DestructAccessControlStatusDescription(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseAccessControlAction(
                           CentralServer.AccessControls.CAccessControlAction* b,
                           uint A_0)
    {
        DestructAccessControlAction(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 40u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseAccessControlParameter(
                           CentralServer.AccessControls.CAccessControlParameter* b,
                           uint A_0)
    {
        DestructAccessControlParameter(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 24u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseAccessControlStatus(
                           CentralServer.AccessControls.CAccessControlStatus* b,
                           uint A_0)
    {
        DestructAccessControlStatus(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseArchiveChannelStatistic(CentralServer.CArchiveStatisticData.CChannel* b, uint A_0)
    {
        DestructArchiveChannelStatistic(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 28u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseArchiveStorageStatistic(CentralServer.CArchiveStatisticData.CStorage* b, uint A_0)
    {
        DestructArchiveStorageStatistic(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 40u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseArchiveServerStatistic(CentralServer.CArchiveStatisticData.CServer* b, uint A_0)
    {
        // The VARIANT member starts at offset 8, so the object's first 8 bytes are not cleared.
        VariantClear((tagVARIANT*)((nint)(void*)b + 8));
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 24u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseObjectList(CentralServer.CObjectListData* b, uint A_0)
    {
        DestructObjectListData(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 36u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseArchiveRelation(ClientSessions.CArchiveRelationData* b, uint A_0)
    {
        NativeLists.BufferStorage* root = (NativeLists.BufferStorage*)((nint)(void*)b + 4);
        ReleaseStringData(*(int*)root - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseArchiveStream(ClientSessions.CArchiveStreamData* b, uint A_0)
    {
        DestructArchiveStream(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseUserSessionStatus(ClientSessions.CUserSessionStatusData* b, uint A_0)
    {
        DestructUserSessionStatus(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 104u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseServerStatus(Installation.CServerStatusData* b, uint A_0)
    {
        DestructInstallServerStatus(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 60u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseRequestOperation(CentralServer.CRequestOperationData* b, uint A_0)
    {
        // The VARIANT member at offset 8 is cleared. The same layout is relied on when these
        // records are destructed as an array inside ReleaseUpdateRequest.
        VariantClear((tagVARIANT*)((nint)(void*)b + 8));
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseUpdateRequest(CentralServer.CUpdateRequestData* b, uint A_0)
    {
        // The embedded array header starts at offset 0, with the element pointer at 0 and the
        // count at 4. A null element pointer skips both the destruct step and the free.
        uint num = (uint)(*(int*)b);
        if (num != 0u)
        {
            // Elements are destructed before their block is freed, and only the counted ones are
            // touched.
            DestructRequestOperations((CentralServer.CRequestOperationData*)num, (uint)*(int*)((nint)(void*)b + 4));
            free((void*)*(int*)b);
        }
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseUpdateResult(CentralServer.CUpdateResultData* b, uint A_0)
    {
        // The record is passed to ClearIdentifierMap viewed as an IdentifierHashMap.
        ClearIdentifierMap((NativeLists.IdentifierHashMap*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 56u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseStatusProblem(CentralServer.CStatusProblem* b, uint A_0)
    {
        NativeLists.ElementHandle* value = (NativeLists.ElementHandle*)((nint)(void*)b + 8);
        ReleaseStringData(*(int*)value - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 12u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseReportStatus(CentralServer.CReportStatusData* b, uint A_0)
    {
        NativeLists.ElementHandle* value = (NativeLists.ElementHandle*)((nint)(void*)b + 32);
        ReleaseStringData(*(int*)value - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 40u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseGenericStatus(CentralServer.CGenericStatus* b, uint A_0)
    {
        // The embedded array of status problems starts at offset 16, with its pointer at 0 and
        // count at 4 relative to that. ReleaseDataSourceStatus uses the same offset, but that
        // object is deleted with 40 bytes instead of 32.
        NativeLists.ByteBuffer* ptr = (NativeLists.ByteBuffer*)((nint)(void*)b + 16);
        uint num = (uint)(*(int*)ptr);
        if (num != 0u)
        {
            DestructStatusProblems((CentralServer.CStatusProblem*)num, (uint)*(int*)((nint)(void*)ptr + 4));
            free((void*)*(int*)ptr);
        }
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 32u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseDataSourceStatus(DataSources.CDataSourceStatus* b, uint A_0)
    {
        NativeLists.ByteBuffer* ptr = (NativeLists.ByteBuffer*)((nint)(void*)b + 16);
        uint num = (uint)(*(int*)ptr);
        if (num != 0u)
        {
            DestructStatusProblems((CentralServer.CStatusProblem*)num, (uint)*(int*)((nint)(void*)ptr + 4));
            free((void*)*(int*)ptr);
        }
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 40u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseCentralServerStatus(CentralServer.CServerStatusData* b, uint A_0)
    {
        DestructCentralServerStatus(b);
        if ((A_0 & 1u) != 0u)
        {
            // This is the largest record handled here, and all of its members are released by DestructCentralServerStatus
            // before the 520-byte block is deleted.
            delete((void*)b, 520u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseChannel(AutoDiscovery.CChannel* b, uint A_0)
    {
        // The field at offset 4, minus 16, is passed to ReleaseStringData. The object is 8 bytes in total.
        NativeLists.ElementHandle* value = (NativeLists.ElementHandle*)((nint)(void*)b + 4);
        ReleaseStringData(*(int*)value - 16);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 8u);
        }
        return (void*)b;
    }

    internal static unsafe void* ReleaseDetectedModel(AutoDiscovery.CDetectedModel* b, uint A_0)
    {
        DestructDetectedModel(b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 72u);
        }
        return (void*)b;
    }
}
