namespace CentralServer
{
	public partial class CentralServerClient
	{
		/// <summary>
		/// Asks the server at the client's host to send a two-factor code by Method (again, when
		/// resend is set).
		/// </summary>
		public Quanelin.TwoFactorAuthentication.SendCodeResponse RequestToSendTwoFactorAuthenticationCode(Quanelin.TwoFactorAuthentication.NotificationMethod Method, bool resend)
		{
			VMSServer.Server server = VMSServer.Server.Find(_host);
			if (server == null)
			{
				CSException.Throw(VMSServer.ResultCodes.HostNotFound);
			}
			return new Quanelin.TwoFactorAuthentication.SendCodeResponse { ErrorCode = server.SendTwoFactorCode(Method.ToString(), resend) };
		}
	}
}
