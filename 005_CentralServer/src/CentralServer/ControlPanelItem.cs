/*
 * Exposes a control panel item's fields from the native record set up by
 * NativeControlPanelItemHolder. The owning panel id at 12, resource id at 16, item type at 28 and
 * index at 36 are read-write ints. The item id, title and icon data are read-only strings whose
 * character pointers sit at 20, 24 and 32. Each string getter copies the native text at call time,
 * so a returned string does not follow later changes.
 */
using System;
using ControlPanels.Managed;

#nullable enable
namespace CentralServer
{
    public partial class ControlPanelItem : VersionedControlPanelItemBase
    {
        public unsafe int ControlPanelId
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 12);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 12) = value;
            }
        }

        public unsafe int ResourceId
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 16);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 16) = value;
            }
        }

        public unsafe int Index
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 36);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 36) = value;
            }
        }

        public unsafe string ItemId
        {
            get
            {
                return new string(*(char**) ((byte*) this.m_pData + 20));
            }
        }

        public unsafe string Title
        {
            get
            {
                return new string(*(char**) ((byte*) this.m_pData + 24));
            }
        }

        public unsafe string IconData
        {
            get
            {
                return new string(*(char**) ((byte*) this.m_pData + 32));
            }
        }

        /// <summary>
        /// The stored int is cast to ItemType without a range check, so an undefined number passes
        /// through unchanged.
        /// </summary>
        public unsafe ItemType Type
        {
            get
            {
                return (ItemType) (*(int*) ((byte*) this.m_pData + 28));
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 28) = (int) value;
            }
        }
    }
}
