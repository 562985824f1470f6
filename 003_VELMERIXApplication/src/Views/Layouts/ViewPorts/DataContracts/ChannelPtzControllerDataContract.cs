using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts
{
	/// <summary>
	/// The PTZ of a live channel's view port: whether its PTZ controls are on.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	[DataContractIdentifier("{3B7E90C4-61D2-4A8F-B5E3-0C9A72D4F118}")]
	public sealed class ChannelPtzControllerDataContract
	{
		[DataMember(Order = 0)] public bool IsEnabled;
	}
}
