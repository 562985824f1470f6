using CentralServer;
using NativeLists;

/// <summary>
/// Destructors of the records the managed handles own and delete themselves. Text members are
/// ATL strings; a string list is an array of them (data, count, capacity, grow-by) whose elements
/// are released before its block is freed.
/// </summary>
internal partial class Module1
{
    /// <summary>External user (40 bytes): six texts, then the list of its group names at 24.</summary>
    internal static unsafe void DestroyExternalUser(CExternalUser* user)
    {
        ObjectArrayHolder* groups = (ObjectArrayHolder*)((byte*)user + 24);
        int data = *(int*)groups;
        if (data != 0)
        {
            uint count = *(uint*)((byte*)groups + 4);
            for (uint i = 0u; i < count; i++)
            {
                ReleaseStringAt((void*)data, (int)(i * 4u));
            }
            free((void*)data);
        }
        for (int offset = 20; offset >= 0; offset -= 4)
        {
            ReleaseStringAt(user, offset);
        }
    }

    /// <summary>External user group (20 bytes): five texts.</summary>
    internal static unsafe void DestroyExternalUserGroup(CExternalUserGroup* group)
    {
        for (int offset = 16; offset >= 0; offset -= 4)
        {
            ReleaseStringAt(group, offset);
        }
    }

    /// <summary>Input device button (28 bytes): texts at 16 and 24, values elsewhere.</summary>
    internal static unsafe void DestructInputDeviceButton(QuanelinInput.CInputDeviceButton* button)
    {
        ReleaseStringAt(button, 24);
        ReleaseStringAt(button, 16);
    }

    /// <summary>Local server configuration (12 bytes): name and host texts, then the port.</summary>
    internal static unsafe void* DestroyLocalServerConfig(CLocalServerConfigData* self, uint flags)
    {
        ReleaseStringAt(self, 4);
        ReleaseStringAt(self, 0);
        if ((flags & 1u) != 0)
        {
            delete(self, 12u);
        }
        return self;
    }
}
