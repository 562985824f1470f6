/*
 * ExportManagerItem copies a native export item into plain properties, and
 * ExportManagerItemsUpdatedEventArgs groups such items into created, updated and removed arrays.
 * ExportManagerHandle and ExportManagerSiteHandle each hold one native interface pointer and drop
 * its reference with Marshal.Release. ExportManager owns one of each handle and disposes the site
 * before the manager. It also has static helpers that pack a color into a 32-bit value and fill a
 * Direct2D rectangle from a WPF Rect.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using VMS.Shared;

namespace Quanelin.Export
{
    public class ExportManagerItem
    {
        private ExportManagerItemType m_type = ExportManagerItemType.Undefined;
        private uint m_identifier = 0;
        private string m_path = string.Empty;
        private string m_title = string.Empty;
        private string m_description = string.Empty;
        /// <summary>
        /// Stays at default(DateTime) until it is set or filled by the conversion from a native
        /// item.
        /// </summary>
        private DateTime m_creationTime;
        private ExportManagerItemStatus m_status = ExportManagerItemStatus.Pending;
        private ulong m_size = 0;
        private double m_completion = 0f;

        public ExportManagerItem() { }

        public ExportManagerItemType Type { get => m_type; set => m_type = value; }
        public uint Identifier { get => m_identifier; set => m_identifier = value; }
        public string Path { get => m_path; set => m_path = value; }
        public string Title { get => m_title; set => m_title = value; }
        public string Description { get => m_description; set => m_description = value; }
        public DateTime CreationTime { get => m_creationTime; set => m_creationTime = value; }
        public ExportManagerItemStatus Status { get => m_status; set => m_status = value; }
        public ulong Size { get => m_size; set => m_size = value; }
        public double Completion { get => m_completion; set => m_completion = value; }

        /// <summary>
        /// Because this conversion is implicit, a native item pointer can be assigned directly to
        /// an ExportManagerItem. Each string is copied out of a null-terminated UTF-16 buffer, so
        /// the managed item stays valid after the native one is gone.
        /// </summary>
        unsafe public static implicit operator ExportManagerItem(Srv.Export.CExportManagerItem* item)
        {
            ExportManagerItem exportManagerItem = new ExportManagerItem();
            // Type and status are cast into the managed enums without any check, so their numeric
            // values must match the native ones.
            exportManagerItem.m_type = (ExportManagerItemType)item->type;
            exportManagerItem.m_identifier = item->id;
            exportManagerItem.m_path = new string(item->path);
            exportManagerItem.m_title = new string(item->title);
            exportManagerItem.m_description = new string(item->description);
            // dateCreated holds an OLE Automation date as a double; FromOADate throws
            // ArgumentException when the value is out of its range.
            exportManagerItem.m_creationTime = DateTime.FromOADate(item->dateCreated);
            exportManagerItem.m_status = (ExportManagerItemStatus)item->status;
            exportManagerItem.m_size = item->size;
            exportManagerItem.m_completion = item->completion;

            return exportManagerItem;
        }
    }

    public class ExportManagerItemsUpdatedEventArgs
    {
        public ExportManagerItemsUpdatedEventArgs() { }

        /// <summary>
        /// The arrays start empty rather than null, so all three can be enumerated when a sender
        /// fills only some of them.
        /// </summary>
        private ExportManagerItem[] m_createdItems = new ExportManagerItem[0];
        private ExportManagerItem[] m_updatedItems = new ExportManagerItem[0];
        private ExportManagerItem[] m_removedItems = new ExportManagerItem[0];

        public ExportManagerItem[] CreatedItems { get => m_createdItems; set => m_createdItems = value; }
        public ExportManagerItem[] UpdatedItems { get => m_updatedItems; set => m_updatedItems = value; }
        public ExportManagerItem[] RemovedItems { get => m_removedItems; set => m_removedItems = value; }
    }
}

namespace VMS.Shared
{
    public partial class ExportManagerHandle : IDisposable
    {
        /// <summary>
        /// Null means no interface is held, and Release relies on that.
        /// </summary>
        unsafe private Srv.Export.IExportManager* m_pInterface;

        public unsafe ExportManagerHandle()
        {
            m_pInterface = null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both values of disposing lead to Release, so the reference is dropped on either
            // path.
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
            return;
        }

        public unsafe void Release()
        {
            // The field is cleared before Marshal.Release, so a second or re-entrant call finds
            // null and does not release the same reference twice.
            Srv.Export.IExportManager* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }

    public partial class ExportManagerSiteHandle : IDisposable
    {
        /// <summary>
        /// Released through Marshal.Release, which treats the pointer as IUnknown, so the site
        /// object must begin with that interface layout.
        /// </summary>
        unsafe private Quanelin.Export.CExportManagerSite* m_pInterface;

        public unsafe ExportManagerSiteHandle()
        {
            m_pInterface = null;
        }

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
                this.Release();
            }
            else
            {
                this.Release();
            }
            return;
        }

        public unsafe void Release()
        {
            Quanelin.Export.CExportManagerSite* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}

namespace Quanelin.Export
{
    public class ExportManager : IDisposable
    {
        private readonly ExportManagerHandle _manager;

        private readonly ExportManagerSiteHandle _managerSite;

        /// <summary>
        /// Puts R in the low byte, then G, B and A; for example, R = 0x11, G = 0x22, B = 0x33 and A
        /// = 0xFF give 0xFF332211.
        /// </summary>
        static uint GetColorRef(System.Drawing.Color color)
        {
            return ((uint)color.R) | ((uint)color.G << 8) | ((uint)color.B << 16) | ((uint)color.A << 24);
        }

        /// <summary>
        /// Narrows the WPF double edges to float in the caller's struct and returns the same
        /// pointer, so the call can be nested inside an argument.
        /// </summary>
        static unsafe CD2D1RectF* GetDirect2DRect(CD2D1RectF* pRect, Rect rect)
        {
            pRect->left = (float)rect.Left;
            pRect->top = (float)rect.Top;
            pRect->right = (float)rect.Right;
            pRect->bottom = (float)rect.Bottom;

            return pRect;
        }

        public void Refresh()
        {
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The site is disposed first, and the finally block still disposes the manager if
                // that throws.
                try
                {
                    ((IDisposable)_managerSite).Dispose();
                }
                finally
                {
                    ((IDisposable)_manager).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public class FormatDriveHelper
    {
        public FormatDriveHelper() { }
    }
}
