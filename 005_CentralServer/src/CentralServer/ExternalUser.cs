/*
 * Exposes an external user record held in unmanaged memory by the ExternalUserHandle base; each
 * string property dereferences a char pointer at a fixed offset in m_pData, stepping by 4 bytes,
 * and copies it into a new string on every get.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace CentralServer
{
	public class ExternalUser : VMS.Shared.ExternalUserHandle
	{
		/// <summary>
		/// Created empty with no setter on Groups, so callers fill it through the getter.
		/// </summary>
		protected List<string> _groups = new List<string>();

		public unsafe string Account
		{
			get
			{
				return new string(*(char**)this.m_pData);
			}
		}
		
		public unsafe string Name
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
		
		public unsafe string EMail
		{
			get
			{
				return new string(*(char**)((byte*)this.m_pData + 20));
			}
		}
		
		public List<string> Groups
		{
			get
			{
				return this._groups;
			}
		}

		public ExternalUser()
		{
		}
	}
}
