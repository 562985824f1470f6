namespace Quanelin
{
	public static class TwoFactorAuthentication
	{
		/// <summary>How the server sends the code.</summary>
		public enum NotificationMethod
		{
			EMail
		}

		public class SendCodeResponse
		{
			/// <summary>The server's result of the request.</summary>
			public int ErrorCode { get; set; }
		}
	}
}
