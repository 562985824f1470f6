/*
 * Keeps a client web page in the grouped resource collection only while its configuration says to
 * show it in a separate tab.
 */
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Services.HttpPlugins
{
	public class ForegroundWebPagesResourceFilter : GroupedResourceCollectionEx
	{
		public ForegroundWebPagesResourceFilter(Server server)
			: base(server)
		{
		}

		protected override UpdateAction GetUpdateResourceAction(IResource resource)
		{
			return ((ClientWebPage)resource).Configuration.ShowInSeparateTab ? UpdateAction.Add : UpdateAction.Remove;
		}
	}
}
