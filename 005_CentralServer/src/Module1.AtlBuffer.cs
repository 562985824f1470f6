using NativeLists;

/// <summary>
/// The writing side of the ATL string: assignment, setting and emptying the text, and the buffer
/// calls (GetBuffer, ReleaseBuffer) over the growth helpers of the string code.
/// </summary>
internal partial class Module1
{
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

    /// <summary>Assignment from another string object, as CopyResourceData calls it.</summary>
    internal static unsafe StringRef* AssignWideString(StringRef* self, StringRef* source)
    {
        return AssignStringRef(self, source);
    }

    internal static unsafe StringRef* AssignString(StringRef* self, StringRef* source)
    {
        return AssignStringRef(self, source);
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
            ThrowAtlException(E_INVALIDARG);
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

    /// <summary>ReleaseBuffer: -1 takes the length up to the terminating zero.</summary>
    internal static unsafe void ReleaseWritableStringBuffer(StringRef* self, int nNewLength)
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
