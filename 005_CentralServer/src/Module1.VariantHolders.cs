/*
 * Entry points on the wrappers' records and holders that fill native memory from a record's
 * VARIANT form. Each passes a block pointer, a managed record type and a starting offset to
 * Module1.ReadRecordVariant. That reader lays the array's elements over the record's fields from
 * the offset on, writing each at block plus field offset minus starting offset. The three
 * AssignmentHelper overloads instead go through Module1's named readers, which make the same call.
 */
using NativeLists;

/// <summary>
/// The readers of the VARIANT form (Module1.Variant.cs) that the wrappers reach through the
/// records and holders they name. Each reads the record from the field it is handed on.
/// </summary>
internal static partial class NativeModule
{
    internal static unsafe void SetResourceFolderRelationAsVariant(ResourceFolderRelationNative* block, CComVariantArray* variant)
    {
        // With offset 4, the first element fills the first field of CResourceFolderRelationData at
        // offset 4 or past, written at block + 0. A field declared at offset 12 would land at
        // block + 8.
        Module1.ReadRecordVariant(block, typeof(CentralServer.CResourceFolderRelationData), 4, variant);
    }

    internal static unsafe void SetUserFolderRelationAsVariant(UserFolderRelationNative* block, CComVariantArray* variant)
    {
        Module1.ReadRecordVariant(block, typeof(CentralServer.CUserFolderRelationData), 4, variant);
    }
}

internal static partial class NativeMethods
{
    internal static unsafe void ToVariantArray(VariantListHandleC* id, CComVariantArray* variant)
    {
        // Offset 0 takes in every declared field of CRelationData, so id must point at the very
        // start of that record and not at a part of it.
        Module1.ReadRecordVariant(id, typeof(CentralServer.CRelationData), 0, variant);
    }
}

/// <summary>
/// Fills the variant part of a channel, recording group or recording profile record (its
/// VariantData) through the reader of that record.
/// </summary>
internal static class AssignmentHelper
{
    internal static unsafe void CopyCComVariantToCmnVariant(ChannelVariantData* variantData, CComVariantArray* variant)
    {
        // Module1.AssignChannelVariant reads CSourceData from offset 40. The two overloads below
        // go to AssignConfigVariant and AssignProfileVariant, which read their records from offset
        // 24.
        Module1.AssignChannelVariant(variantData, variant);
    }

    internal static unsafe void CopyCComVariantToCmnVariant(ConfigVariantData2* variantData, CComVariantArray* variant)
    {
        Module1.AssignConfigVariant(variantData, variant);
    }

    internal static unsafe void CopyCComVariantToCmnVariant(ProfileVariantData* variantData, CComVariantArray* variant)
    {
        Module1.AssignProfileVariant(variantData, variant);
    }
}

public unsafe partial struct CMapData
{
    internal static void SetMapData(int* mapTable, CComVariantArray* variant)
    {
        Module1.ReadRecordVariant(mapTable, typeof(CMapData), 4, variant);
    }
}

public unsafe partial struct CMapItemData
{
    internal static void SetMapItemData(int* mapItem, CComVariantArray* variant)
    {
        Module1.ReadRecordVariant(mapItem, typeof(CMapItemData), 4, variant);
    }
}

public unsafe partial struct CRecordingScheduleData
{
    internal static void SetScheduleData(int* recordingScheduleTable, CComVariantArray* variant)
    {
        Module1.ReadRecordVariant(recordingScheduleTable, typeof(CRecordingScheduleData), 4, variant);
    }
}

public unsafe partial struct CRecordingScheduleItemData
{
    internal static void SetScheduleItemData(int* recordingScheduleItemTable, CComVariantArray* variant)
    {
        // This reader starts at offset 0, so the block must begin where the record begins.
        // Module1.FillRecordingScheduleItemTable reads the same record from offset 4.
        Module1.ReadRecordVariant(recordingScheduleItemTable, typeof(CRecordingScheduleItemData), 0, variant);
    }
}

namespace CentralServer
{
    using System.Runtime.InteropServices;

    public unsafe partial struct CResourceData
    {
        /// <summary>The resource part from offset 4 on, as a resource's VARIANT form fills it.</summary>
        [FieldOffset(4)] public CVariantFields m_Data;

        public struct CVariantFields
        {
            public void SetAsVariant(ATL.CComVariantArray* variant)
            {
                // Inside a struct method, this refers to memory that may move, so it is pinned
                // while the reader writes through the pointer.
                fixed (CVariantFields* self = &this)
                {
                    // m_Data sits at offset 4 of CResourceData, so self lines up with the record
                    // at that offset, and the element for a field at offset 4 lands at self + 0.
                    Module1.ReadRecordVariant(self, typeof(CResourceData), 4, (CComVariantArray*)variant);
                }
            }
        }

        public static void SetGroupData(global::ClientUnitGroupFields* groupFields, CComVariantArray* variant)
        {
            Module1.ReadRecordVariant(groupFields, typeof(CResourceData), 4, variant);
        }
    }

    internal static unsafe partial class CRecordingTimeTableData
    {
        internal static void SetRecData(int* dayFilter, CComVariantArray* variant)
        {
            // The record read is CUserCalendarData, not the declaring class, and its fields from
            // offset 24 on are written relative to dayFilter.
            Module1.ReadRecordVariant(dayFilter, typeof(global::CUserCalendarData), 24, variant);
        }
    }
}
