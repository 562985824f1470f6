using System;

namespace VELMERIX.Application
{
	/// <summary>
	/// The file extension (without the dot) of an export type's files.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class FileExtensionAttribute : Attribute
	{
		public FileExtensionAttribute(string extension)
		{
			Extension = extension;
		}

		public string Extension { get; private set; }
	}
}
