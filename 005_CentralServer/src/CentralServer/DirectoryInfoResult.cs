using System;
using System.Collections.Generic;

namespace CentralServer
{
	/// <summary>
	/// Contains information about PasswordProtected archive directory
	/// </summary>
	public class DirectoryInfoResult
	{
		/// <summary>
		/// Holds an ErrorCode value as an int; check it before reading the other fields.
		/// </summary>
		private int _result;
		private bool _isPasswordReqired;
		private string _hint;
		/// <summary>
		/// Default DateTime when the server sends no date.
		/// </summary>
		private DateTime _passwordDate;
		private StorageDirectory _directory;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private List<DirectoryKey> _keys;

		/// <summary>
		/// This is an ErrorCode enumeration actually
		/// </summary>
		public int Result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		/// <summary>
		/// Specifies whether password is required to unlock a directory
		/// </summary>
		public bool IsPasswordReqired
		{
			get
			{
				return this._isPasswordReqired;
			}
			set
			{
				this._isPasswordReqired = value;
			}
		}

		/// <summary>
		/// Password hint
		/// </summary>
		public string Hint
		{
			get
			{
				return this._hint;
			}
			set
			{
				this._hint = value;
			}
		}

		/// <summary>
		/// Password date
		/// </summary>
		public DateTime PasswordDate
		{
			get
			{
				return this._passwordDate;
			}
			set
			{
				this._passwordDate = value;
			}
		}

		/// <summary>
		/// StorageDirectory information
		/// </summary>
		public StorageDirectory Directory
		{
			get
			{
				return this._directory;
			}
			set
			{
				this._directory = value;
			}
		}

		/// <summary>
		/// StorageDirectory keys
		/// </summary>
		public List<DirectoryKey> Keys
		{
			get
			{
				return this._keys;
			}
			set
			{
				this._keys = value;
			}
		}

		public DirectoryInfoResult()
		{
		}
	}
}
