/*
 * Reads and writes ONVIF server settings at offsets 28 through 48 of the native block held by
 * OnvifTypeBase. The user name and password are read-only copies of string pointers at 40 and 44.
 */
using System;
using NativeLists;

namespace CentralServer
{
	public class OnvifServer : OnvifTypeBase, IEnableable
	{
		public unsafe int ServerId
		{
			get
			{
				return *(int*)((nint)base.m_pData + 28);
			}
			set
			{
				*(int*)((nint)base.m_pData + 28) = value;
			}
		}

		public virtual unsafe bool IsEnabled
		{
			get
			{
				// The value is stored as an int of 1 or 0. The getter tests for exactly 1, so any
				// other stored value reads as disabled.
				return *(int*)((nint)base.m_pData + 32) == 1;
			}
			set
			{
				int num = (value ? 1 : 0);
				*(int*)((nint)base.m_pData + 32) = num;
			}
		}

		public unsafe int ListenPort
		{
			get
			{
				return *(int*)((nint)base.m_pData + 36);
			}
			set
			{
				*(int*)((nint)base.m_pData + 36) = value;
			}
		}

		public unsafe string UserName
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 40));
			}
		}

		public unsafe string Password
		{
			get
			{
				return new string((char*)*(int*)((nint)base.m_pData + 44));
			}
		}

		/// <summary>
		/// Offset 48 is the field at offset 4 of the password slot at 44, the same field that
		/// ResetPassword checks and zeroes.
		/// </summary>
		public unsafe bool IsPasswordSet => *(int*)((nint)base.m_pData + 48) > 0;

		public unsafe void ResetPassword()
		{
			CPassword* pData = (CPassword*)((nint)base.m_pData + 44);
			// ResetPasswordString runs only when that field is positive. Zeroing the field
			// afterward makes IsPasswordSet false and turns a repeat call into a no-op.
			if (*(int*)((nint)pData + 4) > 0)
			{
				Module1.ResetPasswordString((ElementHandle*)pData);
				*(int*)((nint)pData + 4) = 0;
			}
		}
	}
}
