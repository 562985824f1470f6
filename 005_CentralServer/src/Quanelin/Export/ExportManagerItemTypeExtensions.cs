/*
 * Reports whether an export item type is one of the five file kinds; every other value, including
 * an undefined one, gives false.
 */
using System.Windows;

namespace Quanelin.Export
{
	public static class ExportManagerItemTypeExtensions
	{
		public static bool IsFile(this ExportManagerItemType value)
		{
			switch (value)
			{
				case ExportManagerItemType.FileSnapshot:
				case ExportManagerItemType.FileVideo:
				case ExportManagerItemType.FileDocument:
				case ExportManagerItemType.FileCsv:
				case ExportManagerItemType.FileAudio:
					return true;
				default:
					return false;
			}
		}
	}
}
