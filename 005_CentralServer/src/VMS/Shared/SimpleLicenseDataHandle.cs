/*
 * Owns a pointer to native simple license data and frees it, whichever way Dispose is reached.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace VMS.Shared
{
public class SimpleLicenseDataHandle : IDisposable
{
    protected unsafe LicenseHelpers.CSimpleLicenseData* m_pData;

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.HideBaseClassDestructor();
        }
        else
        {
            this.HideBaseClassDestructor();
        }
    }

    /// <summary>
    /// Runs DestroySimpleLicenseData and then Delete on the same pointer. Nulling the field
    /// afterwards makes a second call do nothing.
    /// </summary>
    unsafe void HideBaseClassDestructor()
    {
        LicenseHelpers.CSimpleLicenseData* data = this.m_pData;
        if (data != null)
        {
            NativeMethods.DestroySimpleLicenseData(data);
            NativeMethods.Delete(data, 112u);
            this.m_pData = null;
        }
    }
}
}
