/*
 * Exposes the native digital-output block as four read-only strings: title at offset 0, id at 4,
 * mode title at 8 and mode id at 12. Each read follows the stored pointer and builds a fresh
 * managed string.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public class DigitalOutputData : DigitalOutputDataNativeBase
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

		public unsafe string ModeTitle
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 8));
			}
		}

		public unsafe string ModeId
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 12));
			}
		}

		public DigitalOutputData()
		{
		}
	}
}
