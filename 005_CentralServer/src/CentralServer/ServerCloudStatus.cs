/*
 * Holder for a server's cloud status: a double timestamp, an int VMS port and two status strings,
 * stored as given.
 */
namespace CentralServer
{
	public class ServerCloudStatus
	{
		/// <summary>
		/// Kept as a double; nothing here fixes its unit or epoch.
		/// </summary>
		private double _timestamp;
		private int _vmsPort;
		private string _routerStatus;
		private string _cloudConnectorServerStatus;

		public double Timestamp
		{
			get
			{
				return this._timestamp;
			}
			set
			{
				this._timestamp = value;
			}
		}
		
		public int VmsPort
		{
			get
			{
				return this._vmsPort;
			}
			set
			{
				this._vmsPort = value;
			}
		}

		public string RouterStatus
		{
			get
			{
				return this._routerStatus;
			}
			set
			{
				this._routerStatus = value;
			}
		}
		
		public string CloudConnectorServerStatus
		{
			get
			{
				return this._cloudConnectorServerStatus;
			}
			set
			{
				this._cloudConnectorServerStatus = value;
			}
		}

		public ServerCloudStatus()
		{
		}
	}
}
