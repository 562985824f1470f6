using Quanelin.Export;

namespace VELMERIX.Application.Services.Libraries.Extensions
{
	public static class ExportOutputTypeExtensions
	{
		/// <summary>
		/// The extension (without the dot) of the files of the output type.
		/// </summary>
		public static string GetFileExtension(this ExportOutputType type)
		{
			switch (type)
			{
				case ExportOutputType.Jpeg:
					return "jpg";
				case ExportOutputType.VideoFrameSeries:
					return "jpg";
				default:
					return type.ToString().ToLowerInvariant();
			}
		}
	}
}
