/*
 * Serializable layout state for the external-service view: a Dimension holding a column count and
 * a row count. Both inner members use Order 0, and the outer class carries a fixed contract
 * identifier.
 */
using System.Runtime.Serialization;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.DataContracts
{
	[DataContract(Namespace = "http://schemas.monitor.example/garvanex/velmerix/20160123")]
	[Quanelin.Serialization.DataContractIdentifier("{7F3ED54B-D7B0-4F81-885C-E0AF2974B89A}")]
	public class ExternalServiceViewModelDataContract
	{
		[DataMember(Order = 0)]
		public DimensionDataContract Dimension;

		[DataContract(Namespace = "http://schemas.monitor.example/garvanex/velmerix/20160123")]
		public class DimensionDataContract
		{
			[DataMember(Order = 0)]
			public int Columns;

			[DataMember(Order = 0)]
			public int Rows;
		}
	}
}
