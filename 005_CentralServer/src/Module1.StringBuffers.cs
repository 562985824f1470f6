using System.Runtime.InteropServices;
using NativeLists;

/// <summary>
/// String buffer steps the native code reaches through short names: forking a shared buffer,
/// growing an unshared one in place, truncation, the checked memory copy, and loading a text
/// from the string table of this module.
/// </summary>
internal partial class Module1
{
    /// <summary>Gives a shared string its own buffer of nLength characters (Fork).</summary>
    internal static unsafe void ForkNarrowStringBuffer(ControlPanelPosition* str, int nLength)
    {
        ForkStringBuffer((StringRef*)str, nLength);
    }

    /// <summary>Grows an unshared string buffer in place to nLength characters (Reallocate).</summary>
    internal static unsafe void ReallocateNarrowStringBuffer(ControlPanelPosition* str, int nLength)
    {
        ReallocateStringBuffer((StringRef*)str, nLength);
    }

    /// <summary>Cuts the text to its first nNewLength characters (Truncate).</summary>
    internal static unsafe void TruncateString(StringRef* str, int nNewLength)
    {
        PrepareStringBuffer(str, nNewLength);
        SetStringLength(str, nNewLength);
    }

    /// <summary>
    /// The module whose string table holds string id, or null. The strings live in this module's
    /// own resources; the language is not used to pick a module.
    /// </summary>
    internal static unsafe HINSTANCE__* FindStringResourceInstance(uint id, int language)
    {
        HINSTANCE__* module = (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Module1).Module);
        if (module == (HINSTANCE__*)(-1) || LoadStringResource(module, id) == null)
        {
            return null;
        }
        return module;
    }

    /// <summary>Sets the string to the text of string id in instance; false when there is none.</summary>
    internal static unsafe bool LoadStringFromModule(BufferStorage* self, HINSTANCE__* instance, uint id)
    {
        ATLSTRINGRESOURCEIMAGE* image = LoadStringResource(instance, id);
        if (image == null)
        {
            return false;
        }
        int length = *(ushort*)image;
        SetStringValue((StringRef*)self, (char*)((byte*)image + 2), length);
        return true;
    }
}
