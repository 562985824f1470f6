/*
 * Reads the preset name at offset 0 and the title at offset 4 as new strings. Reads or writes the
 * int priority at offset 8 of the native preset block.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public class PTZPresetData : PTZPresetDataNativeBase
	{
		public unsafe string Title
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 4));
			}
		}

		public unsafe string Preset
		{
			get
			{
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public unsafe int Priority
		{
			get
			{
				return *(int*)((nint)base.m_pData + 8);
			}
			set
			{
				*(int*)((nint)base.m_pData + 8) = value;
			}
		}

		public PTZPresetData()
		{
		}
	}
}
