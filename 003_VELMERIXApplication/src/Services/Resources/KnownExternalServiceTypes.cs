using System;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Types of external service groups the client reads events of itself (an
	/// ExternalServiceGroup's GroupType, the server's ExternalServiceType).
	/// </summary>
	public static class KnownExternalServiceTypes
	{
		public static readonly Guid LicensePlateRecognition = new Guid("{3B0F6E2C-5D7A-4C1E-9F6B-2A8D4E1C7B90}");

		public static readonly Guid FaceRecognition = new Guid("{8E4A1D37-2C6B-4F95-A3E0-6B7C9D2F1A48}");

		public static readonly Guid HitachiFaceRecognition = new Guid("{C5D2B7A1-9E3F-4A68-8B14-0F6E2D9C3A75}");
	}
}
