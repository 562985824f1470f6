using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Libraries.DataContracts
{
	/// <summary>
	/// The user's library settings: its folder (null for the default one), whether exports go
	/// there without asking, and the snapshot and video export settings (null until changed).
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	[DataContractIdentifier("{3C0E8F4B-6B0A-4B57-9C55-5E4C1F1D7A21}")]
	public sealed class LibraryServicePersistentDataContract
	{
		[DataMember(Order = 0)] public string DefaultPath;
		[DataMember(Order = 0)] public bool UseDefaultPath = true;
		[DataMember(Order = 0)] public SnapshotExportSettings DefaultSnapshotExportSettings;
		[DataMember(Order = 0)] public VideoExportSettings DefaultVideoExportSettings;
	}
}
