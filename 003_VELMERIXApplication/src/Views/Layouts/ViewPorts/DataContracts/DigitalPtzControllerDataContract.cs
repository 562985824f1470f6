using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts
{
	/// <summary>
	/// The digital PTZ of a view port: whether it is on and its position (pan and tilt from 0 to
	/// 1, 0.5 the centre; zoom 0 fully out).
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	[DataContractIdentifier("{A4C9E27D-5B36-4F0E-8D1C-73E2F9B6A845}")]
	public sealed class DigitalPtzControllerDataContract
	{
		[DataMember(Order = 0)] public bool IsEnabled;
		[DataMember(Order = 0)] public double Pan = 0.5;
		[DataMember(Order = 0)] public double Tilt = 0.5;
		[DataMember(Order = 0)] public double Zoom;
	}
}
