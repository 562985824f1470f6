using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts
{
	/// <summary>
	/// What a view port keeps beside its resource: whether it is locked.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	[DataContractIdentifier("{6F1D3B52-0E1A-4C8B-9F57-2B8E4A7C1D90}")]
	public sealed class ViewPortExtendedDataContract
	{
		[DataMember(Order = 0)] public bool IsLocked;
	}
}
