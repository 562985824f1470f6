using System;

namespace Quanelin.Serialization.ExternalServices
{
    /// <summary>
    /// Members take their numeric values from declaration order, so reordering changes any stored
    /// integer.
    /// </summary>
    public enum ExternalServiceCriteriaType
    {
        String,
        StringList,
        DateTime,
        ChannelIdentifier,
        ChannelTitle,
        Image,
        Object,
        UnsignedInteger,

        /// <summary>
        /// The name the application uses for Object: a criterion whose Class says how to show it
        /// (ExternalServiceCriteriaObjectIdentifiers).
        /// </summary>
        Custom = Object,
    }
}
