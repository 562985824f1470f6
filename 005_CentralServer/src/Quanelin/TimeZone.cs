/*
 * Converts between DateTime and the Win32 SYSTEMTIME structure for a time zone class that also
 * keeps a native dynamic time zone pointer and an identifier.
 */
using System;

namespace Quanelin
{
	using NativeLists;
	using VMS.Shared;

	unsafe partial class TimeZone : ITimeZone, ITimeZoneInternal
	{
private CDynamicTimeZone* _dynamicTimeZone;
		private string _identifier;

		public virtual string Identifier { get { return _identifier; } }

		/// <summary>
		/// Copies each part, with Sunday as day 0, and discards Kind and sub-millisecond ticks, so
		/// 12:00:00.1234567 becomes 12:00:00.123.
		/// </summary>
		private static void ToSystemTime(DateTime time, _SYSTEMTIME*  systemTime)
		{
			systemTime->wYear = (ushort) time.Year;
			systemTime->wMonth = (ushort) time.Month;
			systemTime->wDay = (ushort) time.Day;
			systemTime->wDayOfWeek = (ushort) time.DayOfWeek;
			systemTime->wHour = (ushort) time.Hour;
			systemTime->wMinute = (ushort) time.Minute;
			systemTime->wSecond = (ushort) time.Second;
			systemTime->wMilliseconds = (ushort) time.Millisecond;
		}

		/// <summary>
		/// The result has Kind Unspecified and wDayOfWeek is ignored. Out-of-range fields, such as
		/// wMonth 0, make the constructor throw ArgumentOutOfRangeException.
		/// </summary>
		private static DateTime FromSystemTime(_SYSTEMTIME*  time)
		{
			DateTime dateTime = new DateTime(
			                                 time->wYear,
			                                 time->wMonth,
			                                 time->wDay,
			                                 time->wHour,
			                                 time->wMinute,
			                                 time->wSecond,
			                                 time->wMilliseconds);
			return dateTime;
		}
	}
}
