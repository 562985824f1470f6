internal partial class Module1 {
    /// <summary>
    /// Passes the event item's id, the 32-bit value at byte offset 8, to the identifier collector.
    /// GetEventItemId reads the same offset, so the collected id and the reported id agree.
    /// </summary>
    internal static unsafe void AddEventItemIdentifier(CentralServer.CEventScheduleItemData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 8));
    }
    /// <summary>
    /// Reads the same offset-8 field that AddEventItemIdentifier collects. Nothing is validated, so
    /// the pointer must refer to a live event item.
    /// </summary>
    internal static unsafe int GetEventItemId(CentralServer.CEventScheduleItemData* data) {
        return *(int*)((nint)data + 8);
    }
    /// <summary>
    /// Leaves the collector unchanged, so a schedule adds no identifiers through this path.
    /// </summary>
    internal static unsafe void AddEventScheduleIdentifiers(CentralServer.CEventScheduleData* data, NativeLists.IdentifierCollector* Identifiers) {
    }
    /// <summary>
    /// Returns 0 for every schedule, whatever its data holds.
    /// </summary>
    internal static unsafe int GetEventScheduleDefaultId(CentralServer.CEventScheduleData* data) {
        return 0;
    }
    /// <summary>
    /// Reports whether any of three 32-bit fields, at offsets 24, 8 and 20, equals nResourceId.
    /// Example: with 24 = 9, 8 = 5, 20 = 7 and nResourceId 7, the first two tests fail and the
    /// third gives true. With nResourceId 4, all three fail and the result is false. The U1
    /// attribute hands the bool to native callers as one byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EventScheduleUsesResource(CentralServer.CEventScheduleData* data, int nResourceId) {
        // The field at offset 24 is tested first and returns at once on a match. Offsets 8 and 20
        // are read only when it differs.
        if (*(int*)((nint)data + 24) == nResourceId) {
            return true;
        }
        // Holds the result of the two remaining tests as 0 or 1 before it is turned back into a
        // bool.
        byte matches;
        if (*(int*)((nint)data + 8) == nResourceId) {
            matches = 1;
        } else {
            matches = (byte)(*(int*)((nint)data + 20) == nResourceId ? 1 : 0);
        }
        return matches != 0;
    }
    /// <summary>
    /// The value block starts at offset 24, so its first int is the same field
    /// EventScheduleUsesResource tests first. The output variant pointer is reinterpreted as the
    /// variant array FillScheduleVariantData fills.
    /// </summary>
    internal static unsafe void ReadEventScheduleValues(CentralServer.CEventScheduleData* data, NativeLists.CComVariant* values) {
        FillScheduleVariantData((ScheduleVariantData*)((nint)data + 24), (NativeLists.CComVariantArray*)values);
    }
    /// <summary>
    /// The quick access item's id is the 32-bit field at offset 12. GetQuickAccessItemId returns
    /// the same field.
    /// </summary>
    internal static unsafe void AddQuickAccessItemIdentifier(CentralServer.CQuickAccessItemData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 12));
    }
    internal static unsafe int GetQuickAccessItemId(CentralServer.CQuickAccessItemData* data) {
        return *(int*)((nint)data + 12);
    }
    /// <summary>
    /// Fills the variants from the block at offset 24. The counter's id field at 28 therefore lies
    /// 4 bytes into that block.
    /// </summary>
    internal static unsafe void ReadSoftwareCounterValues(CentralServer.CSoftwareCounterData* data, NativeLists.CComVariant* values) {
        FillSoftwareCounterStruct((SoftwareCounterNativeStruct*)((nint)data + 24), (NativeLists.CComVariantArray*)values);
    }
    /// <summary>
    /// Collects the offset-28 id, the same field GetSoftwareCounterId returns and
    /// SoftwareCounterUsesResource tests first.
    /// </summary>
    internal static unsafe void AddSoftwareCounterIdentifier(CentralServer.CSoftwareCounterData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 28));
    }
    internal static unsafe int GetSoftwareCounterId(CentralServer.CSoftwareCounterData* data) {
        return *(int*)((nint)data + 28);
    }
    /// <summary>
    /// Same three-field test as for event schedules, but the own-id field checked first sits at
    /// offset 28. The fallback fields are again 8 and 20. Example: 28 = 3, 8 = 6 and nResourceId 6
    /// gives true on the second test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SoftwareCounterUsesResource(CentralServer.CSoftwareCounterData* data, int nResourceId) {
        if (*(int*)((nint)data + 28) == nResourceId) {
            return true;
        }
        byte matches;
        if (*(int*)((nint)data + 8) == nResourceId) {
            matches = 1;
        } else {
            matches = (byte)(*(int*)((nint)data + 20) == nResourceId ? 1 : 0);
        }
        return matches != 0;
    }
    /// <summary>
    /// The channel's value block starts at offset 4, so the id at offset 12 is its third 32-bit
    /// slot.
    /// </summary>
    internal static unsafe void ReadOnvifChannelValues(CentralServer.COnvifServerChannelData* data, NativeLists.CComVariant* values) {
        FillOnvifChannelData((OnvifChannelNativeData*)((nint)data + 4), (NativeLists.CComVariantArray*)values);
    }
    /// <summary>
    /// Collects the offset-12 channel id. OnvifChannelUsesResource also checks this field first.
    /// </summary>
    internal static unsafe void AddOnvifChannelIdentifier(CentralServer.COnvifServerChannelData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 12));
    }
    internal static unsafe int GetOnvifChannelId(CentralServer.COnvifServerChannelData* data) {
        return *(int*)((nint)data + 12);
    }
    /// <summary>
    /// Only two fields count for a channel: the id at 12 and the field at 16. Example: 12 = 2, 16 =
    /// 8, nResourceId 8 gives true; nResourceId 5 gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OnvifChannelUsesResource(CentralServer.COnvifServerChannelData* data, int nResourceId) {
        if (*(int*)((nint)data + 12) == nResourceId) {
            return true;
        }
        return *(int*)((nint)data + 16) == nResourceId;
    }
    /// <summary>
    /// The server's value block starts at offset 24, so its id at 28 lies 4 bytes into it.
    /// </summary>
    internal static unsafe void ReadOnvifServerValues(CentralServer.COnvifServerData* data, NativeLists.CComVariant* values) {
        FillOnvifData((OnvifNativeData*)((nint)data + 24), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe void AddOnvifServerIdentifier(CentralServer.COnvifServerData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 28));
    }
    internal static unsafe int GetOnvifServerId(CentralServer.COnvifServerData* data) {
        return *(int*)((nint)data + 28);
    }
    /// <summary>
    /// Checks the server id at 28 first, then the shared fields at 8 and 20, in the same order as
    /// the other three-field tests.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OnvifServerUsesResource(CentralServer.COnvifServerData* data, int nResourceId) {
        if (*(int*)((nint)data + 28) == nResourceId) {
            return true;
        }
        byte matches;
        if (*(int*)((nint)data + 8) == nResourceId) {
            matches = 1;
        } else {
            matches = (byte)(*(int*)((nint)data + 20) == nResourceId ? 1 : 0);
        }
        return matches != 0;
    }
    /// <summary>
    /// Treats the structure at offset 44 as the stored password, with its 32-bit count at 4 bytes
    /// in. A positive count causes the buffer to be erased and then the count to be set to 0. A
    /// second call then sees 0 and does nothing. A zero or negative count leaves everything as it
    /// is.
    /// </summary>
    internal static unsafe void ResetOnvifServerPassword(CentralServer.COnvifServerData* data) {
        CentralServer.CPassword* password = (CentralServer.CPassword*)((nint)data + 44);
        // Erasure runs while the count still holds its old value. Zeroing comes afterwards and
        // marks the password as empty.
        if ((byte)(*(int*)((nint)password + 4) > 0 ? 1 : 0) != 0) {
            ErasePasswordBuffer((NativeLists.ElementHandle*)password);
            *(int*)((nint)password + 4) = 0;
        }
    }
    /// <summary>
    /// Returns true whatever the data holds, so a server never reports itself as not ready through
    /// this method.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsOnvifServerReady(CentralServer.COnvifServerData* data) {
        return true;
    }
    /// <summary>
    /// The icon's id is at offset 8. GetResourceIconId reads the same field.
    /// </summary>
    internal static unsafe void AddResourceIconIdentifier(CentralServer.CResourceIconData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 8));
    }
    internal static unsafe int GetResourceIconId(CentralServer.CResourceIconData* data) {
        return *(int*)((nint)data + 8);
    }
    /// <summary>
    /// Adds nothing to the identifier list view for an external database.
    /// </summary>
    internal static unsafe void AddExternalDatabaseIdentifiers(CentralServer.CExternalDatabaseData* data, NativeLists.IdentifierListView* Identifiers) {
    }
    /// <summary>
    /// Adds the constant 101 instead of a field from data. Every external database therefore
    /// contributes the same identifier, and GetExternalDatabaseId returns that same constant.
    /// </summary>
    internal static unsafe void AddExternalDatabaseTypeIdentifier(CentralServer.CExternalDatabaseData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, 101);
    }
    internal static unsafe int GetExternalDatabaseId(CentralServer.CExternalDatabaseData* data) {
        return 101;
    }
    /// <summary>
    /// The access control value block starts at offset 24. The id at offset 32 lies 8 bytes into
    /// it.
    /// </summary>
    internal static unsafe void ReadAccessControlValues(CentralServer.CAccessControlData* data, NativeLists.CComVariant* values) {
        FillSecurityVariantArray((NativeSecurityVariantArray*)((nint)data + 24), (NativeLists.CComVariantArray*)values);
    }
    /// <summary>
    /// Collects the offset-32 id, which AccessControlUsesResource also tests first.
    /// </summary>
    internal static unsafe void AddAccessControlIdentifier(CentralServer.CAccessControlData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 32));
    }
    internal static unsafe int GetAccessControlId(CentralServer.CAccessControlData* data) {
        return *(int*)((nint)data + 32);
    }
    /// <summary>
    /// Same reset as for servers, but the password structure sits at offset 52. Its count is still
    /// the int 4 bytes into it, and the count must be positive for erasure to happen.
    /// </summary>
    internal static unsafe void ResetAccessControlPassword(CentralServer.CAccessControlData* data) {
        CentralServer.CPassword* password = (CentralServer.CPassword*)((nint)data + 52);
        if ((byte)(*(int*)((nint)password + 4) > 0 ? 1 : 0) != 0) {
            ErasePasswordBuffer((NativeLists.ElementHandle*)password);
            *(int*)((nint)password + 4) = 0;
        }
    }
    /// <summary>
    /// Returns true for every access control entry, independent of its data.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAccessControlReady(CentralServer.CAccessControlData* data) {
        return true;
    }
    /// <summary>
    /// Tests the id at 32, then the fields at 8 and 20. Example: 32 = 11, 8 = 4, 20 = 11 and
    /// nResourceId 11 returns true on the first test without reading the others.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AccessControlUsesResource(CentralServer.CAccessControlData* data, int nResourceId) {
        if (*(int*)((nint)data + 32) == nResourceId) {
            return true;
        }
        byte matches;
        if (*(int*)((nint)data + 8) == nResourceId) {
            matches = 1;
        } else {
            matches = (byte)(*(int*)((nint)data + 20) == nResourceId ? 1 : 0);
        }
        return matches != 0;
    }
    /// <summary>
    /// Releases this configuration by passing its pointer to ReleaseAccessControlData as access
    /// control data. The release therefore only fits if the memory starts with the access control
    /// layout.
    /// </summary>
    internal static unsafe void ForwardBolidOrionConfigToAccessControl(CentralServer.CBolidOrionConfigData* data) {
        ReleaseAccessControlData((CentralServer.CAccessControlData*)data);
    }
    /// <summary>
    /// Adds two ids, from offsets 12 and 16, in that order. GetScheduledPermissionId returns only
    /// the first one.
    /// </summary>
    internal static unsafe void AddScheduledPermissionIdentifiers(CentralServer.CScheduledPermissionData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 12));
        AddIdentifier(Identifiers, *(int*)((nint)data + 16));
    }
    internal static unsafe int GetScheduledPermissionId(CentralServer.CScheduledPermissionData* data) {
        return *(int*)((nint)data + 12);
    }
    /// <summary>
    /// Control panel values come from the block at offset 24. The id at 32 lies 8 bytes into it.
    /// </summary>
    internal static unsafe void ReadControlPanelValues(CentralServer.CControlPanelData* data, NativeLists.CComVariant* values) {
        FillControlPanelStruct((ControlPanelStruct*)((nint)data + 24), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe void AddControlPanelIdentifier(CentralServer.CControlPanelData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 32));
    }
    internal static unsafe int GetControlPanelId(CentralServer.CControlPanelData* data) {
        return *(int*)((nint)data + 32);
    }
    /// <summary>
    /// Checks the panel id at 32, then offsets 8 and 20, stopping at the first match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlPanelUsesResource(CentralServer.CControlPanelData* data, int nResourceId) {
        if (*(int*)((nint)data + 32) == nResourceId) {
            return true;
        }
        byte matches;
        if (*(int*)((nint)data + 8) == nResourceId) {
            matches = 1;
        } else {
            matches = (byte)(*(int*)((nint)data + 20) == nResourceId ? 1 : 0);
        }
        return matches != 0;
    }
    /// <summary>
    /// The item's value block begins at offset 4. Its two ids at 12 and 16 are the block's third
    /// and fourth ints.
    /// </summary>
    internal static unsafe void ReadControlPanelItemValues(CentralServer.CControlPanelItemData* data, NativeLists.CComVariant* values) {
        FillControlPanelItemStruct((ControlPanelItemStruct*)((nint)data + 4), (NativeLists.CComVariantArray*)values);
    }
    /// <summary>
    /// Collects both ids. The one at 12 is the item's own id and is also what GetControlPanelItemId
    /// returns.
    /// </summary>
    internal static unsafe void AddControlPanelItemIdentifiers(CentralServer.CControlPanelItemData* data, NativeLists.IdentifierCollector* Identifiers) {
        AddIdentifier(Identifiers, *(int*)((nint)data + 12));
        AddIdentifier(Identifiers, *(int*)((nint)data + 16));
    }
    internal static unsafe int GetControlPanelItemId(CentralServer.CControlPanelItemData* data) {
        return *(int*)((nint)data + 12);
    }
    /// <summary>
    /// Matches when either collected id equals nResourceId, so a resource that appears in either
    /// slot counts as used.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlPanelItemUsesResource(CentralServer.CControlPanelItemData* data, int nResourceId) {
        if (*(int*)((nint)data + 12) == nResourceId) {
            return true;
        }
        return *(int*)((nint)data + 16) == nResourceId;
    }
    /// <summary>
    /// Certificate values come from the block at offset 24.
    /// </summary>
    internal static unsafe void ReadHttpsCertificateValues(CentralServer.CHttpsCertificateData* data, NativeLists.CComVariant* values) {
        FillHttpsVariantData((HttpsVariantData*)((nint)data + 24), (NativeLists.CComVariantArray*)values);
    }
    /// <summary>
    /// Both identifier methods for certificates leave their collectors untouched.
    /// </summary>
    internal static unsafe void AddHttpsCertificateTypeIdentifiers(CentralServer.CHttpsCertificateData* data, NativeLists.IdentifierListView* Identifiers) {
    }
    internal static unsafe void AddHttpsCertificateIdentifiers(CentralServer.CHttpsCertificateData* data, NativeLists.IdentifierCollector* Identifiers) {
    }
    /// <summary>
    /// Returns 0 for every certificate.
    /// </summary>
    internal static unsafe int GetHttpsCertificateDefaultId(CentralServer.CHttpsCertificateData* data) {
        return 0;
    }
    /// <summary>
    /// The certificate's password structure is at offset 28. Its count at 4 bytes in gates the
    /// erase, and the count is zeroed afterwards.
    /// </summary>
    internal static unsafe void ResetHttpsCertificatePassword(CentralServer.CHttpsCertificateData* data) {
        CentralServer.CPassword* password = (CentralServer.CPassword*)((nint)data + 28);
        if ((byte)(*(int*)((nint)password + 4) > 0 ? 1 : 0) != 0) {
            ErasePasswordBuffer((NativeLists.ElementHandle*)password);
            *(int*)((nint)password + 4) = 0;
        }
    }
    /// <summary>
    /// Returns true whatever the certificate data holds.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHttpsCertificateReady(CentralServer.CHttpsCertificateData* data) {
        return true;
    }
    /// <summary>
    /// The name handle is at offset 8 of the counter. The 32-bit value it stores is reduced by 16
    /// before it goes to ReleaseStringData, so the released block starts 16 bytes before the
    /// recorded position. Example: a stored 4112 releases from 4096.
    /// </summary>
    internal static unsafe void ReleaseCounterName(CentralServer.CCounterReportConfigData.CCounter* counter) {
        NativeLists.ElementHandle* name = (NativeLists.ElementHandle*)((nint)counter + 8);
        ReleaseStringData(*(int*)name - 16);
    }
    /// <summary>
    /// Applies the same minus-16 release to the structure's first 32-bit field.
    /// </summary>
    internal static unsafe void ReleaseDataSourceNetworkConfig(CentralServer.CDataSourceNetworkConfigData* data) {
        ReleaseStringData(*(int*)data - 16);
    }
    /// <summary>
    /// Releases the string held in the first field, again passing its stored value minus 16.
    /// </summary>
    internal static unsafe void ReleaseShowMessageParameters(CentralServer.CShowMessageParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    /// <summary>
    /// The first int is the item array and the second is its element count. A zero array value
    /// skips both destruction and freeing, so an empty buffer can be released safely more than
    /// once. Otherwise each item is destroyed before the array memory is freed. Freeing first would
    /// leave DestroyPosItems reading released memory.
    /// </summary>
    internal static unsafe void ReleaseNativeBuffer(NativeLists.ByteBuffer2* buffer) {
        uint items = (uint)(*(int*)buffer);
        if (items != 0u) {
            // Both the array address and the count are read as 32-bit values from the buffer
            // header.
            DestroyPosItems((CPosDataParser.CItem*)items, (uint)(*(int*)((nint)buffer + 4)));
            free((void*)*(int*)buffer);
        }
    }
    /// <summary>
    /// Like the other parameter releases, this frees the string whose stored value sits in the
    /// first field, offset by minus 16.
    /// </summary>
    internal static unsafe void ReleaseAccessControlSystemActionParameters(CentralServer.CAccessControlSystemActionParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    internal static unsafe void ReleaseAccessControlPaxtonConfigParameters(CentralServer.CAccessControlPaxtonConfigParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    internal static unsafe void ReleaseAccessControlGsfConfigParameters(CentralServer.CAccessControlGsfConfigParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    internal static unsafe void ReleaseAccessControlEntraPassConfigParameters(CentralServer.CAccessControlEntraPassConfigParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    internal static unsafe void ReleaseAccessControlSatelIntegraConfigParameters(CentralServer.CAccessControlSatelIntegraConfigParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    /// <summary>
    /// Same first-field release with the minus-16 adjustment.
    /// </summary>
    internal static unsafe void ReleaseExternalEventParameters(CentralServer.CExternalEventParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    internal static unsafe void ReleaseDataSourceEventParameters(CentralServer.CDataSourceEventParameters* parameters) {
        ReleaseStringData(*(int*)parameters - 16);
    }
    /// <summary>
    /// The tag list starts at offset 4 and is freed as an array of name and identifier pairs.
    /// </summary>
    internal static unsafe void ReleaseTagsMatchedParameters(CentralServer.CTagsMatchedParameters* parameters) {
        NativeLists.SessionBlock* tags = (NativeLists.SessionBlock*)((nint)parameters + 4);
        FreeNameIdentifierPairs((NativeLists.NameIdentifierPairArray*)tags);
    }
    /// <summary>
    /// Zeros every field of the Modbus parameters: an int at 0, two shorts at 4 and 6, ints at 8,
    /// 12 and 16, and longs at 24 and 32. The writes cover 40 bytes, so the structure must be at
    /// least that large.
    /// </summary>
    internal static unsafe EventActionParameters.CModbusClientEventParameters* InitializeModbusClientEventParameters(EventActionParameters.CModbusClientEventParameters* parameters) {
        *(int*)parameters = 0;
        *(short*)((nint)parameters + 4) = 0;
        *(short*)((nint)parameters + 6) = 0;
        *(int*)((nint)parameters + 8) = 0;
        *(int*)((nint)parameters + 12) = 0;
        *(int*)((nint)parameters + 16) = 0;
        *(long*)((nint)parameters + 16 + 8) = 0L;
        *(long*)((nint)parameters + 16 + 16) = 0L;
        // Returns the same pointer so the caller can initialize and use the structure in one
        // expression.
        return parameters;
    }
    /// <summary>
    /// Releases the audit-log string held in the first field, minus 16 as with the other string
    /// releases.
    /// </summary>
    internal static unsafe void ReleaseAuditLogActionParameter(CentralServer.CAuditLogActionParameter* parameter) {
        ReleaseStringData(*(int*)parameter - 16);
    }
    /// <summary>
    /// Same pattern as ReleaseNativeBuffer. The first int is the preset array and the second is its
    /// count. A zero array skips everything, and the presets are destroyed before their memory is
    /// freed.
    /// </summary>
    internal static unsafe void ReleaseDigitalPtzPresets(ViewPortParameters.CDigitalPtzPresets* presets) {
        uint items = (uint)(*(int*)presets);
        if (items != 0u) {
            DestroyPresets((ViewPortParameters.CDigitalPtzPreset*)items, (uint)(*(int*)((nint)presets + 4)));
            free((void*)*(int*)presets);
        }
    }
    /// <summary>
    /// Releases the string held by the value's first field, passing its stored value minus 16.
    /// </summary>
    internal static unsafe void ReleaseStringValue(ViewPortParameters.CStringValue* value) {
        ReleaseStringData(*(int*)value - 16);
    }
    /// <summary>
    /// Writes fixed defaults into the overlay settings: a leading flag byte set to 1, a float of 12
    /// at offset 4, an int color-like value at 8, four floats from 12 to 24 set to 0, 0, 1, 1, ints
    /// 0, 1, 3 at offsets 28 to 36, and a trailing byte 0 at 40.
    /// </summary>
    internal static unsafe ImageRendering.CViewPortOsdSettings* InitializeViewPortOsdSettings(ImageRendering.CViewPortOsdSettings* settings) {
        *(sbyte*)settings = 1;
        *(float*)((nint)settings + 4) = 12f;
        *(int*)((nint)settings + 8) = 16711680;
        *(float*)((nint)settings + 12) = 0f;
        *(float*)((nint)settings + 16) = 0f;
        *(float*)((nint)settings + 20) = 1f;
        *(float*)((nint)settings + 24) = 1f;
        *(int*)((nint)settings + 28) = 0;
        *(int*)((nint)settings + 32) = 1;
        *(int*)((nint)settings + 36) = 3;
        *(sbyte*)((nint)settings + 40) = 0;
        // Returns the initialized pointer for chained use.
        return settings;
    }
    /// <summary>
    /// The watermark text handle is at offset 44. The string it records is released starting 16
    /// bytes before the stored value.
    /// </summary>
    internal static unsafe void ReleaseViewPortWatermarkSettings(ImageRendering.CViewPortWatermarkSettings* settings) {
        NativeLists.ElementHandle* text = (NativeLists.ElementHandle*)((nint)settings + 44);
        ReleaseStringData(*(int*)text - 16);
    }
    /// <summary>
    /// Looks up the managed handler through the handle root stored 12 bytes into the wrapper. It
    /// forwards hr as a ServerErrorCode unless no handler is attached or hr is the single code
    /// excluded below.
    /// </summary>
    internal static unsafe void RaiseChannelSnapshotError(Quanelin.CChannelShapshotEventHandlerWrapper* wrapper, int hr) {
        Quanelin.IManagedChannelShapshotEventHandler handler = GetManagedSnapshotHandler((ManagedHandleRoot*)((nint)wrapper + 12));
        // Both conditions must hold. A missing handler or that one specific hr value means OnError
        // is not called at all.
        if (handler != null && hr != -2126381054) {
            handler.OnError((CentralServer.ServerErrorCode)hr);
        }
    }
    /// <summary>
    /// Delivers a snapshot to the managed handler found at offset 12 of the wrapper. If no handler
    /// is attached, nothing is copied and nothing is called.
    /// </summary>
    internal static unsafe void RaiseChannelSnapshotReceived(Quanelin.CChannelShapshotEventHandlerWrapper* wrapper, int hr, byte* pnData, uint nDataSize) {
        byte[] snapshot;
        Quanelin.IManagedChannelShapshotEventHandler handler = GetManagedSnapshotHandler((ManagedHandleRoot*)((nint)wrapper + 12));
        if (handler != null) {
            snapshot = null;
            // Data is copied into a new managed array only when there is a pointer and a non-zero
            // size. Otherwise the handler receives null. Example: pnData set with nDataSize 0
            // yields null, not an empty array.
            if (pnData != null && nDataSize > 0u) {
                snapshot = new byte[(int)nDataSize];
                System.Runtime.InteropServices.Marshal.Copy((System.IntPtr)(void*)pnData, snapshot, 0, (int)nDataSize);
            }
            // hr is forwarded whether or not data arrived, so the handler must check the code and
            // allow for a null snapshot.
            handler.OnSnapshot((CentralServer.ServerErrorCode)hr, snapshot);
        }
    }
    /// <summary>
    /// The root's first 32-bit field holds a GCHandle value. That value is widened to IntPtr,
    /// converted back to a GCHandle, and its Target is cast to the handler interface. A target of
    /// another type throws InvalidCastException, and a cleared handle target gives null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IManagedChannelShapshotEventHandler GetManagedSnapshotHandler(ManagedHandleRoot* root) {
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Quanelin.IManagedChannelShapshotEventHandler)handle.Target;
    }
    /// <summary>
    /// Replaces the target of the existing GCHandle stored in the root without allocating a new
    /// handle. Any earlier handler stops being reachable through it. Returns the root for chaining.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ManagedHandleRoot* SetManagedSnapshotHandler(ManagedHandleRoot* root, Quanelin.IManagedChannelShapshotEventHandler handler) {
        nint pointer = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = handler;
        return root;
    }
    /// <summary>
    /// Every ControlPanelItemRef reports that it uses no resource and is never ready, and its reset
    /// does nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlPanelItemRefUsesResource(CentralServer.ControlPanelItemRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlPanelItemRefIsReady(CentralServer.ControlPanelItemRef* reference) {
        return false;
    }
    internal static unsafe void ControlPanelItemRefReset(CentralServer.ControlPanelItemRef* reference) {
    }
    /// <summary>
    /// The referenced item's id is at offset 8 and the owner id at offset 4.
    /// </summary>
    internal static unsafe int ControlPanelItemRefGetId(CentralServer.ControlPanelItemRef* reference) {
        return *(int*)((nint)reference + 8);
    }
    /// <summary>
    /// Always returns null, so no resource data is exposed through this reference.
    /// </summary>
    internal static unsafe CentralServer.CResourceData* ControlPanelItemRefGetResource(CentralServer.ControlPanelItemRef* reference) {
        return null;
    }
    internal static unsafe int ControlPanelItemRefGetOwnerId(CentralServer.ControlPanelItemRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values are filled from offset 4, so the fill structure starts at the owner id field.
    /// </summary>
    internal static unsafe void ControlPanelItemRefReadValues(CentralServer.ControlPanelItemRef* reference, NativeLists.CComVariant* values) {
        FillControlPanelItemStruct((ControlPanelItemStruct*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    /// <summary>
    /// The object type is a constant and does not depend on the reference's contents.
    /// </summary>
    internal static unsafe CentralServer.OBJECT_TYPE ControlPanelItemRefObjectType(CentralServer.ControlPanelItemRef* reference) {
        return CentralServer.OBJECT_TYPE.ControlPanelItem;
    }
    /// <summary>
    /// SoftwareCounterRef follows the same pattern: UsesResource returns false, IsReady returns
    /// false, and Reset does nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SoftwareCounterRefUsesResource(CentralServer.SoftwareCounterRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SoftwareCounterRefIsReady(CentralServer.SoftwareCounterRef* reference) {
        return false;
    }
    internal static unsafe void SoftwareCounterRefReset(CentralServer.SoftwareCounterRef* reference) {
    }
    /// <summary>
    /// Id at offset 8 and owner id at offset 4, the same layout as the control panel item
    /// reference.
    /// </summary>
    internal static unsafe int SoftwareCounterRefGetId(CentralServer.SoftwareCounterRef* reference) {
        return *(int*)((nint)reference + 8);
    }
    internal static unsafe CentralServer.CResourceData* SoftwareCounterRefGetResource(CentralServer.SoftwareCounterRef* reference) {
        return null;
    }
    internal static unsafe int SoftwareCounterRefGetOwnerId(CentralServer.SoftwareCounterRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Fills values from offset 4 using the scheduled-permission structure layout.
    /// </summary>
    internal static unsafe void SoftwareCounterRefReadValues(CentralServer.SoftwareCounterRef* reference, NativeLists.CComVariant* values) {
        FillScheduledPermissionData((ScheduledPermissionNativeData*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE SoftwareCounterRefObjectType(CentralServer.SoftwareCounterRef* reference) {
        return CentralServer.OBJECT_TYPE.SoftwareCounter;
    }
    /// <summary>
    /// DataSourceRef never reports a resource or readiness, and its reset leaves the reference
    /// unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DataSourceRefUsesResource(CentralServer.DataSourceRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DataSourceRefIsReady(CentralServer.DataSourceRef* reference) {
        return false;
    }
    internal static unsafe void DataSourceRefReset(CentralServer.DataSourceRef* reference) {
    }
    /// <summary>
    /// Id at offset 8, owner id at offset 4. GetResource returns null for every reference.
    /// </summary>
    internal static unsafe int DataSourceRefGetId(CentralServer.DataSourceRef* reference) {
        return *(int*)((nint)reference + 8);
    }
    internal static unsafe CentralServer.CResourceData* DataSourceRefGetResource(CentralServer.DataSourceRef* reference) {
        return null;
    }
    internal static unsafe int DataSourceRefGetOwnerId(CentralServer.DataSourceRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values are filled from offset 4 as external database fields.
    /// </summary>
    internal static unsafe void DataSourceRefReadValues(CentralServer.DataSourceRef* reference, NativeLists.CComVariant* values) {
        FillExternalDatabaseFields((ExternalDatabaseFields*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE DataSourceRefObjectType(CentralServer.DataSourceRef* reference) {
        return CentralServer.OBJECT_TYPE.DataSource;
    }
    /// <summary>
    /// ScheduledRef also answers false to both queries and has an empty reset.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScheduledRefUsesResource(CentralServer.ScheduledRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScheduledRefIsReady(CentralServer.ScheduledRef* reference) {
        return false;
    }
    internal static unsafe void ScheduledRefReset(CentralServer.ScheduledRef* reference) {
    }
    /// <summary>
    /// Unlike the offset-8 references, the id here is at offset 12. The owner id stays at offset 4.
    /// </summary>
    internal static unsafe int ScheduledRefGetId(CentralServer.ScheduledRef* reference) {
        return *(int*)((nint)reference + 12);
    }
    internal static unsafe CentralServer.CResourceData* ScheduledRefGetResource(CentralServer.ScheduledRef* reference) {
        return null;
    }
    internal static unsafe int ScheduledRefGetOwnerId(CentralServer.ScheduledRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values are filled from offset 4 with the resource icon structure.
    /// </summary>
    internal static unsafe void ScheduledRefReadValues(CentralServer.ScheduledRef* reference, NativeLists.CComVariant* values) {
        FillResourceIconStruct((ResourceIconStruct*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE ScheduledRefObjectType(CentralServer.ScheduledRef* reference) {
        return CentralServer.OBJECT_TYPE.Scheduled;
    }
    /// <summary>
    /// OnvifChannelRef returns false for both queries, and its reset is empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OnvifChannelRefUsesResource(CentralServer.OnvifChannelRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OnvifChannelRefIsReady(CentralServer.OnvifChannelRef* reference) {
        return false;
    }
    internal static unsafe void OnvifChannelRefReset(CentralServer.OnvifChannelRef* reference) {
    }
    /// <summary>
    /// Id at offset 8 and owner id at offset 4. The value block from offset 4 uses the same channel
    /// layout as ReadOnvifChannelValues.
    /// </summary>
    internal static unsafe int OnvifChannelRefGetId(CentralServer.OnvifChannelRef* reference) {
        return *(int*)((nint)reference + 8);
    }
    internal static unsafe CentralServer.CResourceData* OnvifChannelRefGetResource(CentralServer.OnvifChannelRef* reference) {
        return null;
    }
    internal static unsafe int OnvifChannelRefGetOwnerId(CentralServer.OnvifChannelRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    internal static unsafe void OnvifChannelRefReadValues(CentralServer.OnvifChannelRef* reference, NativeLists.CComVariant* values) {
        FillOnvifChannelData((OnvifChannelNativeData*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE OnvifChannelRefObjectType(CentralServer.OnvifChannelRef* reference) {
        return CentralServer.OBJECT_TYPE.OnvifChannel;
    }
    /// <summary>
    /// ResourceIconRef answers false to both queries and does nothing on reset.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResourceIconRefUsesResource(CentralServer.ResourceIconRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResourceIconRefIsReady(CentralServer.ResourceIconRef* reference) {
        return false;
    }
    internal static unsafe void ResourceIconRefReset(CentralServer.ResourceIconRef* reference) {
    }
    /// <summary>
    /// Id at offset 8 and owner id at offset 4.
    /// </summary>
    internal static unsafe int ResourceIconRefGetId(CentralServer.ResourceIconRef* reference) {
        return *(int*)((nint)reference + 8);
    }
    internal static unsafe CentralServer.CResourceData* ResourceIconRefGetResource(CentralServer.ResourceIconRef* reference) {
        return null;
    }
    internal static unsafe int ResourceIconRefGetOwnerId(CentralServer.ResourceIconRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values are read from offset 4 with the quick access item structure layout.
    /// </summary>
    internal static unsafe void ResourceIconRefReadValues(CentralServer.ResourceIconRef* reference, NativeLists.CComVariant* values) {
        FillQuickAccessItemStruct((QuickAccessItemStruct*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE ResourceIconRefObjectType(CentralServer.ResourceIconRef* reference) {
        return CentralServer.OBJECT_TYPE.ResourceIcon;
    }
    /// <summary>
    /// ControlPanelRef returns false for both queries and has an empty reset.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlPanelRefUsesResource(CentralServer.ControlPanelRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlPanelRefIsReady(CentralServer.ControlPanelRef* reference) {
        return false;
    }
    internal static unsafe void ControlPanelRefReset(CentralServer.ControlPanelRef* reference) {
    }
    /// <summary>
    /// The id here is at offset 12 and the owner id at offset 4.
    /// </summary>
    internal static unsafe int ControlPanelRefGetId(CentralServer.ControlPanelRef* reference) {
        return *(int*)((nint)reference + 12);
    }
    internal static unsafe CentralServer.CResourceData* ControlPanelRefGetResource(CentralServer.ControlPanelRef* reference) {
        return null;
    }
    internal static unsafe int ControlPanelRefGetOwnerId(CentralServer.ControlPanelRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values from offset 4 are filled as schedule item variant data.
    /// </summary>
    internal static unsafe void ControlPanelRefReadValues(CentralServer.ControlPanelRef* reference, NativeLists.CComVariant* values) {
        FillScheduleItemVariantData((ScheduleItemVariantData*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE ControlPanelRefObjectType(CentralServer.ControlPanelRef* reference) {
        return CentralServer.OBJECT_TYPE.ControlPanel;
    }
    /// <summary>
    /// ActionRef answers false to both queries, and its reset changes nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ActionRefUsesResource(CentralServer.ActionRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ActionRefIsReady(CentralServer.ActionRef* reference) {
        return false;
    }
    internal static unsafe void ActionRefReset(CentralServer.ActionRef* reference) {
    }
    /// <summary>
    /// Id at offset 12 and owner id at offset 4.
    /// </summary>
    internal static unsafe int ActionRefGetId(CentralServer.ActionRef* reference) {
        return *(int*)((nint)reference + 12);
    }
    internal static unsafe CentralServer.CResourceData* ActionRefGetResource(CentralServer.ActionRef* reference) {
        return null;
    }
    internal static unsafe int ActionRefGetOwnerId(CentralServer.ActionRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values from offset 4 are filled as a recording schedule item table.
    /// </summary>
    internal static unsafe void ActionRefReadValues(CentralServer.ActionRef* reference, NativeLists.CComVariant* values) {
        FillRecordingScheduleItemTable((RecordingScheduleItemTable*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE ActionRefObjectType(CentralServer.ActionRef* reference) {
        return CentralServer.OBJECT_TYPE.Action;
    }
    /// <summary>
    /// EventRef answers false to both queries and has an empty reset.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EventRefUsesResource(CentralServer.EventRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EventRefIsReady(CentralServer.EventRef* reference) {
        return false;
    }
    internal static unsafe void EventRefReset(CentralServer.EventRef* reference) {
    }
    /// <summary>
    /// The event reference keeps its id further in, at offset 28. The owner id is still at offset
    /// 4.
    /// </summary>
    internal static unsafe int EventRefGetId(CentralServer.EventRef* reference) {
        return *(int*)((nint)reference + 28);
    }
    internal static unsafe CentralServer.CResourceData* EventRefGetResource(CentralServer.EventRef* reference) {
        return null;
    }
    internal static unsafe int EventRefGetOwnerId(CentralServer.EventRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values from offset 4 are filled as the event structure, which covers the id at 28.
    /// </summary>
    internal static unsafe void EventRefReadValues(CentralServer.EventRef* reference, NativeLists.CComVariant* values) {
        FillEventNativeStruct((EventNativeStruct*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE EventRefObjectType(CentralServer.EventRef* reference) {
        return CentralServer.OBJECT_TYPE.Event;
    }
    /// <summary>
    /// AccessRef returns false for both queries, and its reset does nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AccessRefUsesResource(CentralServer.AccessRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AccessRefIsReady(CentralServer.AccessRef* reference) {
        return false;
    }
    internal static unsafe void AccessRefReset(CentralServer.AccessRef* reference) {
    }
    /// <summary>
    /// Id at offset 8 and owner id at offset 4. GetResource returns null.
    /// </summary>
    internal static unsafe int AccessRefGetId(CentralServer.AccessRef* reference) {
        return *(int*)((nint)reference + 8);
    }
    internal static unsafe CentralServer.CResourceData* AccessRefGetResource(CentralServer.AccessRef* reference) {
        return null;
    }
    internal static unsafe int AccessRefGetOwnerId(CentralServer.AccessRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values from offset 4 are filled as permission data.
    /// </summary>
    internal static unsafe void AccessRefReadValues(CentralServer.AccessRef* reference, NativeLists.CComVariant* values) {
        FillPermissionData((PermissionNativeData*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE AccessRefObjectType(CentralServer.AccessRef* reference) {
        return CentralServer.OBJECT_TYPE.Access;
    }
    /// <summary>
    /// TriggerRef answers false to both queries and has an empty reset.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TriggerRefUsesResource(CentralServer.TriggerRef* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TriggerRefIsReady(CentralServer.TriggerRef* reference) {
        return false;
    }
    internal static unsafe void TriggerRefReset(CentralServer.TriggerRef* reference) {
    }
    /// <summary>
    /// Id at offset 8 and owner id at offset 4.
    /// </summary>
    internal static unsafe int TriggerRefGetId(CentralServer.TriggerRef* reference) {
        return *(int*)((nint)reference + 8);
    }
    internal static unsafe CentralServer.CResourceData* TriggerRefGetResource(CentralServer.TriggerRef* reference) {
        return null;
    }
    internal static unsafe int TriggerRefGetOwnerId(CentralServer.TriggerRef* reference) {
        return *(int*)((nint)reference + 4);
    }
    /// <summary>
    /// Values from offset 4 are filled with the policies structure.
    /// </summary>
    internal static unsafe void TriggerRefReadValues(CentralServer.TriggerRef* reference, NativeLists.CComVariant* values) {
        FillPoliciesStruct((PoliciesNativeStruct*)((nint)reference + 4), (NativeLists.CComVariantArray*)values);
    }
    internal static unsafe CentralServer.OBJECT_TYPE TriggerRefObjectType(CentralServer.TriggerRef* reference) {
        return CentralServer.OBJECT_TYPE.Trigger;
    }
    /// <summary>
    /// With bKeepBuffer set, this removes elements one at a time from the end until the count at
    /// offset 4 reaches 0. Without it, the list is resized to zero length through
    /// ResizeCommandList. An empty list with bKeepBuffer set returns at once.
    /// </summary>
    internal static unsafe void ClearRetainableBuffer(NativeLists.NativeCommandList* list, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bKeepBuffer) {
        if (bKeepBuffer) {
            uint count;
            int* countField = (int*)((nint)list + 4);
            while (true) {
                // The count is read again on every pass, so the loop depends on each removal
                // lowering it. Example: a count of 3 removes index 2, then 1, then 0, and then
                // returns.
                count = (uint)(*countField);
                if (count == 0u) {
                    return;
                }
                // Always removes the last element, range length 1, so no remaining element has to
                // shift.
                RemoveBufferRange((NativeLists.BufferArray*)list, count - 1u, 1u);
            }
        }
        // Reached only when bKeepBuffer is false. The size becomes 0, and -1 is passed as the
        // second argument.
        ResizeCommandList((NativeLists.BufferArray*)list, 0u, -1);
    }
    /// <summary>
    /// Same clearing scheme for the camera list. Tail elements are removed one by one while the
    /// offset-4 count is non-zero, or the list is resized to 0 when bKeepBuffer is false.
    /// </summary>
    internal static unsafe void ClearRetainableList(NativeLists.CamioCameraBlock* list, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bKeepBuffer) {
        if (bKeepBuffer) {
            uint count;
            int* countField = (int*)((nint)list + 4);
            while (true) {
                count = (uint)(*countField);
                if (count == 0u) {
                    return;
                }
                RemoveElementRange((NativeLists.CameraList*)list, count - 1u, 1u);
            }
        }
        ResizeCameraList((NativeLists.CameraList*)list, 0u, -1);
    }
    /// <summary>
    /// Same scheme for the pair queue. RemovePairRange deletes the last pair each pass, and
    /// ResizePairList to 0 is the path when the buffer is not kept.
    /// </summary>
    internal static unsafe void ClearRetainableQueue(NativeLists.RetainableQueue* queue, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bKeepBuffer) {
        if (bKeepBuffer) {
            uint count;
            int* countField = (int*)((nint)queue + 4);
            while (true) {
                count = (uint)(*countField);
                if (count == 0u) {
                    return;
                }
                RemovePairRange((NativeLists.PairList*)queue, count - 1u, 1u);
            }
        }
        ResizePairList((NativeLists.PairList*)queue, 0u, -1);
    }
    /// <summary>
    /// Schedule references described by an item header answer false to both queries, and their
    /// reset does nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScheduleRefUsesResource(CentralServer.ItemHeader* reference, int nResourceId) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ScheduleRefIsReady(CentralServer.ItemHeader* reference) {
        return false;
    }
    internal static unsafe void ScheduleRefReset(CentralServer.ItemHeader* reference) {
    }
    /// <summary>
    /// Returns the id at offset 8 of the header. The resource accessor returns null for every
    /// reference.
    /// </summary>
    internal static unsafe int ScheduleRefGetId(CentralServer.ItemHeader* reference) {
        return *(int*)((nint)reference + 8);
    }
    internal static unsafe CentralServer.CResourceData* ScheduleRefGetResource(CentralServer.ItemHeader* reference) {
        return null;
    }
}
