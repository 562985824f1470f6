using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace VELMERIX.Application.Helpers
{
	/// <summary>
	/// Decodes a picture given as a data URI ("data:image/jpeg;base64,...").
	/// </summary>
	public static class DataUriBitmapDecoder
	{
		/// <summary>
		/// Null when the text is no base64 data URI or its data is no picture.
		/// </summary>
		public static ImageSource TryDecode(string dataUri)
		{
			const string Base64Marker = ";base64,";

			if (dataUri == null || !dataUri.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
				return null;

			var index = dataUri.IndexOf(Base64Marker, StringComparison.OrdinalIgnoreCase);
			if (index < 0)
				return null;

			try
			{
				var bytes = Convert.FromBase64String(dataUri.Substring(index + Base64Marker.Length));
				var image = new BitmapImage();
				image.BeginInit();
				image.CacheOption = BitmapCacheOption.OnLoad;
				image.StreamSource = new MemoryStream(bytes);
				image.EndInit();
				image.Freeze();
				return image;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
