using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ServiceModel;
using System.Windows;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Quanelin.LxdParsing
{
	/// <summary>
	/// Описывает текущий сервер системы единого сервера. 
	/// </summary>
	public class ServerData
	{
		string _host;
		/// <summary>
		/// Host of the central server; no format is checked here.
		/// </summary>
		public string Host
		{
			get { return _host; }
			set { _host = value; }
		}

		string _userName;
		/// <summary>
		/// Имя пользователя.
		/// </summary>
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		string _userPassword;
		/// <summary>
		/// Пароль пользователя.
		/// </summary>
		public string UserPassword
		{
			// Held as plain text in memory for as long as the object lives.
			get { return _userPassword; }
			set { _userPassword = value; }
		}

		bool _rememberUserPassword;
		/// <summary>
		/// Запоминать ли пароль.
		/// </summary>
		public bool RememberUserPassword
		{
			// U1 marshalling exposes the bool as a single byte on the native side.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _rememberUserPassword; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { _rememberUserPassword = value; }
		}

		bool _autoConnect;
		/// <summary>
		/// Подключиться ли к серверу автоматически.
		/// </summary>
		public bool AutoConnect
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _autoConnect; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { _autoConnect = value; }
		}

		string _title;
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}


		/// <summary>
		/// Copied into every request's Multicast flag, per its documentation.
		/// </summary>
		bool _multicast;
		/// <summary>
		/// Определяет будут ли запросы иметь <see cref="Request.Multicast"/> установленным в TRUE.
		/// </summary>
		public bool Multicast
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _multicast; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { _multicast = value; }
		}

	}
}
