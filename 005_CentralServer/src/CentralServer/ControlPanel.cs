/*
 * Exposes a control panel's server id, enabled flag, UI data and panel type by reading and writing
 * fixed offsets in the native record inherited through ControlPanelBase. UiData is the only
 * read-only member, and its string is copied out on each read.
 */
using System.Runtime.InteropServices;
using ControlPanels.Managed;

#nullable enable
namespace CentralServer
{
    public class ControlPanel : ControlPanelObjectBase, IEnableable
    {
        public unsafe int ServerId
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 32);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 32) = value;
            }
        }

        /// <summary>
        /// Stored as an int at offset 28 and reported as true only when it equals exactly 1, so a
        /// stored 2 reads as false; the setter writes 1 or 0.
        /// </summary>
        public virtual unsafe bool IsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int local1;
                if (*(int*) ((byte*) this.m_pData + 28) == 1)
                    local1 = 1;
                else
                    local1 = 0;
                return (byte) local1 != (byte) 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                int local = (int) (byte) (!value ? 0 : 1);
                *(int*) ((byte*) this.m_pData + 28) = local;
            }
        }

        public unsafe string UiData
        {
            get
            {
                return new string(*(char**) ((byte*) this.m_pData + 40));
            }
        }

        /// <summary>
        /// The int at offset 36 is cast to PanelType without a range check, so an undefined number
        /// passes through unchanged.
        /// </summary>
        public unsafe PanelType PanelType
        {
            get
            {
                return (PanelType) (*(int*) ((byte*) this.m_pData + 36));
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 36) = (int) value;
            }
        }
    }
}
