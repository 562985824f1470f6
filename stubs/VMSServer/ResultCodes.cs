// Stand-in for the product's server: the result codes it answers with, as the client's
// CSException.GetErrorMessage reads them (ServerErrorCode names, or the system text of a Win32
// code).
namespace VMSServer
{
	public static class ResultCodes
	{
		public const int OK = 0;

		/// <summary>HRESULT_FROM_WIN32(WSAHOST_NOT_FOUND): no server answers to the host name.</summary>
		public const int HostNotFound = unchecked((int)0x80072AF9);

		/// <summary>ServerErrorCode.E_INVALID_USERNAME_OR_PASSWORD.</summary>
		public const int InvalidUserNameOrPassword = -2127167408;

		/// <summary>ServerErrorCode.E_CONNECTION_STOPPED: the client disconnected.</summary>
		public const int ConnectionStopped = -2130509807;

		/// <summary>ServerErrorCode.E_ABORTED: the client aborted the connection.</summary>
		public const int Aborted = -2147467260;

		/// <summary>ServerErrorCode.E_WAIT_CONNECTION: a request before the connection is up.</summary>
		public const int WaitConnection = -2126381054;

		/// <summary>ServerErrorCode.E_INVALID_LICENSE: the answer to every licence question.</summary>
		public const int InvalidLicense = -2127167424;
	}
}
