namespace CentralServer
{
	/// <summary>
	/// Represents device counter.
	/// </summary>
	public class Counter
	{
		/// <summary>
		/// Identifies the channel; DeviceCounterId names the counter within that device.
		/// </summary>
		private int _channelId;
		private int _deviceCounterId;
		private string _name;
		private int _serverId;

		/// <summary>
		/// Channel Id
		/// </summary>
		public int ChannelId
		{
			get
			{
				return this._channelId;
			}
			set
			{
				this._channelId = value;
			}
		}

		/// <summary>
		/// Device counter identifier
		/// </summary>
		public int DeviceCounterId
		{
			get
			{
				return this._deviceCounterId;
			}
			set
			{
				this._deviceCounterId = value;
			}
		}

		/// <summary>
		/// Visible counter name
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		/// <summary>
		/// Server identifier for which the counter is registered
		/// </summary>
		public int ServerId
		{
			get
			{
				return this._serverId;
			}
			set
			{
				this._serverId = value;
			}
		}

		public Counter()
		{
		}
	}
}
