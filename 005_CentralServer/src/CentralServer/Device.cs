/*
 * A device resource whose every property reads or writes a field of the native CDeviceData record.
 * Text properties copy native character buffers into new strings and are read-only here. The
 * config flag word is shared: its low 28 bits form ConfigFlags and bit 28 holds Secure.
 * GetDigitalOutputs walks a native array inside the record and wraps each entry.
 */
using System;
using System.Collections.Generic;
using CentralServer;

namespace CentralServer
{
    public class Device : DeviceResourceBase
    {
        /// <summary>
        /// Returns the stored ParentId instead of asking CSObjectRecord, as the base class does.
        /// </summary>
        public override int GetParentResourceId()
        {
            return ParentId;
        }

        public unsafe Int32 ModelId
        {
            get {
                return ((CDeviceData*)m_pData)->guidTypeID;
            }
            set {
                ((CDeviceData*)m_pData)->guidTypeID = value;
            }
        }

        public unsafe Int32 ParentId
        {
            get {
                return ((CDeviceData*)m_pData)->dwParentID;
            }
            set {
                ((CDeviceData*)m_pData)->dwParentID = value;
            }
        }

        public unsafe DeviceModelCapabilities ConfigFlags
        {
            get {
                // Masking off the top four bits returns only the low 28, so the Secure bit never
                // appears in ConfigFlags.
                return (DeviceModelCapabilities)(((CDeviceData*)m_pData)->dwConfigFlags & ~(UInt32)0xF0000000);
            }
            // Takes the low 28 bits from value and keeps the old top four: with old 0x10000005 and
            // value 3, old ^ value is 0x10000006, masked to 6, and old ^ 6 is 0x10000003, so
            // Secure stays set.
            set {
                ((CDeviceData*)m_pData)->dwConfigFlags = ((CDeviceData*)m_pData)->dwConfigFlags ^ (((CDeviceData*)m_pData)->dwConfigFlags ^ (uint)value) & ~(UInt32)0xF0000000;
            }
        }

        public unsafe String Configuration
        {
            get
            {
                return new String(((CDeviceData*)m_pData)->sParameters);
            }
        }

        public unsafe Boolean Secure
        {
            get {
                // Bit 28 is the 0x10000000 bit that the setter below sets or clears without
                // touching the other bits.
                return (byte)(((CDeviceData*)m_pData)->dwConfigFlags >> 28 & 1) != 0;
            }
            set {
                if (value)
                {
                    ((CDeviceData*)m_pData)->dwConfigFlags |= (UInt32)0x10000000;
                }
                else
                {
                    ((CDeviceData*)m_pData)->dwConfigFlags &= ~(UInt32)0x10000000;
                }
            }
        }

        public unsafe String Host
        {
            get
            {
                return new String(((CDeviceData*)m_pData)->sHost);
            }
        }

        public unsafe Int32 Port
        {
            get
            {
                return ((CDeviceData*)m_pData)->nPort;
            }
            set
            {
                ((CDeviceData*)m_pData)->nPort = value;
            }
        }

        public unsafe String Username
        {
            get
            {
                return new String(((CDeviceData*)m_pData)->sUsername);
            }
        }

        public unsafe String Password
        {
            get
            {
                return new String(((CDeviceData*)m_pData)->sPassword);
            }
        }

        public unsafe String HardwareId
        {
            get
            {
                return new String(((CDeviceData*)m_pData)->sHardwareID);
            }
        }

        public unsafe List<DeviceDigitalOutput> GetDigitalOutputs()
        {
            List<DeviceDigitalOutput> oList = new List<DeviceDigitalOutput>();
            // The digital output buffer starts 64 bytes into the device record; its first word is
            // the element pointer and the word 4 bytes in is the element count.
            NativeLists.DigitalOutputBuffer* pArray = (NativeLists.DigitalOutputBuffer*)((byte*)m_pData + 64);
            // The count is read once and fixes how many entries are wrapped; a count of 0 returns
            // an empty list.
            UInt32 iCount = *(UInt32*)((byte*)pArray + 4);
            UInt32 i = 0;
            Int32 iOffset = 0;
            // iOffset grows by one element size per step, so entry i is read at i times
            // sizeof(CDeviceDigitalOutputData) past the element pointer.
            for (; i != iCount; ++i, iOffset += sizeof(CDeviceDigitalOutputData))
            {
                // Compares the index with the count read afresh from the buffer and throws the
                // HRESULT through Module1 when it is out of range.
                if (i >= *(UInt32*)((byte*)pArray + 4))
                {
                    Module1.ThrowHResult(unchecked((Int32)0x80070057));
                    break;
                }
                // Dereferences the buffer's first word to get the element array and adds the byte
                // offset of entry i.
                CDeviceDigitalOutputData* pData = (CDeviceDigitalOutputData*)(*(byte**)pArray + iOffset);
                oList.Add(new DeviceDigitalOutput(pData));
            }
            return oList;
        }
    }
}
