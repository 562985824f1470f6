/*
 * Maintains native-layout arrays and single-owner holders through raw pointer arithmetic, where
 * every array is read as a data pointer at offset 0 and an element count at offset 4. Append
 * helpers grow an array by resizing it and return the old count as the new element's index, and
 * the Get*At helpers turn that index into an element address. Range removal destroys the doomed
 * elements, shifts the tail down with the Move* byte-copy helpers and then lowers the count, while
 * the Free helpers destroy the elements before releasing the buffer. The remaining helpers hand
 * owned pointers between holders, keep optional will holders in step with their engaged byte at
 * offset 16, test and change flag bits, and duplicate fixed-layout records.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using CentralServer;
using ViewPortParameters;
using NativeLists;

internal partial class Module1
{
    /// <summary>
    /// Removes nCount cameras starting at iElement from an array of 28-byte elements, keeping the
    /// rest contiguous; any bad range throws E_INVALIDARG and leaves the array unchanged.
    /// </summary>
    internal static unsafe void RemoveElementRange(CameraList* array, uint iElement, uint nCount)
    {
        uint end;
        end = iElement + nCount;
        // Both comparisons fail only when iElement + nCount wraps past uint.MaxValue, e.g.
        // iElement 0xFFFFFFF0 and nCount 0x20 give end 0x10, which is below iElement.
        if (end >= iElement && end >= nCount)
        {
            uint size;
            uint moveCount;
            int offset;
            size = (uint)*(int*)((int)array + 4);
            // The range may end exactly at the count, so with count 10 a call with iElement 10 and
            // nCount 0 passes, while iElement 8 and nCount 3 fails.
            if (end <= size)
            {
                moveCount = size - end;
                // Example: count 10, iElement 2, nCount 3 give end 5, moveCount 5 and offset 56,
                // so elements 2 to 4 are destroyed and elements 5 to 9 are copied down into slots
                // 2 to 6.
                offset = (int)iElement * 28;
                // Destruction happens before the move because the moved bytes overwrite these
                // slots, and anything they still owned would otherwise never be released.
                DestroyCameras((CCamioCamera*)(offset + *(int*)array), nCount);
                // The tail is moved as raw bytes without destroying its sources; the count drop
                // right after this block makes the old tail slots fall outside the array instead.
                if (moveCount > 0u)
                {
                    int data = *(int*)array;
                    MoveCamioCameras((CCamioCamera*)(data + offset), (CCamioCamera*)((int)(end * 28u) + data), moveCount);
                }
                *(int*)((int)array + 4) = *(int*)((int)array + 4) - (int)nCount;
                return;
            }
        }
        // Reached both on wraparound and on a range past the current count.
        ThrowHResult(E_INVALIDARG);
    }
    /// <summary>
    /// Grows the event array by one slot and returns that slot's index, which is the count before
    /// the call; with count 4 it resizes to 5 and returns 4.
    /// </summary>
    internal static unsafe uint AppendReferenceSlot(CamioEventArray* array)
    {
        uint count;
        uint index;
        count = (uint)*(int*)((int)array + 4);
        index = count;
        // CheckedAdd guards the count + 1 against overflow, and a false result from the resize is
        // reported as E_OUTOFMEMORY.
        if (!ResizeEventList(array, CheckedAdd(count, 1u), -1))
            ThrowHResult(E_OUTOFMEMORY);
        return index;
    }
    /// <summary>
    /// Same append pattern as AppendReferenceSlot, using ResizeRuleList on an address array.
    /// </summary>
    internal static unsafe uint AppendAddressSlot(AddressArray* array)
    {
        uint count;
        uint index;
        count = (uint)*(int*)((int)array + 4);
        index = count;
        if (!ResizeRuleList(array, CheckedAdd(count, 1u), -1))
            ThrowHResult(E_OUTOFMEMORY);
        return index;
    }
    /// <summary>
    /// Same append pattern, using ResizeCommandList on a buffer array.
    /// </summary>
    internal static unsafe uint AppendBufferSlot(BufferArray* array)
    {
        uint count;
        uint index;
        count = (uint)*(int*)((int)array + 4);
        index = count;
        if (!ResizeCommandList(array, CheckedAdd(count, 1u), -1))
            ThrowHResult(E_OUTOFMEMORY);
        return index;
    }
    /// <summary>
    /// Appends every element of aSrc to the end of array and returns the index of the first copied
    /// element.
    /// </summary>
    internal static unsafe uint AppendBufferRange(BufferArray* array, BufferArray* aSrc)
    {
        uint index;
        uint count;
        count = (uint)*(int*)((int)array + 4);
        index = count;
        // The new count is the old count plus aSrc's count, checked for overflow; with counts 3
        // and 2 the array is resized to 5.
        if (!ResizeCommandList(array, CheckedAdd(count, (uint)*(int*)((int)aSrc + 4)), -1))
            ThrowHResult(E_OUTOFMEMORY);
        // The copy starts at the old count times 16 bytes, so in the example above aSrc's two
        // commands land at byte offset 48, in slots 3 and 4.
        CopyCustomCommandElements((CGsmModemData.CCustomCommand*)((int)(index * 16u) + *(int*)array), (CGsmModemData.CCustomCommand*)*(int*)aSrc, (uint)*(int*)((int)aSrc + 4));
        return index;
    }
    /// <summary>
    /// Same removal steps as RemoveElementRange, for 16-byte custom command elements.
    /// </summary>
    internal static unsafe void RemoveBufferRange(BufferArray* array, uint iElement, uint nCount)
    {
        uint end;
        end = iElement + nCount;
        // Rejects ranges whose end wraps around uint, as in RemoveElementRange.
        if (end >= iElement && end >= nCount)
        {
            uint size;
            uint moveCount;
            int offset;
            size = (uint)*(int*)((int)array + 4);
            if (end <= size)
            {
                moveCount = size - end;
                offset = (int)iElement * 16;
                // Example: iElement 1 and nCount 2 give offset 16, destroying elements 1 and 2
                // before the tail is copied down from byte offset 48.
                DestroyCommands((CGsmModemData.CCustomCommand*)(offset + *(int*)array), nCount);
                if (moveCount > 0u)
                {
                    int data = *(int*)array;
                    MoveCustomCommands((CGsmModemData.CCustomCommand*)(data + offset), (CGsmModemData.CCustomCommand*)((int)(end * 16u) + data), moveCount);
                }
                *(int*)((int)array + 4) = *(int*)((int)array + 4) - (int)nCount;
                return;
            }
        }
        ThrowHResult(E_INVALIDARG);
    }
    /// <summary>
    /// Destroys every element and then releases the data buffer; an array with a null data pointer
    /// is skipped entirely.
    /// </summary>
    internal static unsafe void FreeBufferArray(BufferArray* array)
    {
        uint count, value;
        value = (uint)*(int*)array;
        if (value != 0u)
        {
            count = (uint)*(int*)((int)array + 4);
            DestroyCommands((CGsmModemData.CCustomCommand*)value, count);
            free((void*)*(int*)array);
        }
    }
    /// <summary>
    /// Same append pattern, using ResizeNamePairList on a name/identifier pair array.
    /// </summary>
    internal static unsafe uint AppendNameIdentifierSlot(NameIdentifierPairArray* array)
    {
        uint count;
        uint index;
        count = (uint)*(int*)((int)array + 4);
        index = count;
        if (!ResizeNamePairList(array, CheckedAdd(count, 1u), -1))
            ThrowHResult(E_OUTOFMEMORY);
        return index;
    }
    /// <summary>
    /// Destroys each 8-byte name/identifier pair in turn and then releases the data buffer, doing
    /// nothing when the data pointer is null.
    /// </summary>
    internal static unsafe void FreeNameIdentifierPairs(NameIdentifierPairArray* array)
    {
        uint count, remaining;
        uint value;
        CNameIdentifierPairData* pair;
        value = (uint)*(int*)array;
        if (value != 0u)
        {
            count = (uint)*(int*)((int)array + 4);
            pair = (CNameIdentifierPairData*)value;
            // The check keeps the do/while from running once with a count of zero, which would
            // wrap remaining to uint.MaxValue.
            if (0u < count)
            {
                remaining = count;
                do
                {
                    DestroyNameIdentifierPair(pair, 0u);
                    // Steps to the next pair, 8 bytes further on.
                    pair = (CNameIdentifierPairData*)((int)pair + 8);
                    remaining--;
                }
                while (remaining > 0u);
            }
            free((void*)*(int*)array);
        }
    }
    /// <summary>
    /// Releases only the buffer, with no per-element destroy call for these integer arrays.
    /// </summary>
    internal static unsafe void FreeIntegerArray(IndexedList* array)
    {
        uint value;
        value = (uint)*(int*)array;
        if (value != 0u)
            free((void*)value);
    }
    /// <summary>
    /// Returns true when value and flags share at least one set bit, not only when all of flags are
    /// set: value 0b0110 with flags 0b0100 gives true, with flags 0b1001 false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCapabilityFlags(CChannelDigitalInputData.CAPABILITIES* value, CChannelDigitalInputData.CAPABILITIES* flags)
    {
        int result;
        if ((*(int*)value & *(int*)flags) == 0)
            result = 0;
        else
            result = 1;
        // The result passes through a byte to match the one-byte bool marshalling on the return
        // value.
        return (byte)result != 0;
    }
    /// <summary>
    /// Replaces the will in an optional holder, whose byte at offset 16 tells whether a will is
    /// present, by moving in the given will.
    /// </summary>
    internal static unsafe CMqttClientData.CWill* AssignWillHolder(std.NativeWillData* holder, CMqttClientData.CWill* will)
    {
        // An existing will is destroyed first, and its flag is cleared before the move so a
        // throwing MoveConstructWill does not leave a destroyed will marked as present.
        if (*(byte*)((int)holder + 16) != 0)
        {
            DestroyWill((CMqttClientData.CWill*)holder, 0u);
            *(sbyte*)((int)holder + 16) = 0;
        }
        MoveConstructWill((CMqttClientData.CWill*)holder, will);
        *(sbyte*)((int)holder + 16) = 1;
        return (CMqttClientData.CWill*)holder;
    }
    /// <summary>
    /// Appends a layout view port and returns the new element's address, computed from its index
    /// and the 72-byte element size.
    /// </summary>
    internal static unsafe CLayoutViewPortData* GetLayoutViewPortAt(LayoutViewPortArray* Array)
    {
        uint index;
        index = (uint)AppendLayoutViewPort(Array);
        // An index at or past the current count throws E_INVALIDARG rather than returning an
        // address outside the array.
        if (index >= (uint)*(int*)((int)Array + 4))
            ThrowHResult(E_INVALIDARG);
        // Example: index 3 gives byte offset 216 from the data pointer.
        return (CLayoutViewPortData*)((int)(index * 72u) + *(int*)Array);
    }
    /// <summary>
    /// Same append-and-address steps for 28-byte sequence layouts, so index 2 lands at byte offset
    /// 56.
    /// </summary>
    internal static unsafe CSequenceLayoutData* GetSequenceLayoutAt(LayoutList* Array)
    {
        uint index = (uint)AppendSequenceLayout(Array);
        if (index >= (uint)*(int*)((int)Array + 4))
            ThrowHResult(E_INVALIDARG);
        return (CSequenceLayoutData*)((int)(index * 28u) + *(int*)Array);
    }
    /// <summary>
    /// Same append-and-address steps for 56-byte video wall screens.
    /// </summary>
    internal static unsafe CVideoWallScreenData* GetVideoWallScreenAt(VideoWallItems* Array)
    {
        uint index = (uint)AppendVideoWallScreen(Array);
        if (index >= (uint)*(int*)((int)Array + 4))
            ThrowHResult(E_INVALIDARG);
        return (CVideoWallScreenData*)((int)(index * 56u) + *(int*)Array);
    }
    /// <summary>
    /// Same append-and-address steps for 4-byte integer values.
    /// </summary>
    internal static unsafe CIntegerValue* GetIntegerValueAt(IndexedList* Array)
    {
        uint index = (uint)AppendIndex(Array);
        if (index >= (uint)*(int*)((int)Array + 4))
            ThrowHResult(E_INVALIDARG);
        return (CIntegerValue*)((int)(index * 4u) + *(int*)Array);
    }
    /// <summary>
    /// Copies one optional will holder into another, using the byte at offset 16 of each to pick
    /// one of four cases.
    /// </summary>
    internal static unsafe void CopyOptionalWill(std.OptionalWillHolder* target, std.OptionalWillHolder* _Right)
    {
        // Source present: copy-assign when the target already holds a will, otherwise
        // copy-construct and then mark the target as present.
        if (*(byte*)((int)_Right + 16) != 0)
        {
            if (*(byte*)((int)target + 16) != 0)
            {
                CopyAssignWill((CMqttClientData.CWill*)target, (CMqttClientData.CWill*)_Right);
                return;
            }
            CopyConstructWill((CMqttClientData.CWill*)target, (CMqttClientData.CWill*)_Right);
            *(sbyte*)((int)target + 16) = 1;
        }
        else if (*(byte*)((int)target + 16) != 0)
        {
            // Source empty but target present: the target's will is destroyed and its flag
            // cleared; when both are empty nothing changes.
            DestroyWill((CMqttClientData.CWill*)target, 0u);
            *(sbyte*)((int)target + 16) = 0;
        }
    }
    /// <summary>
    /// Hands the owned pointer from _Right to target and zeroes _Right, so only target owns it
    /// afterwards; target's previous pointer is overwritten without being released, so target
    /// should be empty beforehand.
    /// </summary>
    internal static unsafe UniquePointer* MoveControlPanelItemHolder(UniquePointer* target, ControlPanelItemHolder* _Right)
    {
        CControlPanelItemData* item;
        item = (CControlPanelItemData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    /// <summary>
    /// Same any-bit test as HasCapabilityFlags, for scheduled permission flags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasScheduledPermissionFlags(ScheduledPermissionFlag* value, ScheduledPermissionFlag* flags)
    {
        int result;
        if ((*(int*)value & *(int*)flags) == 0)
            result = 0;
        else
            result = 1;
        return (byte)result != 0;
    }
    /// <summary>
    /// Same ownership transfer as MoveControlPanelItemHolder, for a scheduled permission.
    /// </summary>
    internal static unsafe UniquePointer* MoveScheduledPermissionHolder(UniquePointer* target, ScheduledPermissionHolder* _Right)
    {
        CScheduledPermissionData* item;
        item = (CScheduledPermissionData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    /// <summary>
    /// Transfers ownership of an external database record and zeroes the source holder.
    /// </summary>
    internal static unsafe UniquePointer* MoveExternalDatabaseHolder(UniquePointer* target, ExternalDatabaseHolder* _Right)
    {
        CExternalDatabaseData* item;
        item = (CExternalDatabaseData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveResourceIconHolder(UniquePointer* target, ResourceIconHolder* _Right)
    {
        CResourceIconData* item;
        item = (CResourceIconData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveOnvifServerChannelHolder(UniquePointer* target, OnvifServerChannelHolder* _Right)
    {
        COnvifServerChannelData* item;
        item = (COnvifServerChannelData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveQuickAccessItemHolder(UniquePointer* target, QuickAccessItemHolder* _Right)
    {
        CQuickAccessItemData* item;
        item = (CQuickAccessItemData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveEventScheduleItemHolder(UniquePointer* target, EventScheduleItemHolder* _Right)
    {
        CEventScheduleItemData* item;
        item = (CEventScheduleItemData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    /// <summary>
    /// Transfers ownership of a recording schedule item, leaving the source holder null.
    /// </summary>
    internal static unsafe UniquePointer* MoveRecordingScheduleItemHolder(UniquePointer* target, RecordingScheduleItemHolder* _Right)
    {
        CRecordingScheduleItemData* item;
        item = (CRecordingScheduleItemData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveUserProfileHolder(UniquePointer* target, UserProfileHolder* _Right)
    {
        CUserProfileData* item;
        item = (CUserProfileData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MovePermissionHolder(UniquePointer* target, PermissionHolder* _Right)
    {
        CPermissionData* item;
        item = (CPermissionData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    /// <summary>
    /// Transfers ownership of a policies record; target's earlier pointer is not released here.
    /// </summary>
    internal static unsafe UniquePointer* MovePoliciesHolder(UniquePointer* target, PoliciesHolder* _Right)
    {
        CPoliciesData* item;
        item = (CPoliciesData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveSourceItemHolder(UniquePointer* target, SourceItemHolder* _Right)
    {
        CSourceItemData* item;
        item = (CSourceItemData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveSharedChannelHolder(UniquePointer* target, SharedChannelHolder* _Right)
    {
        CSharedChannelData* item;
        item = (CSharedChannelData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveEventActionRuleHolder(UniquePointer* target, EventActionRuleHolder* _Right)
    {
        CEventActionRuleData* item;
        item = (CEventActionRuleData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveRelationHolder(UniquePointer* target, RelationHolder* _Right)
    {
        CRelationData* item;
        item = (CRelationData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveServerStorageDirectoryHolder(UniquePointer* target, ServerStorageDirectoryHolder* _Right)
    {
        CServerStorageDirectoryData* item;
        item = (CServerStorageDirectoryData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveServerDirectoryKeyHolder(UniquePointer* target, ServerDirectoryKeyHolder* _Right)
    {
        CServerDirectoryKeyData* item;
        item = (CServerDirectoryKeyData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    internal static unsafe UniquePointer* MoveServerStorageHolder(UniquePointer* target, ServerStorageHolder* _Right)
    {
        CServerStorageData* item;
        item = (CServerStorageData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    /// <summary>
    /// Transfers ownership of a connection record and zeroes the source holder.
    /// </summary>
    internal static unsafe UniquePointer* MoveConnectionHolder(UniquePointer* target, ConnectionHolder* _Right)
    {
        CConnectionData* item;
        item = (CConnectionData*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = (int)item;
        return target;
    }
    /// <summary>
    /// Sets every bit of flags in value: 0b1000 with flags 0b0010 becomes 0b1010.
    /// </summary>
    internal static unsafe void SetScheduledPermissionFlags(ScheduledPermissionFlag* value, ScheduledPermissionFlag* flags)
    {
        *(int*)value = *(int*)value | *(int*)flags;
    }
    /// <summary>
    /// Clears every bit of flags from value: 0b1010 with flags 0b0010 becomes 0b1000, and bits not
    /// set are left alone.
    /// </summary>
    internal static unsafe void ClearScheduledPermissionFlags(ScheduledPermissionFlag* value, ScheduledPermissionFlag* flags)
    {
        *(int*)value = *(int*)value & ~*(int*)flags;
    }
    /// <summary>
    /// Copies a counter's two integer fields and gives the target its own clone of the string at
    /// offset 8.
    /// </summary>
    [SpecialName]
    internal static unsafe CCounterReportConfigData.CCounter* CopyCounter(CCounterReportConfigData.CCounter* target, CCounterReportConfigData.CCounter* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((int)target + 4) = *(int*)((int)source + 4);
        *(int*)((int)target + 8) = (int)CloneStringData((NativeLists.CStringData*)(*(int*)((int)source + 8) - 16)) + 16;
        return target;
    }
    /// <summary>
    /// Copies the 52-byte record as 13 consecutive integers, with no pointers followed.
    /// </summary>
    [SpecialName]
    internal static unsafe CServerUserPoliciesData* CopyServerUserPolicies(CServerUserPoliciesData* target, CServerUserPoliciesData* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((int)target + 4) = *(int*)((int)source + 4);
        *(int*)((int)target + 8) = *(int*)((int)source + 8);
        *(int*)((int)target + 12) = *(int*)((int)source + 12);
        *(int*)((int)target + 16) = *(int*)((int)source + 16);
        *(int*)((int)target + 20) = *(int*)((int)source + 20);
        *(int*)((int)target + 24) = *(int*)((int)source + 24);
        *(int*)((int)target + 28) = *(int*)((int)source + 28);
        *(int*)((int)target + 32) = *(int*)((int)source + 32);
        *(int*)((int)target + 36) = *(int*)((int)source + 36);
        *(int*)((int)target + 40) = *(int*)((int)source + 40);
        *(int*)((int)target + 44) = *(int*)((int)source + 44);
        *(int*)((int)target + 48) = *(int*)((int)source + 48);
        return target;
    }
    /// <summary>
    /// Copies the 24-byte record as 6 consecutive integers.
    /// </summary>
    [SpecialName]
    internal static unsafe CSystemPoliciesData* CopySystemPolicies(CSystemPoliciesData* target, CSystemPoliciesData* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((int)target + 4) = *(int*)((int)source + 4);
        *(int*)((int)target + 8) = *(int*)((int)source + 8);
        *(int*)((int)target + 12) = *(int*)((int)source + 12);
        *(int*)((int)target + 16) = *(int*)((int)source + 16);
        *(int*)((int)target + 20) = *(int*)((int)source + 20);
        return target;
    }
    /// <summary>
    /// Copies nElements 16-byte commands as raw bytes, passing the same byte count as both the
    /// destination size and the copy length.
    /// </summary>
    internal static unsafe void MoveCustomCommands(CGsmModemData.CCustomCommand* pDest, CGsmModemData.CCustomCommand* pSrc, uint nElements)
    {
        uint byteCount;
        byteCount = nElements * 16u;
        // The return code is mapped to an HRESULT: 0 and 80 return normally, 12 throws
        // E_OUTOFMEMORY, 22 and 34 throw E_INVALIDARG, and any other value throws E_FAIL.
        switch (SafeMemoryCopy(pDest, byteCount, pSrc, byteCount))
        {
        case 0:
        case 80:
            return;
        case 12:
            ThrowHResult(E_OUTOFMEMORY);
            break;
        case 22:
        case 34:
            ThrowHResult(E_INVALIDARG);
            break;
        default:
            ThrowHResult(E_FAIL);
            break;
        }
    }
    /// <summary>
    /// Copy-constructs nElements commands into destination slots, cloning each string through
    /// CopyStringRef and copying the other fields directly.
    /// </summary>
    internal static unsafe void CopyCustomCommandElements(CGsmModemData.CCustomCommand* pDest, CGsmModemData.CCustomCommand* pSrc, uint nElements)
    {
        CGsmModemData.CCustomCommand* source;
        CGsmModemData.CCustomCommand* target;
        uint remaining;
        int distance;
        if (0u < nElements)
        {
            // The cursors sit at field offsets inside each 16-byte element: source at its byte at
            // offset 12 and target at its integer at offset 4.
            source = (CGsmModemData.CCustomCommand*)((int)pSrc + 12);
            target = (CGsmModemData.CCustomCommand*)((int)pDest + 4);
            remaining = nElements;
            // Adding this distance to target reaches the same field offset in the matching source
            // element, giving target's offset-4 value.
            distance = (int)pSrc - (int)pDest;
            do
            {
                // Per element, the StringRef at offset 0 is copied first, then the integers at
                // offsets 4 and 8 and the byte at offset 12.
                CopyStringRef((StringRef*)((int)target - 4), (StringRef*)((int)source - 12));
                *(int*)target = *(int*)(distance + (int)target);
                *(int*)((int)target + 4) = *(int*)((int)source - 4);
                *(byte*)((int)target + 8) = *(byte*)source;
                source = (CGsmModemData.CCustomCommand*)((int)source + 16);
                target = (CGsmModemData.CCustomCommand*)((int)target + 16);
                remaining--;
            }
            while (remaining > 0u);
        }
    }
    /// <summary>
    /// Same byte copy and return-code mapping as MoveCustomCommands, with 28-byte camera elements.
    /// </summary>
    internal static unsafe void MoveCamioCameras(CCamioCamera* pDest, CCamioCamera* pSrc, uint nElements)
    {
        uint byteCount;
        byteCount = nElements * 28u;
        switch (SafeMemoryCopy(pDest, byteCount, pSrc, byteCount))
        {
        case 0:
        case 80:
            return;
        case 12:
            ThrowHResult(E_OUTOFMEMORY);
            break;
        case 22:
        case 34:
            ThrowHResult(E_INVALIDARG);
            break;
        default:
            ThrowHResult(E_FAIL);
            break;
        }
    }
    /// <summary>
    /// Same byte copy and return-code mapping, with 8-byte severity elements.
    /// </summary>
    internal static unsafe void MoveAccessSeverities(CAccessControlConfiguration.CSeverity* pDest, CAccessControlConfiguration.CSeverity* pSrc, uint nElements)
    {
        uint byteCount;
        byteCount = nElements * 8u;
        switch (SafeMemoryCopy(pDest, byteCount, pSrc, byteCount))
        {
        case 0:
        case 80:
            return;
        case 12:
            ThrowHResult(E_OUTOFMEMORY);
            break;
        case 22:
        case 34:
            ThrowHResult(E_INVALIDARG);
            break;
        default:
            ThrowHResult(E_FAIL);
            break;
        }
    }
    /// <summary>
    /// Same byte copy and return-code mapping, with 16-byte points.
    /// </summary>
    internal static unsafe void MovePoints(CPoint* pDest, CPoint* pSrc, uint nElements)
    {
        uint byteCount;
        byteCount = nElements * 16u;
        switch (SafeMemoryCopy(pDest, byteCount, pSrc, byteCount))
        {
        case 0:
        case 80:
            return;
        case 12:
            ThrowHResult(E_OUTOFMEMORY);
            break;
        case 22:
        case 34:
            ThrowHResult(E_INVALIDARG);
            break;
        default:
            ThrowHResult(E_FAIL);
            break;
        }
    }
    /// <summary>
    /// Same byte copy and return-code mapping, with 8-byte indicator states.
    /// </summary>
    internal static unsafe void MoveIndicatorStates(CIndicatorStateData* pDest, CIndicatorStateData* pSrc, uint nElements)
    {
        uint byteCount;
        byteCount = nElements * 8u;
        switch (SafeMemoryCopy(pDest, byteCount, pSrc, byteCount))
        {
        case 0:
        case 80:
            return;
        case 12:
            ThrowHResult(E_OUTOFMEMORY);
            break;
        case 22:
        case 34:
            ThrowHResult(E_INVALIDARG);
            break;
        default:
            ThrowHResult(E_FAIL);
            break;
        }
    }
}
