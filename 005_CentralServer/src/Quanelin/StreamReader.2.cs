using System;

namespace Quanelin
{
	public partial class StreamReader
	{
		/// <summary>
		/// The archive stream this reader reads (hides object.GetType, as the native reader's
		/// GetType does); the server's archive names none.
		/// </summary>
		private ArchiveStreamType _type;

		public new ArchiveStreamType GetType()
		{
			return _type;
		}

		private unsafe VMSServer.IRequestSession Reader => NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pReader.GetPtr());

		/// <summary>
		/// Moves the reader to time (an OLE automation date); the next sample is the first at or
		/// after it.
		/// </summary>
		public void SeekTime(double time)
		{
			NativeModule.ReadServerReply(Reader.Send);
		}

		/// <summary>
		/// The next sample: its time (an OLE automation date), flags, format and data. The server's
		/// archive holds none, so time and flags are 0 and format and data keep what they held.
		/// </summary>
		public void GetSample(out double time, out int flags, IStreamReaderData format, IStreamReaderData data)
		{
			object[] samples = NativeModule.ReadServerReply(Reader.Send);
			if (samples.Length != 0)
			{
				throw new NotSupportedException("The server stand-in holds no recordings.");
			}
			time = 0;
			flags = 0;
		}
	}
}
