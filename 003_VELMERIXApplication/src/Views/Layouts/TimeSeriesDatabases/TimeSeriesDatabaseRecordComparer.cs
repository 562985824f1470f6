/*
 * Orders records by time in the requested direction, then by an ascending transaction key of
 * recording server, database file and master identifier. Remaining ties are broken by detail
 * identifier in the requested direction.
 */
using System.Collections.Generic;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseRecordComparer : Comparer<TimeSeriesDatabaseRecord>
	{
		private readonly TimeSeriesDatabaseRequestOrder _order;

		public TimeSeriesDatabaseRecordComparer(TimeSeriesDatabaseRequestOrder order)
		{
			_order = order;
		}

		public override int Compare(TimeSeriesDatabaseRecord x, TimeSeriesDatabaseRecord y)
		{
			if (ReferenceEquals(x, y))
				return 0;

			if (x.Time > y.Time) return Greater();
			if (x.Time < y.Time) return Lesser();

			// Transaction ties always sort ascending, whatever _order says, unlike time and detail
			// identifier.
			var result = CompareTransactions(x, y);
			if (result != 0)
				return result;

			// When either record lacks detail data the two tie here and compare equal.
			if (x.DetailData != null && y.DetailData != null)
			{
				if (x.DetailData.Identifier > y.DetailData.Identifier) return Greater();
				if (x.DetailData.Identifier < y.DetailData.Identifier) return Lesser();
			}

			return 0;
		}

		private int Greater()
		{
			return _order == TimeSeriesDatabaseRequestOrder.Ascending ? 1 : -1;
		}

		private int Lesser()
		{
			return _order == TimeSeriesDatabaseRequestOrder.Ascending ? -1 : 1;
		}

		private int CompareTransactions(TimeSeriesDatabaseRecord x, TimeSeriesDatabaseRecord y)
		{
			if (x.RecordingServerIdentifier > y.RecordingServerIdentifier) return 1;
			if (x.RecordingServerIdentifier < y.RecordingServerIdentifier) return -1;

			// MasterData is dereferenced without a check, so both records need master data at this
			// point.
			var result = string.CompareOrdinal(x.MasterData.DatabaseFileId, y.MasterData.DatabaseFileId);
			if (result != 0) return result;
			if (x.MasterData.Identifier > y.MasterData.Identifier) return 1;
			if (x.MasterData.Identifier < y.MasterData.Identifier) return -1;

			return 0;
		}
	}
}
