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

		/// <summary>
		/// The door actions the client offers (the application's AccessControlDoor lists them);
		/// the native door record's reading (Init) does not fill them, so none until set.
		/// </summary>
		public DoorActionFlags ActionFlags { get; set; }
	}
}
