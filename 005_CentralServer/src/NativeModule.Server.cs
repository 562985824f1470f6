// The native client library's side of the objects it holds as interface pointers: the server
// stand-in's objects (stubs/VMSServer) are handed over as COM interface pointers, which the
// handles release with Marshal.Release; replies travel as VARIANTs.
using System;
using System.Runtime.InteropServices;
using NativeLists;

internal static partial class NativeModule
{
    /// <summary>The interface pointer T of a stand-in object; the caller owns one reference.</summary>
    internal static unsafe void* ToServerPointer<T>(object server)
    {
        return (void*)Marshal.GetComInterfaceForObject(server, typeof(T));
    }

    /// <summary>The stand-in object behind an interface pointer that ToServerPointer gave.</summary>
    internal static unsafe T FromServerPointer<T>(void* p)
    {
        return (T)Marshal.GetObjectForIUnknown((IntPtr)p);
    }

    /// <summary>
    /// Reads a reply VARIANT that the stand-in wrote and clears it: a list is object[] (a record
    /// object[] of its fields).
    /// </summary>
    internal static unsafe object[] ReadServerReply(Func<IntPtr, int> request)
    {
        IntPtr reply = Marshal.AllocCoTaskMem(24);
        try
        {
            Marshal.GetNativeVariantForObject(null, reply);
            CentralServer.CSException.ThrowIfFailed(request(reply));
            return Marshal.GetObjectForNativeVariant(reply) as object[] ?? new object[0];
        }
        finally
        {
            ClearReplyVariant((byte*)reply);
            Marshal.FreeCoTaskMem(reply);
        }
    }

    /// <summary>
    /// Lays the records of a reply out as a native array (data, count, capacity, grow-by) of
    /// recordSize-byte records of type record, each filled from its VARIANT form (fill first does
    /// what the form leaves to it); read takes the array, then release frees what it holds.
    /// </summary>
    internal static unsafe void ReadServerRecords(object[] records, Type record, uint recordSize, Action<IntPtr, object[]> fill, Action<IntPtr> read, Action<IntPtr> release)
    {
        byte* array = (byte*)Module1.calloc(4u, 4u);
        byte* items = (byte*)Module1.calloc((uint)Math.Max(records.Length, 1), recordSize);
        *(byte**)array = items;
        *(uint*)(array + 4) = (uint)records.Length;
        *(uint*)(array + 8) = (uint)records.Length;
        try
        {
            for (int i = 0; i < records.Length; i++)
            {
                fill?.Invoke((IntPtr)(items + i * recordSize), (object[])records[i]);
                ReadRecordForm(items + i * recordSize, record, (object[])records[i]);
            }
            read((IntPtr)array);
        }
        finally
        {
            release((IntPtr)array);
            Module1.free(array);
        }
    }

    /// <summary>Fills the record at block from the fields of its form (Module1.ReadRecordVariant).</summary>
    internal static unsafe void ReadRecordForm(void* block, Type record, object[] fields)
    {
        byte* form = (byte*)Module1.calloc(1u, (uint)(8 + 2 * IntPtr.Size));
        *(ushort*)form = VT_ARRAY_VARIANT;
        *(byte**)(form + 8) = ToSafeArray(fields);
        try
        {
            Module1.ReadRecordVariant(block, record, 0, (CComVariantArray*)form);
        }
        finally
        {
            FreeSafeArray(*(byte**)(form + 8));
            Module1.free(form);
        }
    }

    private const ushort VT_ARRAY_VARIANT = 0x200C;

    /// <summary>
    /// Frees what a VARIANT that Marshal.GetNativeVariantForObject wrote holds and leaves it
    /// empty: VariantClear on Windows (a list is a SAFEARRAY there); elsewhere, where Mono has no
    /// oleaut32, a BSTR or the interface of an object, which is how Mono hands an array.
    /// </summary>
    private static unsafe void ClearReplyVariant(byte* variant)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            Module1.VariantClear((tagVARIANT*)variant);
            return;
        }
        ushort vt = *(ushort*)variant;
        IntPtr value = *(IntPtr*)(variant + 8);
        if (vt == 8)
        {
            Marshal.FreeBSTR(value);
        }
        else if ((vt == 9 || vt == 13) && value != IntPtr.Zero)
        {
            Marshal.Release(value);
        }
        *(ushort*)variant = 0;
    }

    /// <summary>
    /// The SAFEARRAY of VARIANTs of a record's form (Mono marshals none, so it is laid out here):
    /// a nested record or list is a VT_ARRAY|VT_VARIANT element of its own.
    /// </summary>
    private static unsafe byte* ToSafeArray(object[] fields)
    {
        int variantSize = 8 + 2 * IntPtr.Size;
        byte* elements = (byte*)Module1.calloc((uint)Math.Max(fields.Length, 1), (uint)variantSize);
        for (int i = 0; i < fields.Length; i++)
        {
            byte* element = elements + i * variantSize;
            if (fields[i] is object[] nested)
            {
                *(ushort*)element = VT_ARRAY_VARIANT;
                *(byte**)(element + 8) = ToSafeArray(nested);
            }
            else
            {
                Marshal.GetNativeVariantForObject(fields[i], (IntPtr)element);
            }
        }
        byte* safeArray = (byte*)Module1.calloc(1u, (uint)(16 + 2 * IntPtr.Size));
        *(ushort*)safeArray = 1;
        *(uint*)(safeArray + 4) = (uint)variantSize;
        *(byte**)(safeArray + 8 + IntPtr.Size) = elements;
        *(uint*)(safeArray + 8 + 2 * IntPtr.Size) = (uint)fields.Length;
        return safeArray;
    }

    private static unsafe void FreeSafeArray(byte* safeArray)
    {
        int variantSize = 8 + 2 * IntPtr.Size;
        byte* elements = *(byte**)(safeArray + 8 + IntPtr.Size);
        uint count = *(uint*)(safeArray + 8 + 2 * IntPtr.Size);
        for (uint i = 0; i < count; i++)
        {
            byte* element = elements + i * variantSize;
            if (*(ushort*)element == VT_ARRAY_VARIANT)
            {
                FreeSafeArray(*(byte**)(element + 8));
            }
            else
            {
                ClearReplyVariant(element);
            }
        }
        Module1.free(elements);
        Module1.free(safeArray);
    }
}
