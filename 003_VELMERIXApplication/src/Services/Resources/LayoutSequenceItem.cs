using System;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// One step of a layout sequence: the layout (of a server, or local when the server
	/// identifier is empty) and the seconds it is shown before the next one.
	/// </summary>
	public class LayoutSequenceItem
	{
		public LayoutSequenceItem()
		{
			Title = string.Empty;
			Pause = 15;
		}

		public LayoutSequenceItem(Layout layout) : this()
		{
			Identifier = layout.Identifier;
			ServerIdentifier = layout.ServerIdentifier;
			Title = layout.Title;
		}

		public int Identifier { get; set; }

		public Guid ServerIdentifier { get; set; }

		public string Title { get; set; }

		public int Pause { get; set; }
	}
}
