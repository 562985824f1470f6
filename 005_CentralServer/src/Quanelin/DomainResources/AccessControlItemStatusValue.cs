/*
 * Holds one status reading for an access control item. Init copies it from a native record, and
 * the bit helpers read and change the 64-bit status mask in place.
 */
using System;
using System.Drawing;

namespace Quanelin.DomainResources
{
    public unsafe class AccessControlItemStatusValue
    {
        private int _accessControlItemId;
        private DateTime _updateTime;
        private ulong _statusBits;
        private Color _color;

        public int AccessControlItemId
        {
            get => _accessControlItemId;
            set => _accessControlItemId = value;
        }

        public DateTime UpdateTime
        {
            get => _updateTime;
            set => _updateTime = value;
        }

        public ulong StatusBits
        {
            get => _statusBits;
            set => _statusBits = value;
        }

        public Color Color
        {
            get => _color;
            set => _color = value;
        }

        /// <summary>
        /// The index should be 0 to 63, because C# masks a ulong shift count to its low six bits
        /// and index 64 acts as 0. SetBit(3) on 0 gives 8, and ResetBit(3) then gives 0 again.
        /// </summary>
        public bool IsBitSet(int bitIndex)
        {
            return (_statusBits & (1UL << bitIndex)) != 0;
        }

        public void SetBit(int bitIndex)
        {
            _statusBits |= 1UL << bitIndex;
        }

        public void ResetBit(int bitIndex)
        {
            _statusBits &= ~(1UL << bitIndex);
        }

        internal void Init(ClientSessions.CSecurityStatusValue* Data)
        {
            _accessControlItemId = Data->m_AccessControleItem;
            // m_UpdateTime is an OLE Automation date, a double count of days, which FromOADate
            // turns into a DateTime.
            _updateTime = DateTime.FromOADate(Data->m_UpdateTime);
            _statusBits = (ulong)Data->m_StatusBits;
            // The int is read as packed 32-bit ARGB, with alpha in the top byte.
            _color = Color.FromArgb(Data->m_Color);
        }
    }
}
