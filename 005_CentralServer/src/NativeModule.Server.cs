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
            Module1.VariantClear((tagVARIANT*)reply);
            Marshal.FreeCoTaskMem(reply);
        }
    }
}
