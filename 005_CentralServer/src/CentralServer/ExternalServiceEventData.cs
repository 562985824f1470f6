/*
 * Reads the title at offset 0 and the id at offset 4 from the 8-byte name/identifier pair that the
 * base constructor allocates.
 */
using CentralServer;
using System;
using VMS.Shared;

namespace CentralServer
{
	public class ExternalServiceEventData : ExternalServiceEventDataNativeBase
	{
		public unsafe string Title
		{
			get
			{
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public unsafe string Id
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 4));
			}
		}

		public ExternalServiceEventData()
		{
		}
	}
}
