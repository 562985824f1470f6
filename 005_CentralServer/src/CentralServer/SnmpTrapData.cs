/*
 * Exposes the native SNMP trap block: the host string at offset 0, a writable int port at 4, then
 * the community, trap OID and message strings at 8, 12 and 16. These slots match the 20-byte block
 * that the base class frees.
 */
using CentralServer;
using System;
using VMS.Shared;

namespace CentralServer
{
	public class SnmpTrapData : SnmpTrapDataNativeBase
	{
		public unsafe string Host
		{
			get
			{
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public unsafe int Port
		{
			get
			{
				return *(int*)((nint)base.m_pData + 4);
			}
			set
			{
				*(int*)((nint)base.m_pData + 4) = value;
			}
		}

		public unsafe string Community
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 8));
			}
		}

		public unsafe string TrapOid
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 12));
			}
		}

		public unsafe string Message
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 16));
			}
		}

		public SnmpTrapData()
		{
		}
	}
}
