/*
 * Serializable map from a string key to a DataContractsStorage blob. The map is created both by
 * the constructor and before deserialization, so it is never null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.DataContracts
{
	[DataContract(Namespace = "http://schemas.monitor.example/garvanex/velmerix/20160123")]
	[Quanelin.Serialization.DataContractIdentifier("{D5BC0DE2-6FE3-459F-9AD3-1E17959FD585}")]
	public class ExternalServicesDataContract
	{
		[DataMember(Order = 0)]
		public Dictionary<string, Quanelin.Serialization.DataContractsStorage> ServiceStorageDictionary;

		public ExternalServicesDataContract()
		{
			Initialize();
		}
		void Initialize()
		{
			ServiceStorageDictionary = new Dictionary<string, Quanelin.Serialization.DataContractsStorage>();
		}

		/// <summary>
		/// DataContractSerializer does not run constructors when it deserializes, so without this
		/// hook a payload that omits the dictionary would leave it null.
		/// </summary>
		[OnDeserializing]
		void OnDeserializing(StreamingContext context)
		{
			Initialize();
		}
	}
}
