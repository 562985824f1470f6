using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

/// <summary>
/// Small record helpers: string resources, the MQTT will, the packed product version, the
/// channel permission bits and the holders of the input device objects.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// LoadString from one module: the string-table image (a length word, then the characters)
    /// becomes the text. False when the module has no such string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LoadStringFromInstance(ElementHandle* self, HINSTANCE__* instance, uint id)
    {
        ATLSTRINGRESOURCEIMAGE* image = LoadStringResource(instance, id);
        if (image == null)
        {
            return false;
        }
        SetStringValue((StringRef*)self, (char*)((byte*)image + 2), *(ushort*)image);
        return true;
    }

    /// <summary>
    /// Move construction of a will (topic +0, message +4, QoS +8, retain +12): the new will takes
    /// the source's texts, and the source keeps empty ones.
    /// </summary>
    internal static unsafe CMqttClientData.CWill* MoveConstructWill(CMqttClientData.CWill* target, CMqttClientData.CWill* source)
    {
        for (int offset = 0; offset <= 4; offset += 4)
        {
            StringRef* from = (StringRef*)((byte*)source + offset);
            *(int*)((byte*)target + offset) = *(int*)from;
            InitEmptyString(from, (IAtlStringMgr*)*(int*)HeaderOf(from));
        }
        *(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
        *((byte*)target + 12) = *((byte*)source + 12);
        return target;
    }

    /// <summary>
    /// Packs a version as the installation records hold it: build and revision in the word at +0,
    /// major and minor in the word at +4, the first part of each pair in the high half.
    /// </summary>
    internal static unsafe void SetProductVersion(Installation.CProductVersion* version, int major, int minor, int build, int revision)
    {
        *(int*)version = (build << 16) | (revision & 0xFFFF);
        *(int*)((byte*)version + 4) = (major << 16) | (minor & 0xFFFF);
    }

    /// <summary>Bit n of the permission word at +36 stands for UserPermissions value n.</summary>
    private const int ChannelPermissionsOffset = 36;

    /// <summary>Live video may be viewed (UserPermissions.ViewLiveVideo, bit 3).</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsChannelFlagEight(ClientSessions.CChannelData* data)
    {
        return (*(int*)((byte*)data + ChannelPermissionsOffset) & (1 << (int)UserPermissions.ViewLiveVideo)) != 0;
    }

    /// <summary>
    /// Archive video may be viewed, fully or restricted (UserPermissions.ViewArchiveVideo or
    /// ViewArchiveVideoRestricted).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasChannelFlagsEither(ClientSessions.CChannelData* data)
    {
        int mask = (1 << (int)UserPermissions.ViewArchiveVideo) | (1 << (int)UserPermissions.ViewArchiveVideoRestricted);
        return (*(int*)((byte*)data + ChannelPermissionsOffset) & mask) != 0;
    }

    /// <summary>The device the handle holds (its first word).</summary>
    internal static unsafe CInputDevice* GetInputDevice(NativeDeviceHandle* handle)
    {
        return *(CInputDevice**)handle;
    }

    /// <summary>The device manager the handle holds (its first word).</summary>
    internal static unsafe CInputDeviceManager* GetInputDeviceManager(NativeDeviceManagerHandle* handle)
    {
        return *(CInputDeviceManager**)handle;
    }
}
