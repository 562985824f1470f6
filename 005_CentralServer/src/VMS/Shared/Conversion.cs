using System;

namespace VMS.Shared
{
    /// <summary>
    /// Converts the native date and identifier values of the records into their managed forms:
    /// a DATE is an OLE Automation date (days since 30 December 1899), a GUID the 16-byte Win32
    /// layout (a 4-byte, two 2-byte and eight single-byte fields).
    /// </summary>
    public static class Conversion
    {
        public static DateTime FromDATE(double date)
        {
            return DateTime.FromOADate(date);
        }

        public static double ToDATE(DateTime time)
        {
            return time.ToOADate();
        }

        public static unsafe Guid FromGUID(_GUID* guid)
        {
            byte* p = (byte*)guid;
            return new Guid(*(int*)p, *(short*)(p + 4), *(short*)(p + 6), p[8], p[9], p[10], p[11], p[12], p[13], p[14], p[15]);
        }

    }
}
