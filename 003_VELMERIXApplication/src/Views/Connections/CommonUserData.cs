namespace VELMERIX.Application.Views.Connections
{
	/// <summary>
	/// A user name that FindServerView offers in its user name box.
	/// </summary>
	public class CommonUserData
	{
		public string User { get; set; }
	}
}
