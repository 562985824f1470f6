using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// Reads dragged objects out of a drag-and-drop data object, whatever format name they were
    /// stored under.
    /// </summary>
    public static class DataObjectExtensions
    {
        /// <summary>
        /// The object of the first format, or null when the data object is empty.
        /// </summary>
        public static object GetData(this IDataObject data)
        {
            return GetObjects(data).FirstOrDefault();
        }

        /// <summary>
        /// The first object that is a T, or null.
        /// </summary>
        public static T GetData<T>(this IDataObject data) where T : class
        {
            return GetObjects(data).OfType<T>().FirstOrDefault();
        }

        public static bool HasAnyData(this IDataObject data, params Type[] types)
        {
            return GetObjects(data).Any(obj => types.Any(type => type.IsInstanceOfType(obj)));
        }

        private static IEnumerable<object> GetObjects(IDataObject data)
        {
            if (data == null)
                yield break;
            foreach (var format in data.GetFormats(false))
            {
                var obj = data.GetData(format, false);
                if (obj != null)
                    yield return obj;
            }
        }
    }
}
