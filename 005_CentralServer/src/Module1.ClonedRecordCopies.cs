using CentralServer;
using NativeLists;

/// <summary>
/// Copies and destructors of the records the object model clones (through CreateEmpty and the
/// record's copy) and of records whose layout the library shows only through what its code stores:
/// a record holds what the library's code puts into it. A copy over an existing record copies its
/// bytes and gives each text (ATL string) a new reference, releasing the target's old one; a copy
/// construction into raw memory copies the bytes and adds a reference to each text. A destroy
/// releases those texts and lists only. Resource records keep their first word, as
/// CopyResourceData does.
/// </summary>
internal partial class Module1
{
    /// <summary>Shares the source's text at offset with the target, whose old text is released (0 is no text).</summary>
    private static unsafe void AssignText(void* target, void* source, int offset)
    {
        int text = *(int*)((byte*)source + offset);
        int old = *(int*)((byte*)target + offset);
        if (text == old)
        {
            return;
        }
        *(int*)((byte*)target + offset) = text != 0 ? (int)CloneStringData(text - StringHeaderBytes) + StringHeaderBytes : 0;
        if (old != 0)
        {
            ReleaseStringData(old - StringHeaderBytes);
        }
    }

    /// <summary>Releases the texts at the given offsets; a slot holding 0 has none.</summary>
    private static unsafe void ReleaseTexts(void* record, params int[] offsets)
    {
        foreach (int offset in offsets)
        {
            int text = *(int*)((byte*)record + offset);
            if (text != 0)
            {
                ReleaseStringData(text - StringHeaderBytes);
            }
        }
    }

    /// <summary>
    /// Assignment of a record of size bytes from the byte at start on: the values are copied and
    /// each text at the given offsets shared with the source.
    /// </summary>
    private static unsafe void AssignRecord(void* target, void* source, uint start, uint size, params int[] textOffsets)
    {
        if (target == source)
        {
            return;
        }
        int[] texts = new int[textOffsets.Length];
        for (int i = 0; i < textOffsets.Length; i++)
        {
            texts[i] = *(int*)((byte*)target + textOffsets[i]);
        }
        memmove((byte*)target + start, (byte*)source + start, size - start);
        for (int i = 0; i < textOffsets.Length; i++)
        {
            *(int*)((byte*)target + textOffsets[i]) = texts[i];
            AssignText(target, source, textOffsets[i]);
        }
    }

    /// <summary>Copy construction into raw memory: the bytes, and one more reference to each text.</summary>
    private static unsafe void ConstructCopy(void* target, void* source, uint size, params int[] textOffsets)
    {
        memmove(target, source, size);
        foreach (int offset in textOffsets)
        {
            int text = *(int*)((byte*)source + offset);
            if (text != 0)
            {
                *(int*)((byte*)target + offset) = (int)CloneStringData(text - StringHeaderBytes) + StringHeaderBytes;
            }
        }
    }

    // Object model records: the resource header (title at 16) and the texts their wrappers read.

    /// <summary>Bookmark escalation rule (88 bytes): title, and the comment at 64.</summary>
    internal static unsafe void CopyBookmarkEscalationRuleData(CBookmarkEscalationRuleData* target, CBookmarkEscalationRuleData* source)
    {
        AssignRecord(target, source, 4u, 88u, ResourceTitleOffset, 64);
    }

    /// <summary>Event (CEventData): title, and the parameters text at 40.</summary>
    internal static unsafe void CopyEventData(CEventData* target, CEventData* source)
    {
        AssignRecord(target, source, 4u, (uint)sizeof(CEventData), ResourceTitleOffset, (int)&((CEventData*)null)->Params);
    }

    /// <summary>Global event: the 104-byte resource record its wrapper allocates, the title.</summary>
    internal static unsafe void CopyGlobalEventData(CResourceData* target, CResourceData* source)
    {
        AssignRecord(target, source, 4u, 104u, ResourceTitleOffset);
    }

    /// <summary>Server (32 bytes): the resource header.</summary>
    internal static unsafe void CopyServerData(CServerData* target, CServerData* source)
    {
        AssignRecord(target, source, 4u, 32u, ResourceTitleOffset);
    }

    /// <summary>Channel item (88 bytes): the resource header.</summary>
    internal static unsafe void SCStructCopy(CSourceItemData* target, CSourceItemData* source)
    {
        AssignRecord(target, source, 4u, 88u, ResourceTitleOffset);
    }

    /// <summary>User profile (32 bytes): the resource header.</summary>
    internal static unsafe void SCUserProfileStructCopy(CUserProfileData* target, CUserProfileData* source)
    {
        AssignRecord(target, source, 4u, 32u, ResourceTitleOffset);
    }

    /// <summary>
    /// User: title, login name, password text, full name, e-mail, phone, security id and reset
    /// token, the values between and after them.
    /// </summary>
    internal static unsafe void CopyUserData(CUserData* target, CUserData* source)
    {
        CUserData* p = null;
        AssignRecord(target, source, 4u, (uint)sizeof(CUserData), ResourceTitleOffset, (int)&p->LoginName, (int)&p->Password, (int)&p->FullName, (int)&p->EMail, (int)&p->PhoneNumber, (int)&p->SecurityId, (int)&p->ResetToken);
    }

    // Records of values only.

    internal static unsafe void CopyPermissionData(CPermissionData* target, CPermissionData* source)
    {
        AssignRecord(target, source, 0u, (uint)sizeof(CPermissionData));
    }

    internal static unsafe void CopyScheduledPermissionData(CScheduledPermissionData* target, CScheduledPermissionData* source)
    {
        AssignRecord(target, source, 0u, (uint)sizeof(CScheduledPermissionData));
    }

    /// <summary>
    /// Server storage directory (80 bytes, as StorageDirectory reads it): values, and the texts at
    /// 20, 28, 32 (the password) and 60.
    /// </summary>
    internal static unsafe void CopyStorageDirectoryData(CServerStorageDirectoryData* target, CServerStorageDirectoryData* source)
    {
        AssignRecord(target, source, 0u, 80u, 20, 28, 32, 60);
    }

    /// <summary>Server directory key: values, and the password's text.</summary>
    internal static unsafe void CopyServerDirectoryKeyData(CServerDirectoryKeyData* target, CServerDirectoryKeyData* source)
    {
        AssignRecord(target, source, 0u, (uint)sizeof(CServerDirectoryKeyData), (int)&((CServerDirectoryKeyData*)null)->Password);
    }

    // Records the server hands over whole.

    /// <summary>Product version (28 bytes): version values, then the OEM and product names at 20 and 24.</summary>
    internal static unsafe void CopyProductVersionInfo(CProductVersionInfoEx* target, CProductVersionInfoEx* source)
    {
        ConstructCopy(target, source, 28u, 20, 24);
    }

    internal static unsafe void DestroyProductVersionInfo(CProductVersionInfoEx* value)
    {
        ReleaseTexts(value, 24, 20);
    }

    /// <summary>
    /// Export configuration (608 bytes) and archive export data (624 bytes): nothing in the library
    /// stores a text or list in them, so their bytes are the copy and there is nothing to release.
    /// </summary>
    internal static unsafe void CopyExportConfiguration(ArchiveExporter.CExportConfiguration* target, ArchiveExporter.CExportConfiguration* source)
    {
        memmove(target, source, 608u);
    }

    internal static unsafe void DestroyExportConfiguration(ArchiveExporter.CExportConfiguration* value)
    {
    }

    internal static unsafe void CopyArchiveExportData(Srv.Export.CArchiveExportData* target, Srv.Export.CArchiveExportData* source)
    {
        memmove(target, source, 624u);
    }

    internal static unsafe void DestroyArchiveExportData(Srv.Export.CArchiveExportData* value)
    {
    }

    /// <summary>Mail (72 bytes): subject, body and recipients at 0, 4 and 8; attachment title, overlay text and font at 28, 32 and 36.</summary>
    internal static unsafe void DestroyMailData(CMailData* mail)
    {
        ReleaseTexts(mail, 36, 32, 28, 8, 4, 0);
    }

    /// <summary>A POS data parser: nothing in the library stores into it.</summary>
    internal static unsafe void DestructPosDataParser(CPosDataParser* parser)
    {
    }

    /// <summary>
    /// Channel source record: values, the texts it declares (GUID, data id, title, index data,
    /// analytics configuration, configuration data and the audio input's), which its VARIANT reader
    /// fills, and the digital inputs (16 bytes: id and title texts, two values).
    /// </summary>
    internal static unsafe void CopySourceData(CSourceData* target, CSourceData* source)
    {
        if (target == source)
        {
            return;
        }
        CSourceData* p = null;
        CSourceData.CDigitalInputArray inputs = target->DigitalInputs;
        AssignRecord(target, source, 0u, (uint)sizeof(CSourceData), (int)&p->SourceGuid, (int)&p->DataId, (int)&p->Title, (int)&p->IndexData, (int)&p->VideoAnalyticsConfig, (int)&p->ConfigurationData, (int)&p->Input.Id, (int)&p->Input.Title);
        // The digital inputs: the target keeps its own array, refilled with the source's inputs.
        target->DigitalInputs = inputs;
        DigitalInputItems* list = (DigitalInputItems*)&target->DigitalInputs;
        uint count = (uint)source->DigitalInputs.Count;
        if (!ResizeDigitalInputItems(list, count, -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        for (uint i = 0u; i < count; i++)
        {
            AssignRecord(target->DigitalInputs.Data + i, source->DigitalInputs.Data + i, 0u, 16u, 0, 4);
        }
    }

    /// <summary>A licence date (whole days) in the OLE date form, by the conversion the licence's own dates take.</summary>
    internal static double izg(int date)
    {
        return Module.ToOADate(date);
    }
}
