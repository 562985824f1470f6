/*
 * Exposes a native export-snapshot record as typed properties by reading and writing fixed byte
 * offsets from m_pData, which the base class supplies. Every access goes straight to native
 * memory, so setters change the shared record at once and nothing is cached on the managed side.
 * String fields are get-only: each read copies the native characters into a new managed string.
 * The password is the one string slot with a release path, through ResetPassword.
 */
using System;
using VMS.Shared;
using NativeLists;

namespace CentralServer
{
    public class ExportSnapshot : ExportSnapshotNativeBase
    {
        public unsafe string Host => new string(*(char**)((nint)m_pData + 4));
        public unsafe ushort Port
        {
            // The field is a 32-bit int, and the getter keeps only its low 16 bits, so a stored
            // 70000 reads back as 4464.
            get => (ushort)(*(int*)((nint)m_pData + 8));
            set => *(int*)((nint)m_pData + 8) = value;
        }
        public unsafe string UserName => new string(*(char**)((nint)m_pData + 12));
        public unsafe string Password => new string(*(char**)((nint)m_pData + 16));
        /// <summary>
        /// Reads the same int at offset 20 that ResetPassword tests and clears, so it turns false
        /// after a reset.
        /// </summary>
        public unsafe bool IsPasswordSet => *(int*)((nint)m_pData + 20) > 0;
        public unsafe void ResetPassword()
        {
            // The slot at offset 16 is treated as a CPassword whose int at +4 marks it as set. The
            // element is released only while that marker is positive, and the marker is then
            // zeroed, so a second call releases nothing.
            CPassword* pPassword = (CPassword*)((nint)m_pData + 16);
            if (*(int*)((nint)pPassword + 4) > 0)
            {
                NativeModule.ReleaseElement((ElementHandle*)pPassword);
                *(int*)((nint)pPassword + 4) = 0;
            }
        }
        public unsafe string PathTemplate => new string(*(char**)((nint)m_pData + 24));
        public unsafe ExportSnapshotStreamType StreamType
        {
            get => (ExportSnapshotStreamType)(*(int*)((nint)m_pData + 28));
            set => *(int*)((nint)m_pData + 28) = (int)value;
        }

        public unsafe ExportSnapshotFlags Flags
        {
            get => (ExportSnapshotFlags)(*(int*)((nint)m_pData + 72));
            set => *(int*)((nint)m_pData + 72) = (int)value;
        }

        public unsafe int TimeoutSeconds
        {
            get => *(int*)((nint)m_pData + 32);
            set => *(int*)((nint)m_pData + 32) = value;
        }
        public unsafe ExportSnapshotType ExportType
        {
            get => (ExportSnapshotType)(*(int*)m_pData);
            set => *(int*)m_pData = (int)value;
        }
        public unsafe string OverlayText => new string(*(char**)((nint)m_pData + 40));
        public unsafe string OverlayFont => new string(*(char**)((nint)m_pData + 44));
        public unsafe double OverlayFontSize
        {
            get => *(double*)((nint)m_pData + 48);
            set => *(double*)((nint)m_pData + 48) = value;
        }
        public unsafe ExportSnapshotOverlayPositionType OverlayPosition
        {
            get => (ExportSnapshotOverlayPositionType)(*(int*)((nint)m_pData + 56));
            set => *(int*)((nint)m_pData + 56) = (int)value;
        }
        public unsafe int OverlayBackground
        {
            get => *(int*)((nint)m_pData + 60);
            set => *(int*)((nint)m_pData + 60) = value;
        }
        public unsafe int OverlayForeground
        {
            get => *(int*)((nint)m_pData + 64);
            set => *(int*)((nint)m_pData + 64) = value;
        }
        public unsafe int OverlayShadow
        {
            get => *(int*)((nint)m_pData + 68);
            set => *(int*)((nint)m_pData + 68) = value;
        }

        public ExportSnapshot()
        {
        }
    }
}
