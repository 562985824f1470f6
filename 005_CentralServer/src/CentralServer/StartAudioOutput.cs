/*
 * Reads the file path at offset 0 and exposes seconds-to-play and loop count as uint over the int
 * slots at 4 and 8. The casts keep the bits, so 4294967295 is stored as -1 and reads back as
 * 4294967295.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public class StartAudioOutput : StartAudioOutputNativeBase
	{
		public unsafe string FilePath
		{
			get
			{
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public unsafe uint SecondsToPlay
		{
			get
			{
				return (uint)(*(int*)((nint)base.m_pData + 4));
			}
			set
			{
				*(int*)((nint)base.m_pData + 4) = (int)value;
			}
		}

		public unsafe uint Loops
		{
			get
			{
				return (uint)(*(int*)((nint)base.m_pData + 8));
			}
			set
			{
				*(int*)((nint)base.m_pData + 8) = (int)value;
			}
		}

		public StartAudioOutput()
		{
		}
	}
}
