/*
 * Result of a connection test: an int error code and a measured speed in bytes per second as a
 * double; both default to zero.
 */
namespace CentralServer
{
	public class TestConnectionResponse
	{
		private int _error;
		private double _speedBytesPerSecond;

		public int Error
		{
			get
			{
				return this._error;
			}
			set
			{
				this._error = value;
			}
		}
		
		public double SpeedBytesPerSecond
		{
			get
			{
				return this._speedBytesPerSecond;
			}
			set
			{
				this._speedBytesPerSecond = value;
			}
		}

		public TestConnectionResponse()
		{
		}
	}
}
