using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts
{
	/// <summary>
	/// The notifications of a live channel's view port: whether they are shown over the picture.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	[DataContractIdentifier("{E5A1C8F2-9D47-4B36-8E0B-6F2D13A7C954}")]
	public sealed class ViewPortNotificationsControllerDataContract
	{
		[DataMember(Order = 0)] public bool IsEnabled;
	}
}
