/*
 * Wraps a native network adapter information object held through a handle, reads its title
 * straight from native memory and releases the handle on disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
public class NetworkAdapterInformation : IDisposable
{
    private readonly NetworkAdapterInformationHandle m_apNetworkAdapterInformation;

    // Methods

    public unsafe CNetworkAdapterInformation* GetNative()
    {
      return m_apNetworkAdapterInformation;
    }

    // Properties

    public unsafe string Title
    {
        get {
            string s;
            // Reads the string pointer stored four bytes into the native struct and copies the
            // null-terminated UTF-16 text into a managed string, so that offset must match the
            // native layout.
            s = new string(*(char**)((byte*)GetNative() + 4));
            return s;
        }
    }

    public void Refresh()
    {
    }

    // IDisposable

    public void Dispose()
    {
        this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Only an explicit Dispose releases the handle; with disposing false nothing is done.
      if (disposing)
      {
        ((IDisposable)m_apNetworkAdapterInformation).Dispose();
      }
    }
}

}
