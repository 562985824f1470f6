using System;

namespace Quanelin
{
	/// <summary>
	/// Conversions through the system time zone (TimeZoneInfo) the object is made for; the
	/// dynamic time zone record stays unset (nothing reads it).
	/// </summary>
	unsafe partial class TimeZone
	{
		private readonly TimeZoneInfo _timeZoneInfo;

		internal TimeZone(TimeZoneInfo timeZoneInfo)
		{
			_timeZoneInfo = timeZoneInfo;
			_identifier = timeZoneInfo.Id;
		}

		public virtual DateTime ToLocal(DateTime utc)
		{
			return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc), _timeZoneInfo);
		}

		public virtual DateTime FromLocal(DateTime local)
		{
			return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), _timeZoneInfo);
		}

		CDynamicTimeZone* ITimeZoneInternal.this[CDynamicTimeZone* p0]
		{
			get { return _dynamicTimeZone; }
		}
	}
}
