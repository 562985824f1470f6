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
            ThrowHResult(E_INVALIDARG);
        }
        return sum;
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

    /// <summary>The shared empty string of the manager; its count of 2 keeps it from being freed.</summary>
    private static unsafe CNilStringData* GetNilString()
    {
        if (s_nilString == null)
        {
            CStringData* nil = AllocateStringData(0);
            *(int*)((byte*)nil + 12) = 2;
            s_nilString = (CNilStringData*)nil;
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
            ThrowHResult(E_OUTOFMEMORY);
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
        memmove((byte*)copy + StringHeaderBytes, (byte*)data + StringHeaderBytes, (uint)(length + 1) * 2u);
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

    /// <summary>Copy construction: the new string shares the source's text.</summary>
    internal static unsafe StringRef* CopyStringRef(StringRef* self, StringRef* source)
    {
        AttachHeader(self, CloneStringData(HeaderOf(source)));
        return self;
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
            ThrowAtlException(E_INVALIDARG);
        }
        *(int*)((byte*)data + 4) = nLength;
        *(short*)(*(int*)self + nLength * 2) = 0;
    }

    /// <summary>Empties a password text; the caller zeroes its length word.</summary>
    internal static unsafe void ResetPasswordString(ElementHandle* password)
    {
        EmptyString((StringRef*)password);
    }

    internal static unsafe void ReleaseElement(ElementHandle* password)
    {
        EmptyString((StringRef*)password);
    }

    /// <summary>Destroys a password member: its text goes; the caller frees the 8-byte block.</summary>
    internal static unsafe void DestroyPassword(CentralServer.CPassword* password)
    {
        ReleaseStringAt(password, 0);
    }

    /// <summary>
    /// The last node reached from node along the link at linkOffset (for the left link, the
    /// subtree's lowest node); null for an empty tree. The tree's sentinel is at +20.
    /// </summary>
    internal static unsafe void* DescendTree(void* tree, void* node, int linkOffset)
    {
        void* nil = *(void**)((byte*)tree + 20);
        if (node == null || node == nil)
        {
            return null;
        }
        while (true)
        {
            void* next = *(void**)((byte*)node + linkOffset);
            if (next == nil || next == null)
            {
                return node;
            }
            node = next;
        }
    }

    /// <summary>
    /// The next node of an ATL red-black tree in key order (forward) or the previous one: for the
    /// next, the leftmost node of the right subtree, or else the first ancestor reached from its
    /// left side. The links sit at leftOffset (left, right, parent); the tree's sentinel is at +20.
    /// The last node gives null.
    /// </summary>
    internal static unsafe void* StepTreeNode(void* tree, void* pNode, int leftOffset, bool forward)
    {
        if (pNode == null)
        {
            return null;
        }
        void* nil = *(void**)((byte*)tree + 20);
        int near = forward ? leftOffset + 4 : leftOffset;
        int far = forward ? leftOffset : leftOffset + 4;
        void* child = *(void**)((byte*)pNode + near);
        if (child != nil && child != null)
        {
            return DescendTree(tree, child, far);
        }
        void* parent = *(void**)((byte*)pNode + leftOffset + 8);
        while (parent != nil && parent != null && pNode == *(void**)((byte*)parent + near))
        {
            pNode = parent;
            parent = *(void**)((byte*)pNode + leftOffset + 8);
        }
        return parent == nil ? null : parent;
    }
}
