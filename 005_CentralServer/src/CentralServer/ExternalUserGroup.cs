/*
 * Exposes an external user group record owned by the ExternalUserGroupHandle base, reading each
 * string through a pointer at a fixed offset in m_pData, stepping by 4 bytes.
 */
using System.Runtime.ExceptionServices;

namespace CentralServer
{
	public class ExternalUserGroup : VMS.Shared.ExternalUserGroupHandle
	{
		public unsafe string Name
		{
			get
			{
				return new string(*(char**)this.m_pData);
			}
		}
		
		public unsafe string Title
		{
			get
			{
				return new string(*(char**)((byte*)this.m_pData + 4));
			}
		}
		
		public unsafe string Prefix
		{
			get
			{
				return new string(*(char**)((byte*)this.m_pData + 8));
			}
		}
		
		public unsafe string Sid
		{
			get
			{
				return new string(*(char**)((byte*)this.m_pData + 12));
			}
		}
		
		public unsafe string DistinguishedName
		{
			get
			{
				return new string(*(char**)((byte*)this.m_pData + 16));
			}
		}

		public ExternalUserGroup()
		{
		}

		/// <summary>
		/// If the copy throws, b stays false and the base Dispose frees m_pData before the
		/// exception leaves the constructor.
		/// </summary>
		internal unsafe ExternalUserGroup(CExternalUserGroup* Data)
		{
			bool b = false;
			try
			{
				Module1.CopyExternalUserGroup(this.m_pData, Data);
				b = true;
			}
			finally
			{
				if (!b)
				{
					base.Dispose(true);
				}
			}
		}
	}
}
