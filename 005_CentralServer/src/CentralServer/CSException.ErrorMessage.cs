using System;
using System.ComponentModel;

namespace CentralServer
{
	public partial class CSException
	{
		/// <summary>
		/// A server code reads as its name in ServerErrorCode; another code with the Win32 facility
		/// reads as the system text of its Win32 error. The hexadecimal code follows the text when
		/// alwaysAddHexCode is set, and stands alone when the code has no text.
		/// </summary>
		public static string GetErrorMessage(int errorCode, bool alwaysAddHexCode)
		{
			string hexCode = "0x" + errorCode.ToString("X8");
			string text = null;
			if (Enum.IsDefined(typeof(ServerErrorCode), errorCode))
				text = ((ServerErrorCode)errorCode).ToString();
			else if ((errorCode & 0xFFFF0000) == 0x80070000)
				text = new Win32Exception(errorCode & 0xFFFF).Message;
			if (text == null)
				return hexCode;
			return alwaysAddHexCode ? text + " (" + hexCode + ")" : text;
		}
	}
}
