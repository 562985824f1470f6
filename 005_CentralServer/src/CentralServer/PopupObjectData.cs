/*
 * Reads and writes the screen id at offset 0, a one-byte archive-playback flag at 4 and the
 * viewport id at 8 of the native popup block. The flag is read as a signed byte, so any nonzero
 * value counts as true.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public class PopupObjectData : PopupObjectDataNativeBase
	{
		public unsafe int ScreenId
		{
			get
			{
				return *(int*)base.m_pData;
			}
			set
			{
				*(int*)base.m_pData = value;
			}
		}

		public unsafe bool ArchivePlayback
		{
			get
			{
				return *(sbyte*)((nint)base.m_pData + 4) != 0;
			}
			set
			{
				*(bool*)((nint)base.m_pData + 4) = value;
			}
		}

		public unsafe int ViewPortId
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

		public PopupObjectData()
		{
		}
	}
}
