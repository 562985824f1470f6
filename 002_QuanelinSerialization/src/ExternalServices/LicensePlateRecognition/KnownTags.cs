/*
 * Fixed tag strings for license plates, marking a plate as known or unknown.
 */
using System;

namespace Quanelin.Serialization.ExternalServices.LicensePlateRecognition
{
    public static class KnownTags
    {
        public static readonly String KnownTagIdentifier = "Known";
        public static readonly String UnknownTagIdentifier = "Unknown";
    }
}
