/*
 * Holds one result row: its master and detail data, time, recording server identifier and
 * provider; Source resolves the channel lazily.
 */
using System;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseRecord
	{
		private bool _sourceValid = false;
		private Channel _source;

		public Server Server => DataProvider?.Server;

		public DataProvider DataProvider { get; set; }

		public int RecordingServerIdentifier { get; set; }

		public Channel Source
		{
			get
			{
				// The lookup repeats on every read until a channel is found; after that the
				// channel is cached and never refreshed.
				if (!_sourceValid)
				{
					if (MasterData != null)
						_source = Server?.FindChannel(MasterData.DataChannelIdentifier);
					_sourceValid = _source != null;
				}
				return _source;
			}
		}

		public DateTime Time { get; set; }

		public TimeSeriesDatabaseMasterRecordData MasterData { get; set; }

		public TimeSeriesDatabaseDetailRecordData DetailData { get; set; }
	}
}
