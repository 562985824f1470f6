/*
 * Reads the title, id, mode title and mode id from consecutive 4-byte pointer slots at offsets 0,
 * 4, 8 and 12 of the native digital-input block, copying each into a new string on every read.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public class DigitalInputData : DigitalInputDataNativeBase
	{
		public unsafe string Title => new string((char*)*(int*)base.m_pData);

		public unsafe string Id => new string((char*)*(int*)((nint)base.m_pData + 4));

		public unsafe string ModeTitle => new string((char*)*(int*)((nint)base.m_pData + 8));

		public unsafe string ModeId => new string((char*)*(int*)((nint)base.m_pData + 12));

		public DigitalInputData()
			: base()
		{
		}
	}
}
