/*
 * Reads the title at offset 0 and the id at offset 4 from the 8-byte block that the base
 * constructor allocates.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public class VcaRuleData : VcaRuleDataNativeBase
	{
		public unsafe string Title => new string((char*)*(int*)base.m_pData);

		public unsafe string Id => new string((char*)*(int*)((nint)base.m_pData + 4));

		public VcaRuleData()
			: base()
		{
		}
	}
}
