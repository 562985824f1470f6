namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A resource the quick search found.
	/// </summary>
	public class QuickSearchResource
	{
		public QuickSearchResource(IResource resource)
		{
			Resource = resource;
		}

		public IResource Resource { get; }
	}
}
