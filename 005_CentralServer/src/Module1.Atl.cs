using System;
using System.Runtime.InteropServices;
using NativeLists;

/// <summary>
/// The C++ runtime and ATL helpers the native code relies on: operator new and delete, the
/// HRESULT throw, checked size arithmetic, and the reference-counted string (CString) over its
/// 16-byte header. The header sits just before the characters: string manager at +0, length at
/// +4, capacity at +8 and reference count at +12; a negative count marks a locked buffer.
/// </summary>
internal partial class Module1
{
    private const int StringHeaderBytes = 16;
    private const int E_OUTOFMEMORY_HR = -2147024882;
    private const int E_INVALIDARG_HR = -2147024809;

    private static unsafe IAtlStringMgr* s_defaultStringManager;
    private static unsafe CNilStringData* s_nilString;

    /// <summary>
    /// Throws the exception that stands for the HRESULT (E_OUTOFMEMORY gives OutOfMemoryException,
    /// E_INVALIDARG ArgumentException, others COMException). It never returns.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        throw Marshal.GetExceptionForHR(hr) ?? new COMException(null, hr);
    }

    internal static void iht(int hr)
    {
        ThrowHResult(hr);
    }

    internal static void AtlThrow(int hr)
    {
        ThrowHResult(hr);
    }

    internal static void ThrowAtlException(int hr)
    {
        ThrowHResult(hr);
    }

    /// <summary>operator new: a zero-byte request still gets a distinct block.</summary>
    internal static unsafe void* @new(uint size)
    {
        void* p = malloc(size == 0u ? 1u : size);
        if (p == null)
        {
            throw new OutOfMemoryException();
        }
        return p;
    }

    internal static unsafe void delete(void* p)
    {
        free(p);
    }

    /// <summary>Sized operator delete; the size is only a hint.</summary>
    internal static unsafe void delete(void* p, uint size)
    {
        free(p);
    }

    /// <summary>Adds two counts, raising E_INVALIDARG when the sum does not fit.</summary>
    internal static uint CheckedAdd(uint left, uint right)
    {
        uint sum = left + right;
        if (sum < left)
        {
            ThrowHResult(E_INVALIDARG_HR);
        }
        return sum;
    }

    internal static uint lna(uint left, uint right)
    {
        return CheckedAdd(left, right);
    }

    internal static uint lna(int left, int right)
    {
        return CheckedAdd((uint)left, (uint)right);
    }

    /// <summary>The process-wide string manager every string header points at.</summary>
    internal static unsafe IAtlStringMgr* GetDefaultStringManager()
    {
        if (s_defaultStringManager == null)
        {
            s_defaultStringManager = (IAtlStringMgr*)@new(4u);
            *(int*)s_defaultStringManager = 0;
        }
        return s_defaultStringManager;
    }

    internal static unsafe IAtlStringMgr* ihd()
    {
        return GetDefaultStringManager();
    }

    /// <summary>The shared empty string of the manager; its count of 2 keeps it from being freed.</summary>
    private static unsafe CNilStringData* GetNilString()
    {
        if (s_nilString == null)
        {
            CNilStringData* nil = (CNilStringData*)@new(20u);
            InitNilString(nil);
            *(int*)nil = (int)GetDefaultStringManager();
            s_nilString = nil;
        }
        return s_nilString;
    }

    private static unsafe CStringData* HeaderOf(StringRef* self)
    {
        return (CStringData*)(*(int*)self - StringHeaderBytes);
    }

    private static unsafe void AttachHeader(StringRef* self, CStringData* data)
    {
        *(int*)self = (int)data + StringHeaderBytes;
    }

    /// <summary>A new unshared header with room for nChars characters and an empty text.</summary>
    private static unsafe CStringData* AllocateStringData(int nChars)
    {
        CStringData* data = (CStringData*)malloc((uint)(StringHeaderBytes + (nChars + 1) * 2));
        if (data == null)
        {
            ThrowOutOfMemory();
        }
        *(int*)data = (int)GetDefaultStringManager();
        *(int*)((byte*)data + 4) = 0;
        *(int*)((byte*)data + 8) = nChars;
        *(int*)((byte*)data + 12) = 1;
        *(short*)((byte*)data + StringHeaderBytes) = 0;
        return data;
    }

    /// <summary>Drops one reference; the last one (or the only holder of a locked buffer) frees it.</summary>
    internal static unsafe void ReleaseStringData(CStringData* data)
    {
        int* refs = (int*)((byte*)data + 12);
        *refs = *refs - 1;
        if (*refs <= 0 && data != (CStringData*)GetNilString())
        {
            free(data);
        }
    }

    internal static unsafe void ReleaseStringData(int data)
    {
        ReleaseStringData((CStringData*)data);
    }

    internal static unsafe void ihx(CStringData* data)
    {
        ReleaseStringData(data);
    }

    internal static unsafe void ihx(int data)
    {
        ReleaseStringData((CStringData*)data);
    }

    /// <summary>
    /// Shares an unlocked header by counting one more reference; a locked one is copied into a new
    /// header, because its holder may still write into it.
    /// </summary>
    internal static unsafe CStringData* CloneStringData(CStringData* data)
    {
        int* refs = (int*)((byte*)data + 12);
        if (*refs >= 0)
        {
            *refs = *refs + 1;
            return data;
        }
        int length = *(int*)((byte*)data + 4);
        CStringData* copy = AllocateStringData(length);
        CopyWideString((char*)((byte*)copy + StringHeaderBytes), length + 1, (char*)((byte*)data + StringHeaderBytes), length + 1);
        *(int*)((byte*)copy + 4) = length;
        return copy;
    }

    internal static unsafe CStringData* CloneStringData(int data)
    {
        return CloneStringData((CStringData*)data);
    }

    /// <summary>Binds a string to the manager's empty text (the string constructor).</summary>
    internal static unsafe void InitEmptyString(StringRef* self, IAtlStringMgr* manager)
    {
        CNilStringData* nil = GetNilString();
        *(int*)((byte*)nil + 12) = *(int*)((byte*)nil + 12) + 1;
        AttachHeader(self, (CStringData*)nil);
    }

    internal static unsafe void igv(StringRef* self, IAtlStringMgr* manager)
    {
        InitEmptyString(self, manager);
    }

    /// <summary>Copy construction: the new string shares the source's text.</summary>
    internal static unsafe StringRef* CopyStringRef(StringRef* self, StringRef* source)
    {
        AttachHeader(self, CloneStringData(HeaderOf(source)));
        return self;
    }

    /// <summary>
    /// Assignment. Shares the source's text when both are unlocked; into a locked string the
    /// characters are copied instead.
    /// </summary>
    internal static unsafe StringRef* AssignStringRef(StringRef* self, StringRef* source)
    {
        CStringData* sourceData = HeaderOf(source);
        CStringData* oldData = HeaderOf(self);
        if (sourceData != oldData)
        {
            if (*(int*)((byte*)oldData + 12) < 0 || *(int*)sourceData != *(int*)oldData)
            {
                SetStringValue(self, (char*)*(int*)source, *(int*)((byte*)sourceData + 4));
            }
            else
            {
                CStringData* newData = CloneStringData(sourceData);
                ReleaseStringData(oldData);
                AttachHeader(self, newData);
            }
        }
        return self;
    }

    internal static unsafe StringRef* ihv(StringRef* self, StringRef* source)
    {
        return AssignStringRef(self, source);
    }

    internal static unsafe StringRef* AssignString(StringRef* self, StringRef* source)
    {
        return AssignStringRef(self, source);
    }

    /// <summary>Makes the string empty; a locked buffer keeps its memory, others go back to the shared empty text.</summary>
    internal static unsafe void EmptyString(StringRef* self)
    {
        CStringData* oldData = HeaderOf(self);
        if (*(int*)((byte*)oldData + 4) == 0)
        {
            return;
        }
        if (*(int*)((byte*)oldData + 12) < 0)
        {
            SetStringLength(self, 0);
        }
        else
        {
            ReleaseStringData(oldData);
            InitEmptyString(self, (IAtlStringMgr*)*(int*)oldData);
        }
    }

    internal static unsafe void EraseString(ElementHandle* self)
    {
        EmptyString((StringRef*)self);
    }

    private static unsafe void SetStringLength(StringRef* self, int nLength)
    {
        CStringData* data = HeaderOf(self);
        if (nLength < 0 || nLength > *(int*)((byte*)data + 8))
        {
            ThrowAtlException(E_INVALIDARG_HR);
        }
        *(int*)((byte*)data + 4) = nLength;
        *(short*)(*(int*)self + nLength * 2) = 0;
    }

    /// <summary>
    /// Sets the text to nLength characters from pszSrc. The source may lie inside the string's own
    /// buffer; a null source with a nonzero length raises E_INVALIDARG.
    /// </summary>
    internal static unsafe void SetStringValue(StringRef* self, char* pszSrc, int nLength)
    {
        if (nLength == 0)
        {
            EmptyString(self);
            return;
        }
        if (pszSrc == null)
        {
            ThrowAtlException(E_INVALIDARG_HR);
        }
        int oldLength = *(int*)((byte*)HeaderOf(self) + 4);
        uint offset = (uint)((int)pszSrc - *(int*)self) / 2u;
        char* buffer = PrepareStringBuffer(self, nLength);
        if (offset <= (uint)oldLength)
        {
            memmove(buffer, buffer + offset, (uint)nLength * 2u);
        }
        else
        {
            CopyWideString(buffer, *(int*)((byte*)HeaderOf(self) + 8), pszSrc, nLength);
        }
        SetStringLength(self, nLength);
    }

    internal static unsafe void SetString(StringRef* self, char* pszSrc, int nLength)
    {
        SetStringValue(self, pszSrc, nLength);
    }

    internal static unsafe void ihu(StringRef* self, char* pszSrc, int nLength)
    {
        SetStringValue(self, pszSrc, nLength);
    }

    /// <summary>GetBuffer: a writable buffer of at least nMinBufferLength characters.</summary>
    internal static unsafe char* ihp(StringRef* self, int nMinBufferLength)
    {
        return PrepareStringBuffer(self, nMinBufferLength);
    }

    /// <summary>ReleaseBuffer: -1 takes the length up to the terminating zero.</summary>
    internal static unsafe void mur(StringRef* self, int nNewLength)
    {
        if (nNewLength == -1)
        {
            char* text = (char*)*(int*)self;
            int length = 0;
            int capacity = *(int*)((byte*)HeaderOf(self) + 8);
            while (length < capacity && text[length] != '\0')
            {
                length++;
            }
            nNewLength = length;
        }
        SetStringLength(self, nNewLength);
    }

    /// <summary>Grows an unshared buffer in place to nLength characters.</summary>
    internal static unsafe void ReallocateStringBuffer(StringRef* self, int nLength)
    {
        CStringData* oldData = HeaderOf(self);
        if (*(int*)((byte*)oldData + 8) >= nLength || nLength <= 0)
        {
            ThrowOutOfMemory();
            return;
        }
        CStringData* newData = (CStringData*)realloc(oldData, (uint)(StringHeaderBytes + (nLength + 1) * 2));
        if (newData == null)
        {
            ThrowOutOfMemory();
        }
        *(int*)((byte*)newData + 8) = nLength;
        AttachHeader(self, newData);
    }

    /// <summary>Gives the string its own buffer of nLength characters, keeping its text.</summary>
    internal static unsafe void ForkStringBuffer(StringRef* self, int nLength)
    {
        CStringData* oldData = HeaderOf(self);
        int oldLength = *(int*)((byte*)oldData + 4);
        CStringData* newData = AllocateStringData(nLength);
        int copied = (oldLength < nLength ? oldLength : nLength) + 1;
        CopyWideString((char*)((byte*)newData + StringHeaderBytes), copied, (char*)*(int*)self, copied);
        *(int*)((byte*)newData + 4) = oldLength;
        ReleaseStringData(oldData);
        AttachHeader(self, newData);
    }
}
