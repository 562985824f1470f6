// Conversions between the native client library's value forms (OLE Automation DATE, GUID record)
// and their managed counterparts.
using System;

namespace VMS.Shared
{
    internal static class Conversion
    {
        /// <summary>An OLE Automation DATE (days since 30 December 1899) as a DateTime.</summary>
        internal static DateTime FromDATE(double date)
        {
            return DateTime.FromOADate(date);
        }

        internal static double ToDATE(DateTime time)
        {
            return time.ToOADate();
        }

        /// <summary>The 16 bytes of a native GUID record in the order Guid keeps them.</summary>
        internal static unsafe Guid FromGUID(_GUID* guid)
        {
            byte[] bytes = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                bytes[i] = ((byte*)guid)[i];
            }
            return new Guid(bytes);
        }

        internal static unsafe Guid vgm(_GUID* guid)
        {
            return FromGUID(guid);
        }
    }
}
