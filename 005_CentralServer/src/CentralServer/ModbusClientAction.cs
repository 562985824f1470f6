/*
 * Carries the parameters of a Modbus client action between a native parameter record and managed
 * code. The internal constructor unpacks the record field by field, and GetData packs the same
 * fields back at the same offsets, so the two must stay in step if the layout changes. Address and
 * size are 16-bit in the record but uint in managed code.
 */
using System;
using Modbus.Managed;

#nullable enable
namespace CentralServer
{
    public class ModbusClientAction
    {
        private ModbusDataModel m_DataModel;
        private uint m_uAddress;
        private uint m_uSize;
        private ulong m_uValue;
        private global::Modbus.Managed.ValueType m_ValueType;
        private global::Modbus.Managed.SwapType m_SwapType;

        /// <summary>
        /// Reads the data model int at 0, the address and size as unsigned 16-bit values at 4 and
        /// 6, the value as a 64-bit integer at 8, the value type at 16 and the swap type at 20. The
        /// signed value is reinterpreted, so a stored -1 becomes 18446744073709551615.
        /// </summary>
        internal unsafe ModbusClientAction(EventActionParameters.CModbusClientActionParameters* Data)
        {
            byte* ptr = (byte*)Data;
            this.m_DataModel = (ModbusDataModel)(*(int*)Data);
            this.m_uAddress = *(ushort*)(ptr + 4);
            this.m_uSize = *(ushort*)(ptr + 6);
            this.m_uValue = (ulong)(*(long*)(ptr + 8));
            this.m_ValueType = (global::Modbus.Managed.ValueType)(*(int*)(ptr + 16));
            this.m_SwapType = (global::Modbus.Managed.SwapType)(*(int*)(ptr + 20));
        }

        public ModbusClientAction()
        {
        }

        public ModbusDataModel DataModel
        {
            get
            {
                return this.m_DataModel;
            }
            set
            {
                this.m_DataModel = value;
            }
        }

        public uint Address
        {
            get
            {
                return this.m_uAddress;
            }
            set
            {
                this.m_uAddress = value;
            }
        }

        public uint Size
        {
            get
            {
                return this.m_uSize;
            }
            set
            {
                this.m_uSize = value;
            }
        }

        public ulong Value
        {
            get
            {
                return this.m_uValue;
            }
            set
            {
                this.m_uValue = value;
            }
        }

        /// <summary>
        /// Type and Swap have no setters, so only the native constructor fills them; the
        /// parameterless constructor leaves both at their zero value.
        /// </summary>
        public global::Modbus.Managed.ValueType Type
        {
            get
            {
                return this.m_ValueType;
            }
        }

        public global::Modbus.Managed.SwapType Swap
        {
            get
            {
                return this.m_SwapType;
            }
        }

        /// <summary>
        /// Writes into the caller's buffer and returns that same pointer. Address and size keep
        /// only their low 16 bits: an address of 70000 is stored as 4464 and reads back as 4464.
        /// </summary>
        internal unsafe EventActionParameters.CModbusClientActionParameters* GetData(EventActionParameters.CModbusClientActionParameters* pData)
        {
            byte* ptr = (byte*)pData;
            *(int*)pData = (int)this.m_DataModel;
            *(short*)(ptr + 4) = (short)this.m_uAddress;
            *(short*)(ptr + 6) = (short)this.m_uSize;
            *(long*)(ptr + 8) = (long)this.m_uValue;
            *(int*)(ptr + 16) = (int)this.m_ValueType;
            *(int*)(ptr + 20) = (int)this.m_SwapType;
            return pData;
        }
    }
}
