/*
 * Describes one parameter that a security action accepts: display title, token, description, an
 * integer type code, and whether it is required.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CentralServer
{
	public class SecurityActionParameterRaw
	{
		private string _title;
		private string _token;
		private string _description;
		private int _type;
		private bool _required;
		public string Title
		{
			get => _title;
			set => _title = value;
		}

		public string Token
		{
			get => _token;
			set => _token = value;
		}

		public string Description
		{
			get => _description;
			set => _description = value;
		}

		public int Type
		{
			get => _type;
			set => _type = value;
		}

		public bool Required
		{
			// The U1 attributes marshal Required as a one-byte bool for native interop.
			[return: MarshalAs(UnmanagedType.U1)]
			get => _required;
			[param: MarshalAs(UnmanagedType.U1)]
			set => _required = value;
		}
		public SecurityActionParameterRaw()
		{
		}
	}
}
