/*
 * Tells whether data exists within a day or a month, and signals when that data changes.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.ArchiveCalendar {
    public interface IArchiveCalendarDataAware {

		event EventHandler DataChanged;

		bool HasDataWithinDay(DateTime time);

		bool HasDataWithinMonth(DateTime time);
	}
}
