using NativeLists;

/// <summary>
/// Destructors of records and of the arrays that hold them. What a record owns follows its copy
/// function: the members copied with AssignStringRef are its strings (the resource part owns the
/// title at +16); everything else is a plain value. An array releases each element and then its
/// block.
/// </summary>
internal partial class Module1
{
    private const int ResourceTitleOffset = 16;

    /// <summary>The element block of an array; null when it has none.</summary>
    private static unsafe byte* ArrayData(void* array)
    {
        return *(byte**)array;
    }

    private static unsafe uint ArrayCount(void* array)
    {
        return *(uint*)((byte*)array + 4);
    }

    /// <summary>Access-control item (see CopySecurityItem): the strings at +36 and +16.</summary>
    internal static unsafe void ResetSecurityItem(ClientSessions.CSecurityItem* item)
    {
        ReleaseStringAt(item, 36);
        ReleaseStringAt(item, ResourceTitleOffset);
    }

    /// <summary>Access-control record (see CopyAccessControlData).</summary>
    internal static unsafe void ReleaseAccessControlData(CentralServer.CAccessControlData* data)
    {
        ReleaseStringAt(data, 68);
        ReleaseStringAt(data, 60);
        ReleaseStringAt(data, 52);
        ReleaseStringAt(data, 48);
        ReleaseStringAt(data, 40);
        ReleaseStringAt(data, ResourceTitleOffset);
    }

    /// <summary>Report configuration (see CopyReportConfigData).</summary>
    internal static unsafe void ReleaseReportConfigData(CentralServer.CReportConfigData* data)
    {
        ReleaseStringAt(data, 52);
        ReleaseStringAt(data, 40);
        ReleaseStringAt(data, ResourceTitleOffset);
    }

    /// <summary>Changed resources: 28-byte records, the resource part and the change type.</summary>
    internal static unsafe void ReleaseAqqData(ResourceArray* array)
    {
        byte* items = ArrayData(array);
        if (items != null)
        {
            for (uint i = 0u; i < ArrayCount(array); i++)
            {
                ReleaseStringAt(items + i * 28u, ResourceTitleOffset);
            }
            free(items);
        }
    }

    /// <summary>Changed layout templates: 60-byte records.</summary>
    internal static unsafe void ReleaseAquData(LayoutTemplateArray* array)
    {
        byte* items = ArrayData(array);
        if (items != null)
        {
            for (uint i = 0u; i < ArrayCount(array); i++)
            {
                ReleaseLayoutTemplateData((ClientSessions.CLayoutTemplateData*)(items + i * 60u));
            }
            free(items);
        }
    }

    /// <summary>Changed layouts: 60-byte records.</summary>
    internal static unsafe void ReleaseAqvData(LayoutArray* array)
    {
        byte* items = ArrayData(array);
        if (items != null)
        {
            for (uint i = 0u; i < ArrayCount(array); i++)
            {
                ReleaseLayoutData((ClientSessions.CLayoutData*)(items + i * 60u));
            }
            free(items);
        }
    }

    /// <summary>Changed video walls: 64-byte records.</summary>
    internal static unsafe void ReleaseAqwData(VideoWallArray* array)
    {
        byte* items = ArrayData(array);
        if (items != null)
        {
            for (uint i = 0u; i < ArrayCount(array); i++)
            {
                ReleaseVideoWallData((ClientSessions.CVideoWallData*)(items + i * 64u));
            }
            free(items);
        }
    }

    /// <summary>Changed access-control items: 40-byte records.</summary>
    internal static unsafe void ReleaseAccessControlItemArray(AccessControlItemArray* array)
    {
        byte* items = ArrayData(array);
        if (items != null)
        {
            for (uint i = 0u; i < ArrayCount(array); i++)
            {
                ResetSecurityItem((ClientSessions.CSecurityItem*)(items + i * 40u));
            }
            free(items);
        }
    }

    /// <summary>
    /// Changed client units: 36-byte records (see CopyClientUnitData), the configuration text at
    /// +32 and the title.
    /// </summary>
    internal static unsafe void ReleaseClientUnitArray(ClientUnitArray* array)
    {
        byte* items = ArrayData(array);
        if (items != null)
        {
            for (uint i = 0u; i < ArrayCount(array); i++)
            {
                byte* item = items + i * 36u;
                ReleaseStringAt(item, 32);
                ReleaseStringAt(item, ResourceTitleOffset);
            }
            free(items);
        }
    }

    /// <summary>Camera events: the array's own resize to zero destructs and frees them.</summary>
    internal static unsafe void ReleaseArsData(CamioEventArray* array)
    {
        ResizeEventList(array, 0u, -1);
    }

    internal static unsafe void ReleaseBzvData(VcaClassInfoArray* array)
    {
        SetVcaClassInfoCount(array, 0u, -1);
    }

    internal static unsafe void ReleaseCredentialArrayBuffer(CredentialArrayBuffer* array)
    {
        ResizeCredentialArray(array, 0u, -1);
    }

    /// <summary>A block of plain bytes: one free.</summary>
    internal static unsafe void ReleaseByteSpan(ByteSpan* span)
    {
        void* data = *(void**)span;
        if (data != null)
        {
            free(data);
        }
    }
}
