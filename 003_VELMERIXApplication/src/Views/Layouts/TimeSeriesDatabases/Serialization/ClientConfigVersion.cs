/*
 * A plain holder for a configuration version number.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization
{
    public class ClientConfigVersion
    {
        public int Version { get; set; }
    }
}
