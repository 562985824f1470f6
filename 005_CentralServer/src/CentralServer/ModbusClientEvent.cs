/*
 * Carries the condition of a Modbus client event between a native parameter record and managed
 * code: which register range to read, how to interpret the value, and the operator with up to two
 * comparison values. The internal constructor unpacks the record, and GetData initializes a
 * caller's record natively and then packs the fields back at the same offsets. Both methods share
 * one layout, so a change to either must be mirrored in the other.
 */
using System;
using Quanelin.Localization;
using Modbus.Managed;

#nullable enable
namespace CentralServer
{
    public class ModbusClientEvent
    {
        private ModbusDataModel m_DataModel;
        private uint m_uAddress;
        private uint m_uSize;
        private ModbusClientEvent.ConditionOperators m_Operator;
        private ulong m_uValue;
        private ulong m_uValue2;
        private global::Modbus.Managed.ValueType m_ValueType;
        private global::Modbus.Managed.SwapType m_SwapType;

        /// <summary>
        /// Reads the data model int at 0, the address and size as unsigned 16-bit values at 4 and
        /// 6, the value type at 8, the swap type at 12, the operator at 16 and the two 64-bit
        /// values at 24 and 32. The values are reinterpreted from signed to unsigned, keeping every
        /// bit.
        /// </summary>
        internal unsafe ModbusClientEvent(EventActionParameters.CModbusClientEventParameters* Data)
        {
            byte* ptr = (byte*)Data;
            this.m_DataModel = (ModbusDataModel)(*(int*)Data);
            this.m_uAddress = *(ushort*)(ptr + 4);
            this.m_uSize = *(ushort*)(ptr + 6);
            this.m_Operator = (ModbusClientEvent.ConditionOperators)(*(int*)(ptr + 16));
            this.m_uValue = (ulong)(*(long*)(ptr + 24));
            this.m_uValue2 = (ulong)(*(long*)(ptr + 32));
            this.m_ValueType = (global::Modbus.Managed.ValueType)(*(int*)(ptr + 8));
            this.m_SwapType = (global::Modbus.Managed.SwapType)(*(int*)(ptr + 12));
        }

        public ModbusClientEvent()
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

        public ModbusClientEvent.ConditionOperators Operator
        {
            get
            {
                return this.m_Operator;
            }
            set
            {
                this.m_Operator = value;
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

        public ulong Value2
        {
            get
            {
                return this.m_uValue2;
            }
            set
            {
                this.m_uValue2 = value;
            }
        }

        /// <summary>
        /// These have no setters, so they are set only by the native constructor and stay zero
        /// after the parameterless one.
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
        /// Returns the same pointer it was given. Address and size are cut to 16 bits, so a size of
        /// 65537 is stored as 1.
        /// </summary>
        internal unsafe EventActionParameters.CModbusClientEventParameters* GetData(EventActionParameters.CModbusClientEventParameters* pData)
        {
            // The native initializer runs before the field writes, so it cannot overwrite the
            // values stored below.
            Module1.InitializeModbusClientEventParameters(pData);
            byte* ptr = (byte*)pData;
            *(int*)pData = (int)this.m_DataModel;
            *(short*)(ptr + 4) = (short)this.m_uAddress;
            *(short*)(ptr + 6) = (short)this.m_uSize;
            *(int*)(ptr + 16) = (int)this.m_Operator;
            *(long*)(ptr + 24) = (long)this.m_uValue;
            *(long*)(ptr + 32) = (long)this.m_uValue2;
            *(int*)(ptr + 8) = (int)this.m_ValueType;
            *(int*)(ptr + 12) = (int)this.m_SwapType;
            return pData;
        }

        /// <summary>
        /// Values are stored as ints at offset 16, so existing numbers must not change. They do not
        /// follow declaration order (NotEqual is 6 and Greater is 2), and 7 and 10 are unused.
        /// </summary>
        public enum ConditionOperators
        {
            [Display(627)]
            None = 0,
            [Display(628)]
            Equal = 1,
            [Display(629)]
            NotEqual = 6,
            [Display(630)]
            Greater = 2,
            [Display(631)]
            GreaterOrEqual = 4,
            [Display(632)]
            Less = 3,
            [Display(633)]
            LessOrEqual = 5,
            [Display(636)]
            InRange = 8,
            [Display(637)]
            OutOfRange = 9,
            [Display(638)]
            BitMaskAll = 12,
            [Display(639)]
            BitMaskAny = 11,
        }
    }
}
