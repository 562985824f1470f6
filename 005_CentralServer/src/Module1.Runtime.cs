/*
 * Declares the native imports and the few helpers built on them. Each import binds one exported
 * function by name from its library. The overloads that take a ushort, uint or int* only cast that
 * value to the pointer type the import expects and pass it on. wmemcpy_s is written in C# over
 * memmove, and __local_stdio_printf_options hands every caller the same lazily allocated options
 * word, which then goes to __stdio_common_vswprintf.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The C runtime, Win32 and COM functions the native code calls. Heap blocks come from the same
/// runtime as free, so a block from calloc, malloc or realloc may be released with free.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Freeing a null pointer does nothing, as the C standard defines it.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void free(void* p0);

    /// <summary>
    /// Returns a block of count times size bytes, zero-filled, or null when allocation fails.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "calloc", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* calloc(uint count, uint size);

    [DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(uint size);

    /// <summary>
    /// On failure realloc returns null and leaves the old block valid, so keep the old pointer
    /// until the result is checked.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "realloc", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* realloc(void* p, uint size);

    /// <summary>
    /// count is in bytes, and the source and destination ranges may overlap.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "memmove", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* destination, void* source, uint count);

    /// <summary>
    /// Returns the address of the calling thread's errno.
    /// </summary>
    [DllImport("ucrtbase.dll", EntryPoint = "_errno", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* _errno();

    [DllImport("ucrtbase.dll", EntryPoint = "_invalid_parameter_noinfo", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    [DllImport("ucrtbase.dll", EntryPoint = "_invalid_parameter_noinfo_noreturn", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Only for blocks from _aligned_malloc; plain heap blocks go to free instead.
    /// </summary>
    [DllImport("ucrtbase.dll", EntryPoint = "_aligned_free", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _aligned_free(void* p);

    [DllImport("ucrtbase.dll", EntryPoint = "_mbscmp", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _mbscmp(byte* left, byte* right);

    [DllImport("ucrtbase.dll", EntryPoint = "iswspace", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int iswspace(ushort c);

    /// <summary>
    /// The CRT's checked copy of count characters: 0, or EINVAL (22) for a missing buffer and
    /// ERANGE (34) when destination is too small (which is then cleared). Written here, not
    /// imported, because only Windows' ucrtbase has it.
    /// </summary>
    internal static unsafe int wmemcpy_s(char* destination, uint destinationCount, char* source, uint count)
    {
        // A zero count returns 0 before any null check, so copying nothing into a null destination
        // still succeeds.
        if (count == 0u)
        {
            return 0;
        }
        if (destination == null)
        {
            return 22;
        }
        // With destinationCount 4 and count 6, the loop clears 4 characters and the call returns
        // 34. With a null source, the destination is cleared the same way and the call returns 22.
        if (source == null || destinationCount < count)
        {
            for (uint i = 0u; i < destinationCount; i++)
            {
                destination[i] = '\0';
            }
            return source == null ? 22 : 34;
        }
        // Characters are two bytes each, so count becomes a byte count for memmove.
        memmove(destination, source, count * 2u);
        return 0;
    }

    /// <summary>
    /// bufferCount counts characters, not bytes. options is the word from
    /// __local_stdio_printf_options with the caller's flags ORed in.
    /// </summary>
    [DllImport("ucrtbase.dll", EntryPoint = "__stdio_common_vswprintf", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __stdio_common_vswprintf(ulong options, char* buffer, uint bufferCount, char* format, void* locale, sbyte* args);

    /// <summary>
    /// Null until the first __local_stdio_printf_options call. After that, every caller shares the
    /// same 8-byte word.
    /// </summary>
    private static unsafe ulong* s_printfOptions;

    /// <summary>
    /// The printf options word that the runtime headers keep per module. It starts at zero; callers
    /// OR their own flags into the value they pass on.
    /// </summary>
    internal static unsafe ulong* __local_stdio_printf_options()
    {
        if (s_printfOptions == null)
        {
            // calloc zero-fills the word, which gives the zero starting value. A failed allocation
            // leaves the field null, so the next call tries again.
            s_printfOptions = (ulong*)calloc(1u, 8u);
        }
        return s_printfOptions;
    }

    /// <summary>
    /// Returns 0 for a null string.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "lstrlenA"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int lstrlenA(sbyte* s);

    [DllImport("kernel32.dll", EntryPoint = "CloseHandle"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CloseHandle(void* handle);

    internal static unsafe int CloseHandle(uint handle)
    {
        // Widens the handle value to a pointer without changing it.
        return CloseHandle((void*)handle);
    }

    [DllImport("kernel32.dll", EntryPoint = "GetLastError"), SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// Returns null when no mutex of that name exists or access is refused. GetLastError then gives
    /// the reason.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "OpenMutexW"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* OpenMutexW(uint desiredAccess, int inheritHandle, char* name);

    [DllImport("kernel32.dll", EntryPoint = "FindResourceW"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* module, char* name, char* type);

    /// <summary>Looks a resource up by integer id and type (MAKEINTRESOURCE).</summary>
    internal static unsafe HRSRC__* FindResourceW(HINSTANCE__* module, ushort id, int type)
    {
        // A pointer whose high word is zero is read by the API as an integer id rather than a
        // string, which is the MAKEINTRESOURCE form.
        return FindResourceW(module, (char*)id, (char*)type);
    }

    [DllImport("kernel32.dll", EntryPoint = "EnterCriticalSection"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* section);

    [DllImport("kernel32.dll", EntryPoint = "LeaveCriticalSection"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* section);

    /// <summary>
    /// Returns nonzero on success.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "InitializeCriticalSectionEx"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* section, uint spinCount, uint flags);

    [DllImport("user32.dll", EntryPoint = "CharLowerW"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* CharLowerW(char* text);

    /// <summary>Lower-cases one character (a CharLowerW call with the character in the low word).</summary>
    internal static unsafe char* CharLowerW(ushort c)
    {
        // The high word is zero, so the API lowers that one character and returns it in the low
        // word of the result. The result must not be dereferenced.
        return CharLowerW((char*)c);
    }

    [DllImport("user32.dll", EntryPoint = "CharNextW"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* CharNextW(char* text);

    /// <summary>
    /// path must hold at least MAX_PATH characters, because the joined path is written back into
    /// it.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathAppendW"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PathAppendW(char* path, char* more);

    [DllImport("advapi32.dll", EntryPoint = "RegCloseKey"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegCloseKey(void* key);

    /// <summary>
    /// Each call that succeeds, including one returning S_FALSE, must be matched by one
    /// CoUninitialize on the same thread.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoInitializeEx"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CoInitializeEx(void* reserved, uint coInit);

    [DllImport("ole32.dll", EntryPoint = "CoUninitialize"), SuppressUnmanagedCodeSecurity]
    internal static extern void CoUninitialize();

    [DllImport("oleaut32.dll", EntryPoint = "SysAllocString"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocString(char* text);

    /// <summary>
    /// Allocates length bytes and copies them from text when text is not null.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "SysAllocStringByteLen"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* text, uint length);

    [DllImport("oleaut32.dll", EntryPoint = "SysFreeString"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(char* bstr);

    internal static unsafe void SysFreeString(int* bstr)
    {
        // Reinterprets the pointer and frees it as a BSTR.
        SysFreeString((char*)bstr);
    }

    [DllImport("oleaut32.dll", EntryPoint = "SysStringByteLen"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* bstr);

    [DllImport("oleaut32.dll", EntryPoint = "VariantClear"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantClear(tagVARIANT* variant);

    /// <summary>
    /// The destination is cleared before the copy, so it must hold either a valid variant or an
    /// initialized empty one.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "VariantCopy"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source);

    /// <summary>
    /// The result is VARCMP_LT, VARCMP_EQ, VARCMP_GT or VARCMP_NULL, or an error HRESULT.
    /// </summary>
    [DllImport("oleaut32.dll", EntryPoint = "VarCmp"), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VarCmp(tagVARIANT* left, tagVARIANT* right, uint lcid, uint flags);
}
