/*
 * Reduces the listed SeverityLevel values to the coarser CentralServer.Severity scale through one
 * fixed lookup table, which both the brush and icon converters call.
 */
using System.Collections.Generic;

namespace VELMERIX.Application.Views.Converters {
    internal class SeverityLevelToSeverityConverter {

        /// <summary>
        /// Alarm and Critical both map to Error, so they get the same brush and icon, while Debug
        /// maps to Hidden.
        /// </summary>
        private static readonly Dictionary<VELMERIX.Common.SeverityLevel, CentralServer.Severity> Severities = new Dictionary<VELMERIX.Common.SeverityLevel, CentralServer.Severity> {
            { VELMERIX.Common.SeverityLevel.Alarm, CentralServer.Severity.Error },
            { VELMERIX.Common.SeverityLevel.Critical, CentralServer.Severity.Error },
            { VELMERIX.Common.SeverityLevel.Warning, CentralServer.Severity.Warning },
            { VELMERIX.Common.SeverityLevel.Information, CentralServer.Severity.Ok },
            { VELMERIX.Common.SeverityLevel.Debug, CentralServer.Severity.Hidden }
        };

        /// <summary>
        /// The indexer throws KeyNotFoundException for any level absent from the table instead of
        /// falling back to a default.
        /// </summary>
        public static CentralServer.Severity Convert(VELMERIX.Common.SeverityLevel severityLevel) => Severities[severityLevel];
    }
}
