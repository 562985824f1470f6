// The native client library's domain status handler wrapper: a COM-style block (released with
// Marshal.Release) whose managed handler list (a CAtlList of GCHandles) sits at 12.
using System;
using System.Runtime.InteropServices;
using NativeLists;

internal static partial class NativeModule
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int QueryInterfaceFunction(IntPtr self, ref Guid iid, out IntPtr result);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate uint ReferenceFunction(IntPtr self);

    private static readonly QueryInterfaceFunction s_statusQueryInterface = StatusWrapperQueryInterface;

    private static readonly ReferenceFunction s_statusAddRef = StatusWrapperAddRef;

    private static readonly ReferenceFunction s_statusRelease = StatusWrapperRelease;

    private static readonly Lazy<IntPtr> s_statusWrapperVtable = new Lazy<IntPtr>(() =>
    {
        IntPtr vtable = Marshal.AllocHGlobal(3 * IntPtr.Size);
        Marshal.WriteIntPtr(vtable, 0, Marshal.GetFunctionPointerForDelegate(s_statusQueryInterface));
        Marshal.WriteIntPtr(vtable, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(s_statusAddRef));
        Marshal.WriteIntPtr(vtable, 2 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(s_statusRelease));
        return vtable;
    });

    private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

    /// <summary>
    /// A new domain status handler wrapper (one reference): vtable, reference count, and at 12 the
    /// empty handler list (ten nodes to a block).
    /// </summary>
    internal static unsafe Srv.CDomainStatusHandlerWrapper* CreateDomainStatusHandlerWrapper()
    {
        byte* wrapper = (byte*)Module1.calloc(1u, (uint)(12 + 6 * IntPtr.Size));
        if (wrapper == null)
        {
            Module1.ThrowHResult(-2147024882);
        }
        *(IntPtr*)wrapper = s_statusWrapperVtable.Value;
        *(int*)(wrapper + IntPtr.Size) = 1;
        *(int*)(wrapper + 12 + 20) = 10;
        return (Srv.CDomainStatusHandlerWrapper*)wrapper;
    }

    /// <summary>Calls notify for each handler of the wrapper's list, in the order they were added.</summary>
    internal static unsafe void NotifyDomainStatusHandlers(Srv.CDomainStatusHandlerWrapper* wrapper, Action<Quanelin.IManagedDomainStatusHandler> notify)
    {
        if (wrapper == null)
        {
            return;
        }
        DomainHandleList.CNode* node = *(DomainHandleList.CNode**)((byte*)wrapper + 12);
        while (node != null)
        {
            DomainHandleList.CNode* next = *(DomainHandleList.CNode**)node;
            notify(Module1.GetDomainStatusHandler((DomainStatusHandle*)((byte*)node + 8)));
            node = next;
        }
    }

    private static int StatusWrapperQueryInterface(IntPtr self, ref Guid iid, out IntPtr result)
    {
        if (iid == IID_IUnknown)
        {
            StatusWrapperAddRef(self);
            result = self;
            return 0;
        }
        result = IntPtr.Zero;
        return unchecked((int)0x80004002);
    }

    private static unsafe uint StatusWrapperAddRef(IntPtr self)
    {
        return (uint)System.Threading.Interlocked.Increment(ref *(int*)((byte*)self + IntPtr.Size));
    }

    /// <summary>The last release empties the handler list (freeing each GCHandle) and the block.</summary>
    private static unsafe uint StatusWrapperRelease(IntPtr self)
    {
        int count = System.Threading.Interlocked.Decrement(ref *(int*)((byte*)self + IntPtr.Size));
        if (count == 0)
        {
            Module1.ClearDomainHandleList((DomainHandleList*)((byte*)self + 12));
            Module1.free((void*)self);
        }
        return (uint)count;
    }
}
