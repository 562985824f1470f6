namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Keys of the "KEY:value" lines of external service events that the client reads itself,
	/// by the type of service that sends them.
	/// </summary>
	public static class KnownExternalServiceEventDataKeys
	{
		public static class LicensePlateRecognition
		{
			public const string Plate = "PLATE";
		}

		public static class FaceRecognition
		{
			public const string Person = "PERSON";
		}

		public static class HitachiFaceRecognition
		{
			public const string Name = "NAME";
			public const string Gender = "GENDER";
			public const string Age = "AGE";
			public const string Camera = "CAMERA";
		}
	}
}
