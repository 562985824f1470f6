namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// Stands in a tree for another visual group (its source); a selection tree matches it by that
	/// source.
	/// </summary>
	public class VisualGroupWrapper
	{
		public VisualGroupWrapper(VisualGroup sourceVisualGroup)
		{
			SourceVisualGroup = sourceVisualGroup;
		}

		public VisualGroup SourceVisualGroup { get; }
	}
}
