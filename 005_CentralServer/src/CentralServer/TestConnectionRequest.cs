/*
 * Parameters for a connection test to a server: buffer size and count, a time limit in
 * milliseconds and a direction flag, all unchecked.
 */
namespace CentralServer
{
	public class TestConnectionRequest
	{
		private int _serverId;
		private int _bufferSize;
		private int _bufferCount;
		private int _maxExecutionTimeMs;

		/// <summary>
		/// A public field rather than a property like the other members; it defaults to false.
		/// </summary>
		public bool DirectionToServer;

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
		
		public int BufferSize
		{
			get
			{
				return this._bufferSize;
			}
			set
			{
				this._bufferSize = value;
			}
		}
		
		public int BufferCount
		{
			get
			{
				return this._bufferCount;
			}
			set
			{
				this._bufferCount = value;
			}
		}
		
		public int MaxExecutionTimeMs
		{
			get
			{
				return this._maxExecutionTimeMs;
			}
			set
			{
				this._maxExecutionTimeMs = value;
			}
		}

		public TestConnectionRequest()
		{
		}
	}
}
