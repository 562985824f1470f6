/*
 * Reads the file path and parameter strings from pointer slots 0 and 4. Reads or writes the window
 * mode as an int at offset 8; the cast passes any int through unchanged, including values with no
 * named member.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
	public class RunProgramData : RunProgramDataNativeBase
	{
		public unsafe string FilePath
		{
			get
			{
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public unsafe string Parameters
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 4));
			}
		}

		public unsafe RunProgramWindowMode WindowMode
		{
			get
			{
				return (RunProgramWindowMode)(*(int*)((nint)base.m_pData + 8));
			}
			set
			{
				*(int*)((nint)base.m_pData + 8) = (int)value;
			}
		}

		public RunProgramData()
		{
		}
	}
}
