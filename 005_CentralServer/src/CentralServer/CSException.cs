/*
 * Turns integer result codes into exceptions by their sign. Negative codes are failures and throw
 * a CSException; zero and positive codes pass. The exception carries the code as its COM HResult,
 * with a message from GetErrorMessage.
 */
using System.Runtime.InteropServices;

namespace CentralServer
{
	public partial class CSException : COMException
	{
		public static string GetErrorMessage(ServerErrorCode errorCode) => GetErrorMessage(errorCode, false);

		public static string GetErrorMessage(ServerErrorCode errorCode, bool alwaysAddHexCode) => GetErrorMessage((int)errorCode, alwaysAddHexCode);

		public static string GetErrorMessage(int errorCode) => GetErrorMessage(errorCode, false);

		public static void Throw(int errorCode)
		{
			throw new CSException(errorCode);
		}

		public static void ThrowIfFailed(ServerErrorCode errorCode)
		{
			ThrowIfFailed((int)errorCode);
		}

		public static void ThrowIfFailed(int errorCode)
		{
			if (!Failed(errorCode))
				return;
			Throw(errorCode);
		}

		/// <summary>
		/// Zero counts as success. For example, ThrowIfFailed(0) and ThrowIfFailed(1) return, while
		/// ThrowIfFailed(-1) throws.
		/// </summary>
		public static bool Succeeded(int errorCode) => errorCode >= 0;

		public static bool Failed(ServerErrorCode errorCode) => (int)errorCode < 0;

		public static bool Failed(int errorCode) => errorCode < 0;

		public CSException(int errorCode) : base(GetErrorMessage(errorCode), errorCode)
		{
		}
	}
}
