/*
 * Capability bit flags of an external service, combined with OR; None (0) sets no bit.
 */
using System;
using Quanelin.Serialization.ExternalServices;

namespace VELMERIX.Application.Services.Resources {
    [Flags]
    public enum ExternalServiceCapabilities {
		None = 0,
		FaceRecognitionReports = 1,
		SearchRequestMatchedAndSubjectImages = 2,
		IsAddTagDisabled = 4
    }
}
