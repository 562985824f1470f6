/*
 * Exposes a native found-server record to managed code. FoundServerDataHandle owns the record
 * pointer and deletes it once, from Dispose or from the finalizer. FoundNetworkServer reads the
 * record's port, host and server id at fixed byte offsets.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace VMS.Shared
{
public class FoundServerDataHandle : IDisposable
{
    protected unsafe CentralServer.CFoundServerData* m_pData;

    internal unsafe CentralServer.CFoundServerData* GetData()
    {
        return m_pData;
    }

    private unsafe void ReleaseData()
    {
        CentralServer.CFoundServerData* data = m_pData;
        if (data != null)
        {
            // The field is cleared after the delete, so later calls from Dispose or the finalizer
            // skip it.
            NativeMethods.DeleteFoundServerData(data, 1u);
            m_pData = null;
        }
    }

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.ReleaseData();
        }
        else
        {
            this.ReleaseData();
        }
    }

    /// <summary>
    /// Releases the record if Dispose was never called; Dispose suppresses this finalizer after
    /// releasing.
    /// </summary>
    ~FoundServerDataHandle()
    {
        this.Dispose(false);
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
}

namespace CentralServer
{
public unsafe class FoundNetworkServer : FoundServerDataHandle
{
    public int Port
    {
        get
        {
            // The server id pointer sits at offset 0, the host pointer at 4 and the port at 8, a
            // layout that assumes 4-byte pointers.
            return *(int*)((byte*)this.m_pData + 8);
        }
    }

    public string Host
    {
        get
        {
            // The text is copied out of the native record, so the returned string stays valid
            // after the record is deleted.
            return new string(*(char**)((byte*)this.m_pData + 4));
        }
    }

    public string ServerId
    {
        get
        {
            return new string(*(char**)this.m_pData);
        }
    }
}

}
