/*
 * Gives raw, offset-based access to native list buffers, resource handles and resource records,
 * with no field definitions of its own. Item counts and list sizes are read as 32-bit ints at
 * fixed byte offsets, most often offset 4. Lists are emptied either from the tail or by a resize
 * to zero, and single elements are fetched by a bounds-checked index. Each resource handle family
 * returns fixed answers and forwards variant filling to an embedded structure at offset 4. Record
 * copies copy the shared base through CopyResourceData, then copy scalars, strings, variants and
 * lists offset by offset, guarding nested objects against copying onto themselves.
 */
using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;
using DataHelpers;
using ViewPortParameters;

internal partial class Module1
{
    /// <summary>
    /// Reads the item count as the 32-bit int at byte offset 4 of the header, so a header whose
    /// field at that offset is zero reports no items.
    /// </summary>
    internal unsafe static int GetItemCount(ItemHeader* self)
    {
        return *((int*)((long)self + 4L));
    }

    /// <summary>
    /// Hands FillVariantList the structure embedded at offset 4, the same address GetItemCount
    /// reads its count from, so filling from the variant is what sets that count.
    /// </summary>
    internal unsafe static void FillFromVariant(ItemHeader* self, CComVariant* variant)
    {
        FillVariantList((VariantListHandle*)((long)self + 4L), (CComVariantArray*)variant);
    }

    /// <summary>
    /// Returns the same type code for every header, whatever its contents.
    /// </summary>
    internal unsafe static OBJECT_TYPE GetTypeCode(ItemHeader* self)
    {
        return OBJECT_TYPE.OBJECT_ITEM;
    }

    /// <summary>
    /// Empties the list in one of two ways: with bKeepBuffer set it removes elements one at a time
    /// through RemovePointsAt, otherwise it calls ResizePointList once with 0 and -1.
    /// </summary>
    internal unsafe static void ClearItemBuffer(ItemBufferHandle* self, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
    {
        if (bKeepBuffer)
        {
            // The element count lives at offset 4; it is re-read on every pass because each
            // removal is expected to lower it.
            ItemBufferHandle* countField = (ItemBufferHandle*)((long)self + 4L);
            uint count;
            while (true)
            {
                count = (uint)(*((int*)countField));
                if (count == 0u)
                {
                    break;
                }
                // Always takes from the tail: with a count of 3 the calls go to indexes 2, 1 and
                // 0, and the loop stops when the count reads 0, so an empty list makes no calls at
                // all.
                RemovePointsAt((ItemBuffer*)self, count - 1u, 1u);
            }
        }
        else
        {
            // A single resize to zero replaces the element-by-element loop, so RemovePointsAt is
            // never called on this path.
            ResizePointList((ItemBuffer*)self, 0u, -1);
        }
    }

    /// <summary>
    /// Looks up one 40-byte preset, using the index from GetPresetIndex, the element base pointer
    /// at offset 0 and the count at offset 4.
    /// </summary>
    internal unsafe static CDigitalPtzPreset* GetPresetAt(PresetList2* self)
    {
        uint index = GetPresetIndex((PresetList*)self);
        // The comparison is unsigned, so any index equal to or above the count is rejected; with a
        // count of 0 every index fails and goes to ThrowHResult with E_INVALIDARG.
        if (index >= (uint)(*((int*)((long)self + 4L))))
        {
            ThrowHResult(E_INVALIDARG);
        }
        // Address is base plus index times 40: index 3 lands 120 bytes past the pointer stored at
        // offset 0.
        return (CDigitalPtzPreset*)((int)(index * 40u) + *((int*)self));
    }

    /// <summary>
    /// Passes the handle's first int, the stored array value, to DestroySafeArray; the handle
    /// itself is not cleared afterwards.
    /// </summary>
    internal unsafe static void FreeVariantArray(CComVariantArray.SafeArrayHandle* self)
    {
        DestroySafeArray(*((int*)self));
    }

    /// <summary>
    /// Works like ClearItemBuffer, but for indicator states: with bKeepBuffer set it removes from
    /// the tail until the count at offset 4 reaches 0, otherwise it resizes to 0 with -1.
    /// </summary>
    internal unsafe static void ClearChannelBuffer(ChannelBufferHandle* self, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
    {
        if (bKeepBuffer)
        {
            ChannelBufferHandle* countField = (ChannelBufferHandle*)((long)self + 4L);
            uint count;
            while (true)
            {
                count = (uint)(*((int*)countField));
                if (count == 0u)
                {
                    break;
                }
                // Removes the last element on each pass; index count - 1 is never out of range,
                // because the loop has just seen a nonzero count.
                RemoveIndicatorStatesAt((ChannelBuffer*)self, count - 1u, 1u);
            }
        }
        else
        {
            ResizeIndicatorStateList((ChannelBuffer*)self, 0u, -1);
        }
    }

    /// <summary>
    /// Answers false for every resource id, so a caller cannot find any resource through this
    /// handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasResource(ResourceHandle* self, int nResourceId)
    {
        return false;
    }

    /// <summary>
    /// Always reports the resource as not empty, even when its size field is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsResourceEmpty(ResourceHandle* self)
    {
        return false;
    }

    /// <summary>
    /// Has no effect; the handle's fields keep their values.
    /// </summary>
    internal unsafe static void ResetResource(ResourceHandle* self)
    {
    }

    /// <summary>
    /// Flags are the 32-bit int at offset 8, just past the size at offset 4.
    /// </summary>
    internal unsafe static int GetResourceFlags(ResourceHandle* self)
    {
        return *((int*)((long)self + 8L));
    }

    /// <summary>
    /// Always yields a null data pointer, so a caller must check for null before using the result.
    /// </summary>
    internal unsafe static CResourceData* GetResourceData(ResourceHandle* self)
    {
        return (CResourceData*)0;
    }

    /// <summary>
    /// Size is the int at offset 4, which is also the start of the structure
    /// FillResourceFromVariant fills.
    /// </summary>
    internal unsafe static int GetResourceSize(ResourceHandle* self)
    {
        return *((int*)((long)self + 4L));
    }

    /// <summary>
    /// Fills the channel variant data embedded at offset 4 from the variant, reinterpreted as a
    /// variant array.
    /// </summary>
    internal unsafe static void FillResourceFromVariant(ResourceHandle* self, CComVariant* variant)
    {
        FillChannelVariantData((ChannelVariantData2*)((long)self + 4L), (CComVariantArray*)variant);
    }

    internal unsafe static OBJECT_TYPE GetResourceTypeCode(ResourceHandle* self)
    {
        return OBJECT_TYPE.OBJECT_RESOURCE;
    }

    /// <summary>
    /// Zeroes the six 32-bit fields at offsets 0 to 20, except the one at offset 16, which is set
    /// to 10, and returns the same pointer so the call can be chained.
    /// </summary>
    internal unsafe static ArchiveBlock* InitializeBuffer(ArchiveBlock* self)
    {
        *(int*)self = 0;
        *((int*)((long)self + 4L)) = 0;
        *((int*)((long)self + 8L)) = 0;
        *((int*)((long)self + 12L)) = 0;
        *((int*)((long)self + 16L)) = 10;
        *((int*)((long)self + 20L)) = 0;
        return self;
    }

    /// <summary>
    /// Uses the same two-way clear as the other buffers, for video wall items; CopyVideoWallData
    /// calls it with bKeepBuffer false before copying a list in.
    /// </summary>
    internal unsafe static void ClearVideoWallBuffer(ListBuffer* self, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
    {
        if (bKeepBuffer)
        {
            ListBuffer* countField = (ListBuffer*)((long)self + 4L);
            uint count;
            while (true)
            {
                count = (uint)(*((int*)countField));
                if (count == 0u)
                {
                    break;
                }
                RemoveVideoWallItemsAt((VideoWallItems*)self, count - 1u, 1u);
            }
        }
        else
        {
            ResizeVideoWallItems((VideoWallItems*)self, 0u, -1);
        }
    }

    /// <summary>
    /// Clears view ports: with bKeepBuffer set it removes from the tail until the count at offset 4
    /// is 0, otherwise it resizes the array to 0 with -1.
    /// </summary>
    internal unsafe static void ClearNetworkBuffer(NetworkBuffer* self, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
    {
        if (bKeepBuffer)
        {
            NetworkBuffer* countField = (NetworkBuffer*)((long)self + 4L);
            uint count;
            while (true)
            {
                count = (uint)(*((int*)countField));
                if (count == 0u)
                {
                    break;
                }
                RemoveViewPortsAt((LayoutViewPortArray*)self, count - 1u, 1u);
            }
        }
        else
        {
            ResizeViewPortArray((LayoutViewPortArray*)self, 0u, -1);
        }
    }

    /// <summary>
    /// Icon handles answer like ResourceHandle: no id is ever found, they are never empty, reset
    /// does nothing and the data pointer is null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasResourceAlt(ResourceIconHandle* self, int nResourceId)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsResourceEmptyAlt(ResourceIconHandle* self)
    {
        return false;
    }

    internal unsafe static void ResetResourceAlt(ResourceIconHandle* self)
    {
    }

    /// <summary>
    /// Reads flags from offset 8 and size from offset 4, the same layout ResourceHandle uses.
    /// </summary>
    internal unsafe static int GetResourceFlagsAlt(ResourceIconHandle* self)
    {
        return *((int*)((long)self + 8L));
    }

    internal unsafe static CResourceData* GetResourceDataAlt(ResourceIconHandle* self)
    {
        return (CResourceData*)0;
    }

    internal unsafe static int GetResourceSizeAlt(ResourceIconHandle* self)
    {
        return *((int*)((long)self + 4L));
    }

    /// <summary>
    /// The embedded structure at offset 4 is filled as an event action rule, not as channel data.
    /// </summary>
    internal unsafe static void FillResourceFromVariantAlt(ResourceIconHandle* self, CComVariant* variant)
    {
        FillEventActionRule((EventActionRuleNativeStruct*)((long)self + 4L), (CComVariantArray*)variant);
    }

    internal unsafe static OBJECT_TYPE GetResourceTypeCodeAlt(ResourceIconHandle* self)
    {
        return OBJECT_TYPE.OBJECT_RESOURCE_ICON;
    }

    /// <summary>
    /// These handles share the fixed answers, but their flags sit at offset 16 instead of 8.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasResourceB(QuickAccessHandle* self, int nResourceId)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsResourceEmptyB(QuickAccessHandle* self)
    {
        return false;
    }

    internal unsafe static void ResetResourceB(QuickAccessHandle* self)
    {
    }

    /// <summary>
    /// Offset 16 is read here, so offsets 8 and 12 are never used as flags for this handle type.
    /// </summary>
    internal unsafe static int GetResourceFlagsB(QuickAccessHandle* self)
    {
        return *((int*)((long)self + 16L));
    }

    internal unsafe static CResourceData* GetResourceDataB(QuickAccessHandle* self)
    {
        return (CResourceData*)0;
    }

    internal unsafe static int GetResourceSizeB(QuickAccessHandle* self)
    {
        return *((int*)((long)self + 4L));
    }

    internal unsafe static void FillResourceFromVariantB(QuickAccessHandle* self, CComVariant* variant)
    {
        // Fills the variant list embedded at offset 4, the same address GetResourceSizeB reads.
        FillVariantListC((VariantListHandleC*)((long)self + 4L), (CComVariantArray*)variant);
    }

    internal unsafe static OBJECT_TYPE GetResourceTypeCodeB(QuickAccessHandle* self)
    {
        return OBJECT_TYPE.OBJECT_QUICK_ACCESS_ITEM;
    }

    /// <summary>
    /// Clears digital outputs either by removing from the tail until the count at offset 4 reads 0
    /// (bKeepBuffer set) or by resizing to 0 with -1.
    /// </summary>
    internal unsafe static void ClearDigitalOutputBuffer(DigitalOutputBuffer* self, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
    {
        if (bKeepBuffer)
        {
            DigitalOutputBuffer* countField = (DigitalOutputBuffer*)((long)self + 4L);
            uint count;
            while (true)
            {
                count = (uint)(*((int*)countField));
                if (count == 0u)
                {
                    break;
                }
                RemoveDigitalOutputsAt((DigitalOutputItems*)self, count - 1u, 1u);
            }
        }
        else
        {
            ResizeDigitalOutputItems((DigitalOutputItems*)self, 0u, -1);
        }
    }

    /// <summary>
    /// Bounds-checked lookup of one 52-byte digital output record, indexed by
    /// GetDigitalOutputIndex.
    /// </summary>
    internal unsafe static CDeviceDigitalOutputData* GetDigitalOutputAt(DigitalOutputBuffer* self)
    {
        uint index = GetDigitalOutputIndex((DigitalOutputItems*)self);
        // Any index equal to or above the count at offset 4 goes to ThrowHResult with
        // E_INVALIDARG, so a count of 0 rejects every index.
        if (index >= (uint)(*((int*)((long)self + 4L))))
        {
            ThrowHResult(E_INVALIDARG);
        }
        // Stride is 52 bytes: index 2 lands 104 bytes past the base pointer stored at offset 0.
        return (CDeviceDigitalOutputData*)((int)(index * 52u) + *((int*)self));
    }

    /// <summary>
    /// Clears digital inputs with the same two paths as the output buffer: tail removal when
    /// bKeepBuffer is set, a resize to 0 with -1 otherwise.
    /// </summary>
    internal unsafe static void ClearDigitalInputBuffer(DigitalInputBuffer* self, [MarshalAs(UnmanagedType.U1)] bool bKeepBuffer)
    {
        if (bKeepBuffer)
        {
            DigitalInputBuffer* countField = (DigitalInputBuffer*)((long)self + 4L);
            uint count;
            while (true)
            {
                count = (uint)(*((int*)countField));
                if (count == 0u)
                {
                    break;
                }
                RemoveDigitalInputsAt((DigitalInputItems*)self, count - 1u, 1u);
            }
        }
        else
        {
            ResizeDigitalInputItems((DigitalInputItems*)self, 0u, -1);
        }
    }

    /// <summary>
    /// Bounds-checked lookup of one 16-byte digital input record; the index comes from
    /// GetDigitalInputIndex.
    /// </summary>
    internal unsafe static CChannelDigitalInputData* GetDigitalInputAt(DigitalInputBuffer* self)
    {
        uint index = GetDigitalInputIndex((DigitalInputItems*)self);
        if (index >= (uint)(*((int*)((long)self + 4L))))
        {
            ThrowHResult(E_INVALIDARG);
        }
        // Stride is 16 bytes: index 5 lands 80 bytes past the base pointer, provided the count at
        // offset 4 is at least 6.
        return (CChannelDigitalInputData*)((int)(index * 16u) + *((int*)self));
    }

    /// <summary>
    /// Sets fields the same way InitializeBuffer does: zero at offsets 0 to 20, except 10 at offset
    /// 16, and returns the pointer it was given.
    /// </summary>
    internal unsafe static AuditBlock* InitializeListBuffer(AuditBlock* self)
    {
        *(int*)self = 0;
        *((int*)((long)self + 4L)) = 0;
        *((int*)((long)self + 8L)) = 0;
        *((int*)((long)self + 12L)) = 0;
        *((int*)((long)self + 16L)) = 10;
        *((int*)((long)self + 20L)) = 0;
        return self;
    }

    /// <summary>
    /// Storage directory handles give the same fixed answers, with flags at offset 8 and size at
    /// offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasResourceC(ConfigHandle* self, int nResourceId)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsResourceEmptyC(ConfigHandle* self)
    {
        return false;
    }

    internal unsafe static void ResetResourceC(ConfigHandle* self)
    {
    }

    internal unsafe static int GetResourceFlagsC(ConfigHandle* self)
    {
        return *((int*)((long)self + 8L));
    }

    internal unsafe static CResourceData* GetResourceDataC(ConfigHandle* self)
    {
        return (CResourceData*)0;
    }

    internal unsafe static int GetResourceSizeC(ConfigHandle* self)
    {
        return *((int*)((long)self + 4L));
    }

    /// <summary>
    /// Storage directory fields embedded at offset 4 are filled from the variant.
    /// </summary>
    internal unsafe static void FillResourceFromVariantC(ConfigHandle* self, CComVariant* variant)
    {
        FillStorageDirectoryFields((StorageDirectoryFields*)((long)self + 4L), (CComVariantArray*)variant);
    }

    internal unsafe static OBJECT_TYPE GetResourceTypeCodeC(ConfigHandle* self)
    {
        return OBJECT_TYPE.OBJECT_STORAGE_DIRECTORY;
    }

    /// <summary>
    /// Directory key handles follow the same pattern, with flags at offset 8 and size at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasResourceD(ConfigHandleAlt* self, int nResourceId)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsResourceEmptyD(ConfigHandleAlt* self)
    {
        return false;
    }

    internal unsafe static void ResetResourceD(ConfigHandleAlt* self)
    {
    }

    internal unsafe static int GetResourceFlagsD(ConfigHandleAlt* self)
    {
        return *((int*)((long)self + 8L));
    }

    internal unsafe static CResourceData* GetResourceDataD(ConfigHandleAlt* self)
    {
        return (CResourceData*)0;
    }

    internal unsafe static int GetResourceSizeD(ConfigHandleAlt* self)
    {
        return *((int*)((long)self + 4L));
    }

    internal unsafe static void FillResourceFromVariantD(ConfigHandleAlt* self, CComVariant* variant)
    {
        // The directory key data embedded at offset 4 is what gets filled from the variant.
        FillDirectoryKeyVariantData((DirectoryKeyVariantData*)((long)self + 4L), (CComVariantArray*)variant);
    }

    internal unsafe static OBJECT_TYPE GetResourceTypeCodeD(ConfigHandleAlt* self)
    {
        return OBJECT_TYPE.OBJECT_DIRECTORY_KEY;
    }

    /// <summary>
    /// Service handles return the same fixed answers, read flags at offset 8 and size at offset 4,
    /// and fill a variant list at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasResourceE(ServiceHandle* self, int nResourceId)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsResourceEmptyE(ServiceHandle* self)
    {
        return false;
    }

    internal unsafe static void ResetResourceE(ServiceHandle* self)
    {
    }

    internal unsafe static int GetResourceFlagsE(ServiceHandle* self)
    {
        return *((int*)((long)self + 8L));
    }

    internal unsafe static CResourceData* GetResourceDataE(ServiceHandle* self)
    {
        return (CResourceData*)0;
    }

    internal unsafe static int GetResourceSizeE(ServiceHandle* self)
    {
        return *((int*)((long)self + 4L));
    }

    internal unsafe static void FillResourceFromVariantE(ServiceHandle* self, CComVariant* variant)
    {
        FillVariantListF((VariantListHandleF*)((long)self + 4L), (CComVariantArray*)variant);
    }

    internal unsafe static OBJECT_TYPE GetResourceTypeCodeE(ServiceHandle* self)
    {
        return OBJECT_TYPE.OBJECT_SERVICE;
    }

    /// <summary>
    /// Tag handles return the same fixed answers, but take their flags from offset 12.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasResourceF(TagHandle* self, int nResourceId)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsResourceEmptyF(TagHandle* self)
    {
        return false;
    }

    internal unsafe static void ResetResourceF(TagHandle* self)
    {
    }

    /// <summary>
    /// Offset 12 is read here, so offset 8 is skipped for this handle type.
    /// </summary>
    internal unsafe static int GetResourceFlagsF(TagHandle* self)
    {
        return *((int*)((long)self + 12L));
    }

    internal unsafe static CResourceData* GetResourceDataF(TagHandle* self)
    {
        return (CResourceData*)0;
    }

    internal unsafe static int GetResourceSizeF(TagHandle* self)
    {
        return *((int*)((long)self + 4L));
    }

    internal unsafe static void FillResourceFromVariantF(TagHandle* self, CComVariant* variant)
    {
        // Fills the connection variant data embedded at offset 4.
        FillConnectionVariantData((ConnectionVariantData*)((long)self + 4L), (CComVariantArray*)variant);
    }

    internal unsafe static OBJECT_TYPE GetResourceTypeCodeF(TagHandle* self)
    {
        return OBJECT_TYPE.OBJECT_TAG;
    }

    /// <summary>
    /// Copies a control panel record field by field and returns the target, so the call can be used
    /// like an assignment.
    /// </summary>
    internal unsafe static CControlPanelData* CopyControlPanelData(CControlPanelData* self, CControlPanelData* source)
    {
        // The base part goes first through CopyResourceData; the fields below start at offset 24,
        // right after it.
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        *((int*)((long)self + 32L)) = *((int*)((long)source + 32L));
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        // The string at offset 40 goes through AssignStringRef, not a raw int copy, so it is
        // handled by that helper instead of being copied as a bare value.
        AssignStringRef((StringRef*)((long)self + 40L), (StringRef*)((long)source + 40L));
        return self;
    }

    /// <summary>
    /// Copies from offset 4 onward without calling CopyResourceData, so the first four bytes of the
    /// target are never written.
    /// </summary>
    internal unsafe static CControlPanelItemData* CopyControlPanelItemData(CControlPanelItemData* self, CControlPanelItemData* source)
    {
        *((uint*)((long)self + 4L)) = *((uint*)((long)source + 4L));
        *((uint*)((long)self + 8L)) = *((uint*)((long)source + 8L));
        *((int*)((long)self + 12L)) = *((int*)((long)source + 12L));
        *((int*)((long)self + 16L)) = *((int*)((long)source + 16L));
        // Position at offset 20 and strings at 24 and 32 go through their assign helpers; the
        // plain ints between them are copied raw.
        AssignControlPanelPosition((ControlPanelPosition*)((long)self + 20L), (ControlPanelPosition*)((long)source + 20L));
        AssignStringRef((StringRef*)((long)self + 24L), (StringRef*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        AssignStringRef((StringRef*)((long)self + 32L), (StringRef*)((long)source + 32L));
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        return self;
    }

    /// <summary>
    /// Copies three ints at offsets 4 to 12 and one string at offset 16; offset 0 is left as it
    /// was.
    /// </summary>
    internal unsafe static CResourceIconData* CopyResourceIconData(CResourceIconData* self, CResourceIconData* source)
    {
        *((int*)((long)self + 4L)) = *((int*)((long)source + 4L));
        *((int*)((long)self + 8L)) = *((int*)((long)source + 8L));
        *((int*)((long)self + 12L)) = *((int*)((long)source + 12L));
        AssignStringRef((StringRef*)((long)self + 16L), (StringRef*)((long)source + 16L));
        return self;
    }

    /// <summary>
    /// Uses the same layout and steps as CopyResourceIconData: ints at 4 to 12, a string at 16,
    /// offset 0 untouched.
    /// </summary>
    internal unsafe static CQuickAccessItemData* CopyQuickAccessItemData(CQuickAccessItemData* self, CQuickAccessItemData* source)
    {
        *((int*)((long)self + 4L)) = *((int*)((long)source + 4L));
        *((int*)((long)self + 8L)) = *((int*)((long)source + 8L));
        *((int*)((long)self + 12L)) = *((int*)((long)source + 12L));
        AssignStringRef((StringRef*)((long)self + 16L), (StringRef*)((long)source + 16L));
        return self;
    }

    /// <summary>
    /// Copies the base, two ints, a reference at 32, two ints, seven strings from offset 44 to 68
    /// in 4-byte steps, and a final int at 72.
    /// </summary>
    internal unsafe static COAuth2AuthProviderData* CopyOAuth2AuthProviderData(COAuth2AuthProviderData* self, COAuth2AuthProviderData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        // The reference at offset 32 is copied as a raw 32-bit value, not through an assign
        // helper.
        ReferenceHandle* sourceReference = (ReferenceHandle*)((long)source + 32L);
        ReferenceHandle* targetReference = (ReferenceHandle*)((long)self + 32L);
        // Skips the write when both addresses match, which happens only when a record is copied
        // onto itself.
        if (targetReference != sourceReference)
        {
            *(int*)targetReference = *(int*)sourceReference;
        }
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        *((int*)((long)self + 40L)) = *((int*)((long)source + 40L));
        AssignStringRef((StringRef*)((long)self + 44L), (StringRef*)((long)source + 44L));
        AssignStringRef((StringRef*)((long)self + 48L), (StringRef*)((long)source + 48L));
        AssignStringRef((StringRef*)((long)self + 52L), (StringRef*)((long)source + 52L));
        AssignStringRef((StringRef*)((long)self + 56L), (StringRef*)((long)source + 56L));
        AssignStringRef((StringRef*)((long)self + 60L), (StringRef*)((long)source + 60L));
        AssignStringRef((StringRef*)((long)self + 64L), (StringRef*)((long)source + 64L));
        AssignStringRef((StringRef*)((long)self + 68L), (StringRef*)((long)source + 68L));
        *((int*)((long)self + 72L)) = *((int*)((long)source + 72L));
        return self;
    }

    /// <summary>
    /// After the base, copies ints at 24 and 28 and strings at 32, 36 and 40.
    /// </summary>
    internal unsafe static CTimeSeriesDatabaseData* CopyTimeSeriesDatabaseData(CTimeSeriesDatabaseData* self, CTimeSeriesDatabaseData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        AssignStringRef((StringRef*)((long)self + 32L), (StringRef*)((long)source + 32L));
        AssignStringRef((StringRef*)((long)self + 36L), (StringRef*)((long)source + 36L));
        AssignStringRef((StringRef*)((long)self + 40L), (StringRef*)((long)source + 40L));
        return self;
    }

    /// <summary>
    /// After the base, copies ints at 24 and 28, a string at 32 and an int at 36.
    /// </summary>
    internal unsafe static CTagData* CopyTagData(CTagData* self, CTagData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        AssignStringRef((StringRef*)((long)self + 32L), (StringRef*)((long)source + 32L));
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        return self;
    }

    /// <summary>
    /// After the base, copies ints at 24 and 28 and a single string at 32.
    /// </summary>
    internal unsafe static CClientUnitData* CopyClientUnitData(CClientUnitData* self, CClientUnitData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        AssignStringRef((StringRef*)((long)self + 32L), (StringRef*)((long)source + 32L));
        return self;
    }

    /// <summary>
    /// Copies four ints at offsets 4 to 16 and strings at 20 and 24, without the base copy, so
    /// offset 0 stays unchanged.
    /// </summary>
    internal unsafe static CExternalDatabaseData* CopyExternalDatabaseData(CExternalDatabaseData* self, CExternalDatabaseData* source)
    {
        *((int*)((long)self + 4L)) = *((int*)((long)source + 4L));
        *((int*)((long)self + 8L)) = *((int*)((long)source + 8L));
        *((int*)((long)self + 12L)) = *((int*)((long)source + 12L));
        *((int*)((long)self + 16L)) = *((int*)((long)source + 16L));
        AssignStringRef((StringRef*)((long)self + 20L), (StringRef*)((long)source + 20L));
        AssignStringRef((StringRef*)((long)self + 24L), (StringRef*)((long)source + 24L));
        return self;
    }

    /// <summary>
    /// After the base, copies an int at 24, a string at 28 and an int at 32, then two data buffers
    /// 12 bytes apart at offsets 36 and 48.
    /// </summary>
    internal unsafe static CHttpsCertificateData* CopyHttpsCertificateData(CHttpsCertificateData* self, CHttpsCertificateData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        AssignStringRef((StringRef*)((long)self + 28L), (StringRef*)((long)source + 28L));
        *((int*)((long)self + 32L)) = *((int*)((long)source + 32L));
        // AssignDataBuffer receives the source buffer's first int and the uint 8 bytes further on,
        // offsets 36 and 44, rather than a pointer to the source buffer.
        AssignDataBuffer((CDataBuffer*)((long)self + 36L), *((int*)((long)source + 36L)), *(uint*)((long)source + 36L + 8L));
        // Second buffer, read the same way: the int at 48 and the uint at 56.
        AssignDataBuffer((CDataBuffer*)((long)self + 48L), *((int*)((long)source + 48L)), *(uint*)((long)source + 48L + 8L));
        return self;
    }

    /// <summary>
    /// After the base, copies ints at 24 to 32, four strings at 36 to 48 and an int at 52.
    /// </summary>
    internal unsafe static COpcClientConfigData* CopyOpcClientConfigData(COpcClientConfigData* self, COpcClientConfigData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        *((int*)((long)self + 32L)) = *((int*)((long)source + 32L));
        AssignStringRef((StringRef*)((long)self + 36L), (StringRef*)((long)source + 36L));
        AssignStringRef((StringRef*)((long)self + 40L), (StringRef*)((long)source + 40L));
        AssignStringRef((StringRef*)((long)self + 44L), (StringRef*)((long)source + 44L));
        AssignStringRef((StringRef*)((long)self + 48L), (StringRef*)((long)source + 48L));
        *((int*)((long)self + 52L)) = *((int*)((long)source + 52L));
        return self;
    }

    /// <summary>
    /// After the base, plain ints and strings alternate from 24 to 68, each string going through
    /// AssignStringRef.
    /// </summary>
    internal unsafe static CAccessControlData* CopyAccessControlData(CAccessControlData* self, CAccessControlData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        *((int*)((long)self + 32L)) = *((int*)((long)source + 32L));
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        AssignStringRef((StringRef*)((long)self + 40L), (StringRef*)((long)source + 40L));
        *((int*)((long)self + 44L)) = *((int*)((long)source + 44L));
        AssignStringRef((StringRef*)((long)self + 48L), (StringRef*)((long)source + 48L));
        AssignStringRef((StringRef*)((long)self + 52L), (StringRef*)((long)source + 52L));
        *((int*)((long)self + 56L)) = *((int*)((long)source + 56L));
        AssignStringRef((StringRef*)((long)self + 60L), (StringRef*)((long)source + 60L));
        *((int*)((long)self + 64L)) = *((int*)((long)source + 64L));
        AssignStringRef((StringRef*)((long)self + 68L), (StringRef*)((long)source + 68L));
        return self;
    }

    /// <summary>
    /// After the base, copies ints at 24 to 36, a string at 40, ints at 44 and 48, and a string at
    /// 52.
    /// </summary>
    internal unsafe static CReportConfigData* CopyReportConfigData(CReportConfigData* self, CReportConfigData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        *((int*)((long)self + 32L)) = *((int*)((long)source + 32L));
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        AssignStringRef((StringRef*)((long)self + 40L), (StringRef*)((long)source + 40L));
        *((int*)((long)self + 44L)) = *((int*)((long)source + 44L));
        *((int*)((long)self + 48L)) = *((int*)((long)source + 48L));
        AssignStringRef((StringRef*)((long)self + 52L), (StringRef*)((long)source + 52L));
        return self;
    }

    /// <summary>
    /// Copies the base and two ints, then a variant at offset 32 with VariantCopy, then the int at
    /// 48, which follows the 16-byte variant.
    /// </summary>
    internal unsafe static CDataSourceProfileData* CopyDataSourceProfileData(CDataSourceProfileData* self, CDataSourceProfileData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        CComVariant* sourceVariant = (CComVariant*)((long)source + 32L);
        CComVariant* targetVariant = (CComVariant*)((long)self + 32L);
        // Copying a variant onto itself is skipped.
        if (targetVariant != sourceVariant)
        {
            // VariantCopy returns an HRESULT, and a negative value means failure.
            int hr = VariantCopy((tagVARIANT*)targetVariant, (tagVARIANT*)sourceVariant);
            // On failure the target is turned into a VT_ERROR variant (type 10) holding the
            // failure code in its scode field at offset 8, and then ThrowHResult is called with
            // the same code.
            if (hr < 0)
            {
                *(short*)targetVariant = 10;
                *((int*)((long)targetVariant + 8L)) = hr;
                ThrowHResult(hr);
            }
        }
        *((int*)((long)self + 48L)) = *((int*)((long)source + 48L));
        return self;
    }

    /// <summary>
    /// After the base, copies ints at 24 to 40, then a variant at offset 48 with the same self-copy
    /// guard and failure handling as CopyDataSourceProfileData.
    /// </summary>
    internal unsafe static CDataSourceData* CopyDataSourceData(CDataSourceData* self, CDataSourceData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        *((int*)((long)self + 32L)) = *((int*)((long)source + 32L));
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        *((int*)((long)self + 40L)) = *((int*)((long)source + 40L));
        CComVariant* sourceVariant = (CComVariant*)((long)source + 48L);
        CComVariant* targetVariant = (CComVariant*)((long)self + 48L);
        if (targetVariant != sourceVariant)
        {
            int hr = VariantCopy((tagVARIANT*)targetVariant, (tagVARIANT*)sourceVariant);
            if (hr < 0)
            {
                *(short*)targetVariant = 10;
                *((int*)((long)targetVariant + 8L)) = hr;
                ThrowHResult(hr);
            }
        }
        return self;
    }

    /// <summary>
    /// Copies ints at 4 to 20 without the base copy, then a variant at 24, then the int at 40 that
    /// follows the 16-byte variant.
    /// </summary>
    internal unsafe static CSharedChannelData* CopySharedChannelData(CSharedChannelData* self, CSharedChannelData* source)
    {
        *((int*)((long)self + 4L)) = *((int*)((long)source + 4L));
        *((int*)((long)self + 8L)) = *((int*)((long)source + 8L));
        *((int*)((long)self + 12L)) = *((int*)((long)source + 12L));
        *((int*)((long)self + 16L)) = *((int*)((long)source + 16L));
        *((int*)((long)self + 20L)) = *((int*)((long)source + 20L));
        CComVariant* sourceVariant = (CComVariant*)((long)source + 24L);
        CComVariant* targetVariant = (CComVariant*)((long)self + 24L);
        // On a self copy the variant is left alone; on a failed copy it becomes VT_ERROR holding
        // the code before ThrowHResult is called.
        if (targetVariant != sourceVariant)
        {
            int hr = VariantCopy((tagVARIANT*)targetVariant, (tagVARIANT*)sourceVariant);
            if (hr < 0)
            {
                *(short*)targetVariant = 10;
                *((int*)((long)targetVariant + 8L)) = hr;
                ThrowHResult(hr);
            }
        }
        *((int*)((long)self + 40L)) = *((int*)((long)source + 40L));
        return self;
    }

    /// <summary>
    /// Copies the base, two ints and a string at 32, then two item lists (at 36 and 68), each
    /// followed by a string and an int, and ends with ints at 96 and 100.
    /// </summary>
    internal unsafe static CExternalServiceData* CopyExternalServiceData(CExternalServiceData* self, CExternalServiceData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        AssignStringRef((StringRef*)((long)self + 32L), (StringRef*)((long)source + 32L));
        ExternalServiceBuffer* sourceItems = (ExternalServiceBuffer*)((long)source + 36L);
        ExternalServiceBuffer* targetItems = (ExternalServiceBuffer*)((long)self + 36L);
        // When the addresses differ, the target list is cleared before the source items are copied
        // in; a self copy leaves the list untouched.
        if (targetItems != sourceItems)
        {
            ClearExternalServiceItems((ExternalServiceItems*)targetItems);
            CopyExternalServiceItems((ExternalServiceItemsBase*)targetItems, (ExternalServiceItemsBase*)sourceItems);
        }
        AssignStringRef((StringRef*)((long)self + 60L), (StringRef*)((long)source + 60L));
        *((int*)((long)self + 64L)) = *((int*)((long)source + 64L));
        // Second list, 32 bytes after the first, handled the same way: clear, then copy, only when
        // target and source differ.
        ExternalServiceBuffer* sourceItems2 = (ExternalServiceBuffer*)((long)source + 68L);
        ExternalServiceBuffer* targetItems2 = (ExternalServiceBuffer*)((long)self + 68L);
        if (targetItems2 != sourceItems2)
        {
            ClearExternalServiceItems((ExternalServiceItems*)targetItems2);
            CopyExternalServiceItems((ExternalServiceItemsBase*)targetItems2, (ExternalServiceItemsBase*)sourceItems2);
        }
        AssignStringRef((StringRef*)((long)self + 92L), (StringRef*)((long)source + 92L));
        *((int*)((long)self + 96L)) = *((int*)((long)source + 96L));
        *((int*)((long)self + 100L)) = *((int*)((long)source + 100L));
        return self;
    }

    /// <summary>
    /// After the base, copies ints at 24 to 32, then the video wall list at 36, then the int at 52,
    /// which follows the list's 16 bytes.
    /// </summary>
    internal unsafe static CVideoWallData* CopyVideoWallData(CVideoWallData* self, CVideoWallData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        *((int*)((long)self + 28L)) = *((int*)((long)source + 28L));
        *((int*)((long)self + 32L)) = *((int*)((long)source + 32L));
        ListBuffer* sourceList = (ListBuffer*)((long)source + 36L);
        ListBuffer* targetList = (ListBuffer*)((long)self + 36L);
        // The list is cleared with bKeepBuffer false, a single resize to zero, and then filled
        // from the source; a self copy skips both steps.
        if (targetList != sourceList)
        {
            ClearVideoWallBuffer(targetList, bKeepBuffer: false);
            CopyVideoWallItems((VideoWallItems*)targetList, (VideoWallItems*)sourceList);
        }
        *((int*)((long)self + 52L)) = *((int*)((long)source + 52L));
        return self;
    }

    /// <summary>
    /// After the base, copies an int at 24, strings at 28 and 32, and an int at 36, then returns
    /// the target.
    /// </summary>
    internal unsafe static CNetworkData* CopyNetworkData(CNetworkData* self, CNetworkData* source)
    {
        CopyResourceData((CResourceData*)self, (CResourceData*)source);
        *((int*)((long)self + 24L)) = *((int*)((long)source + 24L));
        AssignStringRef((StringRef*)((long)self + 28L), (StringRef*)((long)source + 28L));
        AssignStringRef((StringRef*)((long)self + 32L), (StringRef*)((long)source + 32L));
        *((int*)((long)self + 36L)) = *((int*)((long)source + 36L));
        return self;
    }
}
