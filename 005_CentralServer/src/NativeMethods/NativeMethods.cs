// Helpers of the native client library that the wrappers call through the NativeMethods holder.
using NativeLists;

internal static partial class NativeMethods
{
    /// <summary>A licence record owns the blocks of its model licence and model group lists.</summary>
    internal static unsafe void DestroySimpleLicenseData(LicenseHelpers.CSimpleLicenseData* data)
    {
        Module1.free(data->ModelGroupLicenses.First);
        Module1.free(data->ModelLicenses.First);
    }

    /// <summary>A found server owns its id and host texts (at 0 and 4); bit 0 of flags frees it.</summary>
    internal static unsafe void* DeleteFoundServerData(CentralServer.CFoundServerData* data, uint flags)
    {
        for (int offset = 4; offset >= 0; offset -= 4)
        {
            int text = *(int*)((byte*)data + offset);
            if (text != 0)
            {
                Module1.ReleaseStringData(text - 16);
            }
        }
        if ((flags & 1u) != 0u)
        {
            Module1.delete(data);
        }
        return data;
    }

    internal static void AtlThrow(int hr)
    {
        Module1.AtlThrow(hr);
    }

    internal static unsafe void Delete(void* p, uint size)
    {
        Module1.delete(p, size);
    }

    /// <summary>
    /// Assigns one audit entry to another: the values are copied, each text is shared with the
    /// source and the target's old text released.
    /// </summary>
    internal static unsafe CAuditLogData* CopyAuditLogData(CAuditLogData* target, CAuditLogData* source)
    {
        if (target == source)
        {
            return target;
        }
        target->id = source->id;
        target->time = source->time;
        target->eventClass = source->eventClass;
        target->eventSubclass = source->eventSubclass;
        target->eventType = source->eventType;
        target->severity = source->severity;
        target->userId = source->userId;
        StringRef.CloneInstance((StringRef*)&target->userName, (StringRef*)&source->userName);
        target->connectionType = source->connectionType;
        target->connectionId = source->connectionId;
        StringRef.CloneInstance((StringRef*)&target->remote, (StringRef*)&source->remote);
        target->serverId = source->serverId;
        target->resId1 = source->resId1;
        StringRef.CloneInstance((StringRef*)&target->resTitle1, (StringRef*)&source->resTitle1);
        target->resId2 = source->resId2;
        StringRef.CloneInstance((StringRef*)&target->resTitle2, (StringRef*)&source->resTitle2);
        StringRef.CloneInstance((StringRef*)&target->json1, (StringRef*)&source->json1);
        StringRef.CloneInstance((StringRef*)&target->json2, (StringRef*)&source->json2);
        StringRef.CloneInstance((StringRef*)&target->json3, (StringRef*)&source->json3);
        target->number1 = source->number1;
        target->number2 = source->number2;
        target->number3 = source->number3;
        target->date1 = source->date1;
        target->date2 = source->date2;
        target->date3 = source->date3;
        target->result = source->result;
        return target;
    }
}
