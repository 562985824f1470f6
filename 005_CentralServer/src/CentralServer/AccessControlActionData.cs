/*
 * Holds one integer code and copies it to and from a native CAccessControlActionParameters struct
 * through pointers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;

namespace CentralServer
{
	public class AccessControlActionData
	{

		
		private int code;
		public int Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}

		internal unsafe AccessControlActionData(CAccessControlActionParameters* Data)
		{
			code = (*Data).Code;
		}

		public AccessControlActionData()
		{
		}

		/// <summary>
		/// Writes the code into the caller's struct and returns that same pointer, so the caller
		/// owns the memory.
		/// </summary>
		internal unsafe CAccessControlActionParameters* GetData(CAccessControlActionParameters* b)
		{
			(*b).Code = code;
			return b;
		}
	}
}
