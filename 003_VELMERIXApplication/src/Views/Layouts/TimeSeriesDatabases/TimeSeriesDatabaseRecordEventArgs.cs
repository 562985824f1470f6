/*
 * Carries one result record, plus an optional EventSource, in events about that record.
 */
namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseRecordEventArgs
	{
		public TimeSeriesDatabaseRecordEventArgs(TimeSeriesDatabaseRecord record)
		{
			Record = record;
		}

		public object EventSource { get; set; }

		public TimeSeriesDatabaseRecord Record { get; set; }
	}
}
