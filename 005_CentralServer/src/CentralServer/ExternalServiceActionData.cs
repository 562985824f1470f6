/*
 * Reads the action's id, title and data strings from pointer slots at offsets 0, 4 and 8. These
 * fill the 12-byte native block that the base constructor allocates; the id comes before the title
 * in this layout.
 */
using CentralServer;
using System;
using VMS.Shared;

namespace CentralServer
{
	public class ExternalServiceActionData : ExternalServiceActionDataNativeBase
	{
		public unsafe string Title
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 4));
			}
		}

		public unsafe string Id
		{
			get
			{
				return new string((char*)*(int*)base.m_pData);
			}
		}

		public unsafe string Data
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 8));
			}
		}

		public ExternalServiceActionData()
		{
		}
	}
}
