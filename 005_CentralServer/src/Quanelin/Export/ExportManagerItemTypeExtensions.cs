using System.Windows;

namespace Quanelin.Export
{
	public static class ExportManagerItemTypeExtensions
	{
		/// <summary>
		/// True only for export types that produce a file. Every other value, including any added
		/// later, returns false.
		/// </summary>
		public static bool IsFile(this ExportManagerItemType value)
		{
			switch (value)
			{
				case ExportManagerItemType.Mp4:
				case ExportManagerItemType.Asf:
				case ExportManagerItemType.AsfH264:
				case ExportManagerItemType.Avi:
				case ExportManagerItemType.Custom:
				case ExportManagerItemType.Dav:
					return true;
				default:
					return false;
			}
		}
	}
}
