// Helpers of the native client library that the wrappers call through the Module holder: the ATL
// throw, sized delete, the string release and OLE dates.

internal static partial class Module
{
    internal static void RaiseAtlException(int hr)
    {
        Module1.AtlThrow(hr);
    }

    internal static unsafe void delete(void* p, uint size)
    {
        Module1.delete(p, size);
    }

    internal static unsafe void ReleaseStringData(int data)
    {
        Module1.ReleaseStringData(data);
    }

    /// <summary>A native DATE is already an OLE Automation date.</summary>
    internal static double ToOADate(double date)
    {
        return date;
    }
}

internal static partial class Module
{
    /// <summary>
    /// Copy construction of a licence record (112 bytes): its values, and new blocks for the model
    /// licence and model group lists (arrays of 8-byte values).
    /// </summary>
    internal static unsafe void CopySimpleLicenseData(LicenseHelpers.CSimpleLicenseData* target, LicenseHelpers.CSimpleLicenseData* source)
    {
        Module1.memmove(target, source, 80u);
        new System.Span<byte>((byte*)target + 80, 32).Clear();
        CopyValueArray(&target->ModelLicenses, &source->ModelLicenses, 8u);
        CopyValueArray(&target->ModelGroupLicenses, &source->ModelGroupLicenses, 8u);
    }

    /// <summary>A copy of an array of values (data, count, capacity, grow step) in a new block of count elements.</summary>
    private static unsafe void CopyValueArray(LicenseHelpers.CSimpleLicenseData.CArray* target, LicenseHelpers.CSimpleLicenseData.CArray* source, uint elementSize)
    {
        uint count = (uint)source->Size;
        Module1.memmove(target, source, 16u);
        target->First = null;
        target->Size = 0;
        *(uint*)((byte*)target + 8) = 0u;
        if (count == 0u)
        {
            return;
        }
        void* data = Module1.calloc(count, elementSize);
        if (data == null)
        {
            RaiseAtlException(-2147024882);
        }
        Module1.memmove(data, source->First, count * elementSize);
        target->First = data;
        target->Size = (int)count;
        *(uint*)((byte*)target + 8) = count;
    }
}
