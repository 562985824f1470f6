using System;
using VMS.Shared;

namespace VMS.Shared
{
	public partial class ArchiveStreamReaderHandle
	{
		public unsafe void Attach(IArchiveStreamReader* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}

	public partial class ConnectionStatusHandlerHandle
	{
		public unsafe void Attach(CConnectionStatusHandlerWrapper* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}
}

namespace Quanelin
{
	public partial class StreamReader
	{
		/// <summary>
		/// The archive stream this reader reads (hides object.GetType, as the native reader's
		/// GetType does).
		/// </summary>
		private ArchiveStreamType _type;

		public new ArchiveStreamType GetType()
		{
			return _type;
		}

		private unsafe VMSServer.IRequestSession Reader => NativeModule.FromServerPointer<VMSServer.IRequestSession>(m_pReader.GetPtr());

		/// <summary>
		/// A reader of one stream of a track over the server's archive reader session; its
		/// connection handlers are kept in a status handler wrapper (their list at 12).
		/// </summary>
		internal unsafe StreamReader(VMSServer.IRequestSession reader, ArchiveStreamType type)
		{
			_type = type;
			m_pReader = new ArchiveStreamReaderHandle();
			m_pReader.Attach((IArchiveStreamReader*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(reader));
			m_pManagedHandlerWrapper = new ConnectionStatusHandlerHandle();
			m_pManagedHandlerWrapper.Attach((CConnectionStatusHandlerWrapper*)NativeModule.CreateDomainStatusHandlerWrapper());
			m_pImageRenderDataSource = new ImageRenderDataSourceHandle();
		}

		/// <summary>The stream type of one archive track stream.</summary>
		internal static ArchiveStreamType GetStreamType(DomainResources.ArchiveTrackStreams stream)
		{
			switch (stream)
			{
				case DomainResources.ArchiveTrackStreams.Motion: return ArchiveStreamType.Motion;
				case DomainResources.ArchiveTrackStreams.Audio:
				case DomainResources.ArchiveTrackStreams.Audio2: return ArchiveStreamType.Audio;
				case DomainResources.ArchiveTrackStreams.VCA: return ArchiveStreamType.Vca;
				case DomainResources.ArchiveTrackStreams.ExternalData: return ArchiveStreamType.ExternalData;
				default: return ArchiveStreamType.Video;
			}
		}

		/// <summary>
		/// Moves the reader to time (an OLE automation date); the next sample is the first at or
		/// after it.
		/// </summary>
		public void SeekTime(double time)
		{
			Reader.Seek(time);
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
