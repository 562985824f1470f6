using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.Dialogs.DataContracts
{
	/// <summary>
	/// The quick search's scope (ResourceQuickSearchScope values), kept in the window service's
	/// data; an empty set means all.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123", Name = "QuickSearchDataContract")]
	[DataContractIdentifier("{3E7F56FC-BB68-4A03-A61E-B9C4FB80A024}")]
	public sealed class QuickSearchDataContract
	{
		[DataMember(Order = 0)]
		public HashSet<int> SearchScope;
	}
}
