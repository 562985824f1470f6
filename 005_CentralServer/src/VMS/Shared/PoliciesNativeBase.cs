/*
 * Owns the CPoliciesData block used by Policies: the constructor allocates it through
 * NativeRecord.Allocate and Dispose or the finalizer frees it once through ReleaseData.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Timers;
using System.Xml.Serialization;
using System.Windows;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using NativeLists;

namespace VMS.Shared
{
    public partial class PoliciesNativeBase : IDisposable
    {
        [SecurityCritical]
        unsafe protected CentralServer.CPoliciesData* m_pData;
        ~PoliciesNativeBase() {
            Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseData();
        }
        /// <summary>
        /// Releases all resources used by this <see cref="PoliciesNativeBase" />.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer is suppressed; without that it would still
            // run, though ReleaseData would find the field already null.
            GC.SuppressFinalize(this);
        }

        protected unsafe PoliciesNativeBase()
        {
            // The numbers after sizeof are passed again, unchanged, to Free in ReleaseData;
            // editing the list in one call and not the other would break that pairing.
            m_pData = (CentralServer.CPoliciesData*)NativeRecord.Allocate(sizeof(CentralServer.CPoliciesData), 280, 156, 160, 164, 168, 192, 196, 204, 208, 236, 240, 244, 248);
        }

        private unsafe void ReleaseData()
        {
            CentralServer.CPoliciesData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CPoliciesData), 280, 156, 160, 164, 168, 192, 196, 204, 208, 236, 240, 244, 248);
            }
        }
    }
}
