using CentralServer;

namespace Quanelin.DomainResources
{
	/// <summary>
	/// Fixes the resource type as Door; everything else comes from the base item.
	/// </summary>
	public class Door : AccessControlItem
	{
		public Door() : base(ResourceType.Door)
		{
		}
	}
}
