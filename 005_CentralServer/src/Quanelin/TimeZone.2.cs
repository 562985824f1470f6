using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Quanelin
{
	/// <summary>
	/// Conversions through the Win32 dynamic time zone the object holds.
	/// </summary>
	unsafe partial class TimeZone
	{
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool SystemTimeToTzSpecificLocalTimeEx(CDynamicTimeZone* timeZoneInformation, _SYSTEMTIME* universalTime, _SYSTEMTIME* localTime);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool TzSpecificLocalTimeToSystemTimeEx(CDynamicTimeZone* timeZoneInformation, _SYSTEMTIME* localTime, _SYSTEMTIME* universalTime);

		public virtual DateTime ToLocal(DateTime utc)
		{
			_SYSTEMTIME universalTime;
			_SYSTEMTIME localTime;
			ToSystemTime(utc, &universalTime);
			if (!SystemTimeToTzSpecificLocalTimeEx(_dynamicTimeZone, &universalTime, &localTime))
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
			return FromSystemTime(&localTime);
		}

		public virtual DateTime FromLocal(DateTime local)
		{
			_SYSTEMTIME localTime;
			_SYSTEMTIME universalTime;
			ToSystemTime(local, &localTime);
			if (!TzSpecificLocalTimeToSystemTimeEx(_dynamicTimeZone, &localTime, &universalTime))
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
			return FromSystemTime(&universalTime);
		}

		CDynamicTimeZone* ITimeZoneInternal.this[CDynamicTimeZone* p0]
		{
			get { return _dynamicTimeZone; }
		}
	}
}
