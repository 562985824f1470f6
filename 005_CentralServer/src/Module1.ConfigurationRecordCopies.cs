/*
 * Copies one configuration record into another of the same type, field by field at fixed byte
 * offsets, and returns the target so calls can be nested or chained. Plain 32-bit, single-byte and
 * double fields are copied directly. String references, passwords, nested blocks and list members
 * go through helper routines instead. Methods that start with CopyResourceData let it handle the
 * start of the record and copy their own fields from offset 24 on. The larger copiers call smaller
 * ones at fixed offsets. List members are replaced only when target and source sit at different
 * addresses.
 */
using CentralServer;
using DataHelpers;
using NativeLists;

internal partial class Module1
{
    /// <summary>
    /// Copies a COnvifServerData record: the header through CopyResourceData, four 32-bit values at
    /// 24 to 36, a string reference at 40, and an 8-byte password at 44. Returning the target lets
    /// a caller use the result directly, as with an assignment.
    /// </summary>
    internal static unsafe COnvifServerData* CopyOnvifServerData(COnvifServerData* target, COnvifServerData* source)
    {
        // The fields this method copies itself begin at offset 24, after the part that
        // CopyResourceData handles, so the two ranges do not overlap.
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        // String references take 4 bytes, since the next field begins 4 bytes later, but they are
        // passed to AssignStringRef rather than copied as raw integers.
        AssignStringRef((StringRef*)((nint)target + 40), (StringRef*)((nint)source + 40));
        CPassword* sourcePassword = (CPassword*)((nint)source + 44);
        CPassword* targetPassword = (CPassword*)((nint)target + 44);
        // The password's first 4 bytes are a string reference and go through AssignStringRef. The
        // 32-bit value at +4 is copied raw, so both halves of the 8-byte password (44 to 51) are
        // written.
        AssignStringRef((StringRef*)targetPassword, (StringRef*)sourcePassword);
        *(int*)((nint)targetPassword + 4) = *(int*)((nint)sourcePassword + 4);
        return target;
    }

    /// <summary>
    /// Copies a CModbusClientData record: the header, three 32-bit values at 24 to 32, a string
    /// reference at 36, then two more 32-bit values at 40 and 44.
    /// </summary>
    internal static unsafe CModbusClientData* CopyModbusClientData(CModbusClientData* target, CModbusClientData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)source + 36));
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        *(int*)((nint)target + 44) = *(int*)((nint)source + 44);
        return target;
    }

    /// <summary>
    /// Copies a CMqttClientData record. It mixes 32-bit values, two single bytes (at 32 and 92),
    /// five ControlPanelPosition fields and an optional will block. Only one byte is written at 32,
    /// because the next field starts at 36.
    /// </summary>
    internal static unsafe CMqttClientData* CopyMqttClientData(CMqttClientData* target, CMqttClientData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(byte*)((nint)target + 32) = *(byte*)((nint)source + 32);
        // ControlPanelPosition fields go through AssignControlPanelPosition. Each takes 4 bytes
        // here: 36, then a raw 32-bit value at 40, then 44, 48 and 52.
        AssignControlPanelPosition((ControlPanelPosition*)((nint)target + 36), (ControlPanelPosition*)((nint)source + 36));
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        AssignControlPanelPosition((ControlPanelPosition*)((nint)target + 44), (ControlPanelPosition*)((nint)source + 44));
        AssignControlPanelPosition((ControlPanelPosition*)((nint)target + 48), (ControlPanelPosition*)((nint)source + 48));
        AssignControlPanelPosition((ControlPanelPosition*)((nint)target + 52), (ControlPanelPosition*)((nint)source + 52));
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        AssignControlPanelPosition((ControlPanelPosition*)((nint)target + 60), (ControlPanelPosition*)((nint)source + 60));
        *(int*)((nint)target + 64) = *(int*)((nint)source + 64);
        *(int*)((nint)target + 68) = *(int*)((nint)source + 68);
        // The optional will block runs from 72 to 91, 20 bytes, since the trailing single byte
        // sits at 92. CopyOptionalWill copies its contents.
        CopyOptionalWill((std.OptionalWillHolder*)((nint)target + 72), (std.OptionalWillHolder*)((nint)source + 72));
        *(byte*)((nint)target + 92) = *(byte*)((nint)source + 92);
        return target;
    }

    /// <summary>
    /// Copies a CGsmModemData record: the header, two 32-bit values and a byte, the embedded COM
    /// port block, two more 32-bit values, and the command list at 64.
    /// </summary>
    internal static unsafe CGsmModemData* CopyGsmModemData(CGsmModemData* target, CGsmModemData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(byte*)((nint)target + 32) = *(byte*)((nint)source + 32);
        // CopyComPortConfigData covers 20 bytes: a string reference plus four 32-bit values at 4
        // to 16. 36 + 20 = 56, which is where the next direct copy starts.
        CopyComPortConfigData((CComPortConfigData*)((nint)target + 36), (CComPortConfigData*)((nint)source + 36));
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        *(int*)((nint)target + 60) = *(int*)((nint)source + 60);
        NativeCommandList* sourceList = (NativeCommandList*)((nint)source + 64);
        NativeCommandList* targetList = (NativeCommandList*)((nint)target + 64);
        // The list is rebuilt only when target and source are different memory. If both pointed at
        // the same field, clearing the target first would also act on the source before its
        // entries were appended.
        if ((nint)targetList != (nint)sourceList)
        {
            // The target list is cleared before the source entries are appended. If the two calls
            // were swapped, the clear would run on the entries that had just been appended.
            ClearRetainableBuffer(targetList, false);
            AppendBufferRange((BufferArray*)targetList, (BufferArray*)sourceList);
        }
        return target;
    }

    /// <summary>
    /// Copies a CMailServerData record: the header, then 32-bit values and three string references
    /// between 24 and 60, with the 8-byte password at 40 to 47.
    /// </summary>
    internal static unsafe CMailServerData* CopyMailServerData(CMailServerData* target, CMailServerData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        AssignStringRef((StringRef*)((nint)target + 28), (StringRef*)((nint)source + 28));
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)source + 36));
        CPassword* sourcePassword = (CPassword*)((nint)source + 40);
        CPassword* targetPassword = (CPassword*)((nint)target + 40);
        // The password holds a string reference at 40 and a raw 32-bit value at 44. The next field
        // begins at 48.
        AssignStringRef((StringRef*)targetPassword, (StringRef*)sourcePassword);
        *(int*)((nint)targetPassword + 4) = *(int*)((nint)sourcePassword + 4);
        *(int*)((nint)target + 48) = *(int*)((nint)source + 48);
        AssignStringRef((StringRef*)((nint)target + 52), (StringRef*)((nint)source + 52));
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        *(int*)((nint)target + 60) = *(int*)((nint)source + 60);
        return target;
    }

    /// <summary>
    /// Copies a CEventConditionData record: the header plus four 32-bit values at 24, 28, 32 and
    /// 36.
    /// </summary>
    internal static unsafe CEventConditionData* CopyEventConditionData(CEventConditionData* target, CEventConditionData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        return target;
    }

    /// <summary>
    /// Copies a CActionData record: the header, four 32-bit values at 24 to 36, and a string
    /// reference at 40.
    /// </summary>
    internal static unsafe CActionData* CopyActionData(CActionData* target, CActionData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        AssignStringRef((StringRef*)((nint)target + 40), (StringRef*)((nint)source + 40));
        return target;
    }

    /// <summary>
    /// Copies fifteen raw 32-bit values at offsets 4 through 60, with no header call and no
    /// helpers. Offset 0 is not written, so the target keeps its own value there.
    /// </summary>
    internal static unsafe CEventActionRuleData* CopyEventActionRuleData(CEventActionRuleData* target, CEventActionRuleData* source)
    {
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        *(int*)((nint)target + 44) = *(int*)((nint)source + 44);
        *(int*)((nint)target + 48) = *(int*)((nint)source + 48);
        *(int*)((nint)target + 52) = *(int*)((nint)source + 52);
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        *(int*)((nint)target + 60) = *(int*)((nint)source + 60);
        return target;
    }

    /// <summary>
    /// Copies a CVariableData record: the header, three 32-bit values, three consecutive string
    /// references at 36, 40 and 44, and a 32-bit value at 48.
    /// </summary>
    internal static unsafe CVariableData* CopyVariableData(CVariableData* target, CVariableData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)source + 36));
        AssignStringRef((StringRef*)((nint)target + 40), (StringRef*)((nint)source + 40));
        AssignStringRef((StringRef*)((nint)target + 44), (StringRef*)((nint)source + 44));
        *(int*)((nint)target + 48) = *(int*)((nint)source + 48);
        return target;
    }

    /// <summary>
    /// Copies a CVcaCounterData record: the header, two 32-bit values, and string references at 32
    /// and 36.
    /// </summary>
    internal static unsafe CVcaCounterData* CopyVcaCounterData(CVcaCounterData* target, CVcaCounterData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        AssignStringRef((StringRef*)((nint)target + 32), (StringRef*)((nint)source + 32));
        AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)source + 36));
        return target;
    }

    /// <summary>
    /// Copies a CSoftwareCounterData record: the header, four 32-bit values at 24 to 36, and a
    /// 4-byte option holder at 40.
    /// </summary>
    internal static unsafe CSoftwareCounterData* CopySoftwareCounterData(CSoftwareCounterData* target, CSoftwareCounterData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        CounterOptionHolder* sourceHolder = (CounterOptionHolder*)((nint)source + 40);
        CounterOptionHolder* targetHolder = (CounterOptionHolder*)((nint)target + 40);
        // The holder is a single 32-bit value. The address check only skips copying it onto
        // itself, which would leave the value unchanged anyway.
        if ((nint)targetHolder != (nint)sourceHolder)
        {
            *(int*)targetHolder = *(int*)sourceHolder;
        }
        return target;
    }

    /// <summary>
    /// Copies a CBinaryData record without a header call. It starts at offset 4 and leaves offset 0
    /// as the target had it. A data buffer runs from 24 to 35.
    /// </summary>
    internal static unsafe CBinaryData* CopyBinaryData(CBinaryData* target, CBinaryData* source)
    {
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        AssignStringRef((StringRef*)((nint)target + 12), (StringRef*)((nint)source + 12));
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        // AssignDataBuffer receives the target's buffer field and two values read from the source
        // buffer: the 32-bit value at 24 and the one at 32 (24 + 8), cast to uint. The value at 28
        // is not passed. The buffer spans 12 bytes because the next field starts at 36.
        AssignDataBuffer((CDataBuffer*)((nint)target + 24), *(int*)((nint)source + 24), (uint)(*(int*)((nint)source + 24 + 8)));
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        return target;
    }

    /// <summary>
    /// Copies a CPoliciesData record by chaining the nested copiers at fixed offsets. Each block
    /// starts where the one before it ends. For example, the bookmark block is at 120 and is 36
    /// bytes long, and 120 + 36 = 156 is where the cloud configuration begins. Offset 0 is not
    /// written.
    /// </summary>
    internal static unsafe CPoliciesData* CopyPoliciesData(CPoliciesData* target, CPoliciesData* source)
    {
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        // The user-policies block is 52 bytes: twelve 32-bit values plus a 4-byte holder at 48. It
        // runs from 12 to 63, so the audit block starts at 64.
        CopyServerUserPoliciesData((CServerUserPoliciesData*)((nint)target + 12), (CServerUserPoliciesData*)((nint)source + 12));
        CServerAuditPolicyData* sourceAudit = (CServerAuditPolicyData*)((nint)source + 64);
        CServerAuditPolicyData* targetAudit = (CServerAuditPolicyData*)((nint)target + 64);
        // This is the same aliasing guard as for the other lists. It skips the release and append
        // when target and source are the same audit block.
        if ((nint)targetAudit != (nint)sourceAudit)
        {
            // The target's audit block is released before the source entries are appended. The two
            // 32-bit values at +24 and +28 (record offsets 88 and 92) are copied outside the
            // guard, so they are written even on a self-copy.
            ReleaseAuditPolicyBlock((AuditPolicyBlock*)targetAudit);
            AppendAuditEntries((AuditEntryArray*)targetAudit, (AuditEntryArray*)sourceAudit);
        }
        *(int*)((nint)targetAudit + 24) = *(int*)((nint)sourceAudit + 24);
        *(int*)((nint)targetAudit + 28) = *(int*)((nint)sourceAudit + 28);
        // System policies fill 24 bytes (96 to 119): five 32-bit values plus a holder at 20.
        CopySystemPoliciesData((CSystemPoliciesData*)((nint)target + 96), (CSystemPoliciesData*)((nint)source + 96));
        // The bookmark policy has two 32-bit values, a 24-byte block at 8, and a value at 32. That
        // makes 36 bytes, 120 to 155.
        CopyServerBookmarkPolicyData((CServerBookmarkPolicyData*)((nint)target + 120), (CServerBookmarkPolicyData*)((nint)source + 120));
        // The cloud configuration is three string references, 12 bytes from 156 to 167. A lone
        // string reference follows at 168.
        CopyCloudServiceConfiguration((CCloudServiceConfiguration*)((nint)target + 156), (CCloudServiceConfiguration*)((nint)source + 156));
        AssignStringRef((StringRef*)((nint)target + 168), (StringRef*)((nint)source + 168));
        // The auth configuration fills 172 to 199: five 32-bit values and two string references,
        // 28 bytes.
        CopyAuthConfiguration((CAuthConfiguration*)((nint)target + 172), (CAuthConfiguration*)((nint)source + 172));
        // The share-video configuration spans 60 bytes, from 200 to 259, and ends where the
        // access-control member begins.
        CopyShareVideoConfiguration((CShareVideoConfiguration*)((nint)target + 200), (CShareVideoConfiguration*)((nint)source + 200));
        CAccessControlConfiguration* sourceAccess = (CAccessControlConfiguration*)((nint)source + 260);
        CAccessControlConfiguration* targetAccess = (CAccessControlConfiguration*)((nint)target + 260);
        // The access-control member (260 to 275) is rebuilt only when the addresses differ, for
        // the same aliasing reason as the other lists.
        if ((nint)targetAccess != (nint)sourceAccess)
        {
            // This member uses ClearRetainableQueue followed by AppendPairList. The final 32-bit
            // value at 276 is copied after the guard.
            ClearRetainableQueue((RetainableQueue*)targetAccess, false);
            AppendPairList((PairList*)targetAccess, (PairList*)sourceAccess);
        }
        *(int*)((nint)target + 276) = *(int*)((nint)source + 276);
        return target;
    }

    /// <summary>
    /// Copies a CServerStorageData record: three 32-bit values at 4 to 12 and a string reference at
    /// 16. Offset 0 is not written.
    /// </summary>
    internal static unsafe CServerStorageData* CopyServerStorageData(CServerStorageData* target, CServerStorageData* source)
    {
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        AssignStringRef((StringRef*)((nint)target + 16), (StringRef*)((nint)source + 16));
        return target;
    }

    /// <summary>
    /// Copies a CIndicatorConfigData record: the header, two 32-bit values, and an indicator-states
    /// block at 32 made of a channel buffer plus a trailing byte.
    /// </summary>
    internal static unsafe CIndicatorConfigData* CopyIndicatorConfigData(CIndicatorConfigData* target, CIndicatorConfigData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        CIndicatorStatesData* sourceStates = (CIndicatorStatesData*)((nint)source + 32);
        CIndicatorStatesData* targetStates = (CIndicatorStatesData*)((nint)target + 32);
        // The channel buffer is cleared and refilled only when target and source differ. Otherwise
        // the clear would act on the data being copied.
        if ((nint)targetStates != (nint)sourceStates)
        {
            ClearChannelBuffer((ChannelBufferHandle*)targetStates, false);
            AppendChannelBuffer((ChannelBuffer*)targetStates, (ChannelBuffer*)sourceStates);
        }
        *(byte*)((nint)targetStates + 16) = *(byte*)((nint)sourceStates + 16);
        return target;
    }

    /// <summary>
    /// Copies a CMapItemData record: six 32-bit values at 4 to 24, a string reference at 28, and a
    /// 32-bit value at 32. Offset 0 is not written.
    /// </summary>
    internal static unsafe CMapItemData* CopyMapItemData(CMapItemData* target, CMapItemData* source)
    {
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        AssignStringRef((StringRef*)((nint)target + 28), (StringRef*)((nint)source + 28));
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        return target;
    }

    /// <summary>
    /// Copies a CUserCalendarData record: the header, one 32-bit value, and a block at 28 that is
    /// replaced with the same release-and-append pair used for the policies audit block.
    /// </summary>
    internal static unsafe CUserCalendarData* CopyUserCalendarData(CUserCalendarData* target, CUserCalendarData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        AuditBlock* sourceBlock = (AuditBlock*)((nint)source + 28);
        AuditBlock* targetBlock = (AuditBlock*)((nint)target + 28);
        // This guard skips the release and append when target and source are the same block.
        if ((nint)targetBlock != (nint)sourceBlock)
        {
            ReleaseAuditPolicyBlock((AuditPolicyBlock*)targetBlock);
            AppendAuditEntries((AuditEntryArray*)targetBlock, (AuditEntryArray*)sourceBlock);
        }
        return target;
    }

    /// <summary>
    /// Copies a CRecordingGroupData record. The entry list runs from 24 to 47, followed by four
    /// 32-bit values at 48 to 60 and two doubles at 64 and 72.
    /// </summary>
    internal static unsafe CRecordingGroupData* CopyRecordingGroupData(CRecordingGroupData* target, CRecordingGroupData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        RecordingEntryList* sourceList = (RecordingEntryList*)((nint)source + 24);
        RecordingEntryList* targetList = (RecordingEntryList*)((nint)target + 24);
        // The target's entry block is released and then refilled from the source only when the two
        // lists are at different addresses.
        if ((nint)targetList != (nint)sourceList)
        {
            ReleaseRecordingEntryBlock((RecordingEntryBlock*)targetList);
            AppendRecordingEntries((RecordingEntryArray*)targetList, (RecordingEntryArray*)sourceList);
        }
        *(int*)((nint)target + 48) = *(int*)((nint)source + 48);
        *(int*)((nint)target + 52) = *(int*)((nint)source + 52);
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        *(int*)((nint)target + 60) = *(int*)((nint)source + 60);
        *(double*)((nint)target + 64) = *(double*)((nint)source + 64);
        *(double*)((nint)target + 72) = *(double*)((nint)source + 72);
        return target;
    }

    /// <summary>
    /// Copies a CRecordingProfileData record: the header, two 32-bit values, two 8-byte doubles at
    /// 32 and 40, then seven 32-bit values at 48 to 72.
    /// </summary>
    internal static unsafe CRecordingProfileData* CopyRecordingProfileData(CRecordingProfileData* target, CRecordingProfileData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(double*)((nint)target + 32) = *(double*)((nint)source + 32);
        *(double*)((nint)target + 40) = *(double*)((nint)source + 40);
        *(int*)((nint)target + 48) = *(int*)((nint)source + 48);
        *(int*)((nint)target + 52) = *(int*)((nint)source + 52);
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        *(int*)((nint)target + 60) = *(int*)((nint)source + 60);
        *(int*)((nint)target + 64) = *(int*)((nint)source + 64);
        *(int*)((nint)target + 68) = *(int*)((nint)source + 68);
        *(int*)((nint)target + 72) = *(int*)((nint)source + 72);
        return target;
    }

    /// <summary>
    /// Copies a CDeviceData record: the header, 32-bit values and string references, an 8-byte
    /// password at 52, a digital-outputs list from 64 to 79, and a final string reference at 80.
    /// </summary>
    internal static unsafe CDeviceData* CopyDeviceData(CDeviceData* target, CDeviceData* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        AssignStringRef((StringRef*)((nint)target + 40), (StringRef*)((nint)source + 40));
        *(int*)((nint)target + 44) = *(int*)((nint)source + 44);
        AssignStringRef((StringRef*)((nint)target + 48), (StringRef*)((nint)source + 48));
        CPassword* sourcePassword = (CPassword*)((nint)source + 52);
        CPassword* targetPassword = (CPassword*)((nint)target + 52);
        // The password's string reference at 52 and its raw 32-bit value at 56 are copied
        // together. The next string reference begins at 60.
        AssignStringRef((StringRef*)targetPassword, (StringRef*)sourcePassword);
        *(int*)((nint)targetPassword + 4) = *(int*)((nint)sourcePassword + 4);
        AssignStringRef((StringRef*)((nint)target + 60), (StringRef*)((nint)source + 60));
        CDeviceDigitalOutputsData* sourceOutputs = (CDeviceDigitalOutputsData*)((nint)source + 64);
        CDeviceDigitalOutputsData* targetOutputs = (CDeviceDigitalOutputsData*)((nint)target + 64);
        // The digital-outputs list is cleared and refilled only when target and source differ. The
        // string reference at 80 is assigned afterwards either way.
        if ((nint)targetOutputs != (nint)sourceOutputs)
        {
            ClearDigitalOutputBuffer((DigitalOutputBuffer*)targetOutputs, false);
            AppendDigitalOutputItems((DigitalOutputItems*)targetOutputs, (DigitalOutputItems*)sourceOutputs);
        }
        AssignStringRef((StringRef*)((nint)target + 80), (StringRef*)((nint)source + 80));
        return target;
    }

    /// <summary>
    /// Copies a CConnectionData record without a header call. It copies raw 32-bit values from 4 to
    /// 72 and string references at 16 and 52. Offset 0 is not written.
    /// </summary>
    internal static unsafe CConnectionData* CopyConnectionData(CConnectionData* target, CConnectionData* source)
    {
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        AssignStringRef((StringRef*)((nint)target + 16), (StringRef*)((nint)source + 16));
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        *(int*)((nint)target + 44) = *(int*)((nint)source + 44);
        *(int*)((nint)target + 48) = *(int*)((nint)source + 48);
        AssignStringRef((StringRef*)((nint)target + 52), (StringRef*)((nint)source + 52));
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        *(int*)((nint)target + 60) = *(int*)((nint)source + 60);
        *(int*)((nint)target + 64) = *(int*)((nint)source + 64);
        *(int*)((nint)target + 68) = *(int*)((nint)source + 68);
        *(int*)((nint)target + 72) = *(int*)((nint)source + 72);
        return target;
    }

    /// <summary>
    /// Copies a CSubjectData record starting at offset 0: raw 32-bit values at 0, 8 and 16
    /// alternate with string references at 4 and 12.
    /// </summary>
    internal static unsafe CSubjectData* CopySubjectData(CSubjectData* target, CSubjectData* source)
    {
        *(int*)target = *(int*)source;
        AssignStringRef((StringRef*)((nint)target + 4), (StringRef*)((nint)source + 4));
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        AssignStringRef((StringRef*)((nint)target + 12), (StringRef*)((nint)source + 12));
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        return target;
    }

    /// <summary>
    /// Copies a security item: the header, three 32-bit values at 24 to 32, and a string reference
    /// at 36.
    /// </summary>
    internal static unsafe ClientSessions.CSecurityItem* CopySecurityItem(ClientSessions.CSecurityItem* target, ClientSessions.CSecurityItem* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)source + 36));
        return target;
    }

    /// <summary>
    /// Copies a CVisualLayoutData record: two 32-bit values at 0 and 4, then a view-port buffer at
    /// 8 that is cleared and refilled from the source when the addresses differ.
    /// </summary>
    internal static unsafe CVisualLayoutData* CopyVisualLayoutData(CVisualLayoutData* target, CVisualLayoutData* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        NetworkBuffer* sourceBuffer = (NetworkBuffer*)((nint)source + 8);
        NetworkBuffer* targetBuffer = (NetworkBuffer*)((nint)target + 8);
        if ((nint)targetBuffer != (nint)sourceBuffer)
        {
            ClearNetworkBuffer(targetBuffer, false);
            AppendLayoutViewPorts((LayoutViewPortArray*)targetBuffer, (LayoutViewPortArray*)sourceBuffer);
        }
        return target;
    }

    /// <summary>
    /// Copies the 20-byte COM port block: a string reference at 0 and four 32-bit values at 4 to
    /// 16. CopyGsmModemData calls it for the block embedded at offset 36.
    /// </summary>
    internal static unsafe CComPortConfigData* CopyComPortConfigData(CComPortConfigData* target, CComPortConfigData* source)
    {
        AssignStringRef((StringRef*)target, (StringRef*)source);
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        return target;
    }

    /// <summary>
    /// Copies the 52-byte user-policies block: twelve 32-bit values at 0 to 44, then a 4-byte
    /// holder at 48. CopyPoliciesData calls it at record offset 12.
    /// </summary>
    internal static unsafe CServerUserPoliciesData* CopyServerUserPoliciesData(CServerUserPoliciesData* target, CServerUserPoliciesData* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        *(int*)((nint)target + 36) = *(int*)((nint)source + 36);
        *(int*)((nint)target + 40) = *(int*)((nint)source + 40);
        *(int*)((nint)target + 44) = *(int*)((nint)source + 44);
        UserPolicyHolder* sourceHolder = (UserPolicyHolder*)((nint)source + 48);
        UserPolicyHolder* targetHolder = (UserPolicyHolder*)((nint)target + 48);
        // The holder is one 32-bit value. The guard only avoids copying it onto itself.
        if ((nint)targetHolder != (nint)sourceHolder)
        {
            *(int*)targetHolder = *(int*)sourceHolder;
        }
        return target;
    }

    /// <summary>
    /// Copies the 24-byte system-policies block: five 32-bit values and a 4-byte holder at 20,
    /// which is skipped on a self-copy.
    /// </summary>
    internal static unsafe CSystemPoliciesData* CopySystemPoliciesData(CSystemPoliciesData* target, CSystemPoliciesData* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        SystemPolicyHolder* sourceHolder = (SystemPolicyHolder*)((nint)source + 20);
        SystemPolicyHolder* targetHolder = (SystemPolicyHolder*)((nint)target + 20);
        if ((nint)targetHolder != (nint)sourceHolder)
        {
            *(int*)targetHolder = *(int*)sourceHolder;
        }
        return target;
    }

    /// <summary>
    /// Copies the bookmark-policy block: two 32-bit values, a 24-byte block at 8 that is released
    /// and refilled from the source when the addresses differ, and a 32-bit value at 32.
    /// </summary>
    internal static unsafe CServerBookmarkPolicyData* CopyServerBookmarkPolicyData(CServerBookmarkPolicyData* target, CServerBookmarkPolicyData* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        ArchiveBlock* sourceBlock = (ArchiveBlock*)((nint)source + 8);
        ArchiveBlock* targetBlock = (ArchiveBlock*)((nint)target + 8);
        if ((nint)targetBlock != (nint)sourceBlock)
        {
            ReleasePolicyBlock((PolicyBlock*)targetBlock);
            AppendBookmarkEntries((BookmarkEntryArray*)targetBlock, (BookmarkEntryArray*)sourceBlock);
        }
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        return target;
    }

    /// <summary>
    /// Copies the three consecutive string references, at 0, 4 and 8, that make up the
    /// cloud-service configuration.
    /// </summary>
    internal static unsafe CCloudServiceConfiguration* CopyCloudServiceConfiguration(CCloudServiceConfiguration* target, CCloudServiceConfiguration* source)
    {
        AssignStringRef((StringRef*)target, (StringRef*)source);
        AssignStringRef((StringRef*)((nint)target + 4), (StringRef*)((nint)source + 4));
        AssignStringRef((StringRef*)((nint)target + 8), (StringRef*)((nint)source + 8));
        return target;
    }

    /// <summary>
    /// Copies the auth configuration: five 32-bit values at 0 to 16, then string references at 20
    /// and 24.
    /// </summary>
    internal static unsafe CAuthConfiguration* CopyAuthConfiguration(CAuthConfiguration* target, CAuthConfiguration* source)
    {
        *(int*)target = *(int*)source;
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        AssignStringRef((StringRef*)((nint)target + 20), (StringRef*)((nint)source + 20));
        AssignStringRef((StringRef*)((nint)target + 24), (StringRef*)((nint)source + 24));
        return target;
    }

    /// <summary>
    /// Copies the share-video configuration: 32-bit values and string references, plus a 4-byte
    /// holder at 24 that is skipped on a self-copy, ending with values at 52 and 56.
    /// </summary>
    internal static unsafe CShareVideoConfiguration* CopyShareVideoConfiguration(CShareVideoConfiguration* target, CShareVideoConfiguration* source)
    {
        *(int*)target = *(int*)source;
        AssignStringRef((StringRef*)((nint)target + 4), (StringRef*)((nint)source + 4));
        AssignStringRef((StringRef*)((nint)target + 8), (StringRef*)((nint)source + 8));
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        ShareVideoHolder* sourceHolder = (ShareVideoHolder*)((nint)source + 24);
        ShareVideoHolder* targetHolder = (ShareVideoHolder*)((nint)target + 24);
        if ((nint)targetHolder != (nint)sourceHolder)
        {
            *(int*)targetHolder = *(int*)sourceHolder;
        }
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)source + 36));
        AssignStringRef((StringRef*)((nint)target + 40), (StringRef*)((nint)source + 40));
        AssignStringRef((StringRef*)((nint)target + 44), (StringRef*)((nint)source + 44));
        AssignStringRef((StringRef*)((nint)target + 48), (StringRef*)((nint)source + 48));
        *(int*)((nint)target + 52) = *(int*)((nint)source + 52);
        *(int*)((nint)target + 56) = *(int*)((nint)source + 56);
        return target;
    }

    /// <summary>
    /// Copies a CChannelBase2 record: the header, a 32-bit value at 24, a string reference at 28, a
    /// 32-bit value at 32, and a string reference at 36.
    /// </summary>
    internal static unsafe CChannelBase2* CopyChannelBase2(CChannelBase2* target, CChannelBase2* source)
    {
        CopyResourceData((CResourceData*)target, (CResourceData*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        AssignStringRef((StringRef*)((nint)target + 28), (StringRef*)((nint)source + 28));
        *(int*)((nint)target + 32) = *(int*)((nint)source + 32);
        AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)source + 36));
        return target;
    }

    /// <summary>
    /// Copies a CSyslogServerData record: a 32-bit value at 0, a string reference at 4, and three
    /// 32-bit values at 8 to 16.
    /// </summary>
    internal static unsafe CSyslogServerData* CopySyslogServerData(CSyslogServerData* target, CSyslogServerData* source)
    {
        *(int*)target = *(int*)source;
        AssignStringRef((StringRef*)((nint)target + 4), (StringRef*)((nint)source + 4));
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
        return target;
    }

    /// <summary>
    /// Passes the entry's first 32-bit field to ReleaseVariantHandle. The entry's own memory and
    /// the stored value are not changed here.
    /// </summary>
    internal static unsafe void FreeVariantArrayEntry(CComVariantArray.VariantEntry* entry)
    {
        ReleaseVariantHandle(*(int*)entry);
    }
}
