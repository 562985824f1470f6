/*
 * Describes the serialized form of the resources settings: known servers with their connection and
 * cloud details, stored layouts, layout sequences and time-series queries. Every contract class
 * sets its defaults in a private Initialize, called both from its constructor and from an
 * OnDeserializing callback, because DataContractSerializer creates objects without running
 * constructors; so any member absent from stored data keeps its default instead of zero or null.
 * Members are written by ascending DataMember Order, alphabetically within each Order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.Resources.DataContracts
{
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123"), DataContractIdentifier("{ED6F5B08-5435-40BC-91F1-162249A727EE}")]
	public class ResourcesServicePersistentDataContract
	{
		[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
		public class ServerPasswordDataContract
		{
			[DataMember(Order = 0)]
			public int EncryptionMethod;

			[DataMember(Order = 0)]
			public string Password;

			public ServerPasswordDataContract()
			{
				Initialize();
			}

			private void Initialize()
			{
				// Only Password gets a default; EncryptionMethod stays 0.
				Password = string.Empty;
			}

			[OnDeserializing]
			private void OnDeserializing(StreamingContext context)
			{
				Initialize();
			}
		}

		[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
		public class ServerDataContract
		{
			[DataMember(Order = 0)]
			public string Title;

			[DataMember(Order = 0)]
			public string Host;

			[DataMember(Order = 0)]
			public int Port;

			[DataMember(Order = 0)]
			public string User;

			[DataMember(Order = 0)]
			public ServerPasswordDataContract Password;

			[DataMember(Order = 0)]
			public bool Connect;

			[DataMember(Order = 0)]
			public bool RememberPassword;

			[DataMember(Order = 0)]
			public bool ShuffleResources;

			[DataMember(Order = 1)]
			public bool Multicast;

			[DataMember(Order = 2)]
			public string MirroringServerConnectionString;

			[DataMember(Order = 3)]
			public System.Guid Identifier;

			[DataMember(Order = 4)]
			public string UserDomain;

			[DataMember(Order = 5)]
			public string TimeZone;

			[DataMember(Order = 6)]
			public List<string> RecordingServerHosts;

			[DataMember(Order = 7)]
			public string CloudClientToken;

			[DataMember(Order = 7)]
			public string CloudServerId;

			[DataMember(Order = 7)]
			public string CloudClientTokenName;

			[DataMember(Order = 8)]
			public int CloudClientMode;

			[DataMember(Order = 8)]
			public int CloudClientReverseConnectionPort;

			[DataMember(Order = 8)]
			public int CloudClientReverseConnectionExternalPort;

			[DataMember(Order = 9)]
			public int AuthMethod;

			[DataMember(Order = 10)]
			public int LastAuth20ClientProviderIdentifier;

			[DataMember(Order = 11)]
			public System.Guid InternalIdentifier;

			[DataMember(Order = 12)]
			public bool IsPasswordEncrypted;

			public ServerDataContract()
			{
				Initialize();
			}

			private void Initialize()
			{
				Title = string.Empty;
				Host = string.Empty;
				// A server record read without a Port member keeps 60554 rather than 0.
				Port = 60554;
				User = string.Empty;
				// Password is a nested contract, so after Initialize callers can read its fields
				// without a null check unless stored data explicitly holds null.
				Password = new ServerPasswordDataContract();
				Multicast = false;
				MirroringServerConnectionString = string.Empty;
				Identifier = System.Guid.Empty;
				UserDomain = string.Empty;
				TimeZone = string.Empty;
				RecordingServerHosts = new List<string>();
				CloudClientToken = string.Empty;
				CloudServerId = string.Empty;
				CloudClientTokenName = string.Empty;
				CloudClientMode = 0;
				CloudClientReverseConnectionPort = 0;
				CloudClientReverseConnectionExternalPort = 0;
				AuthMethod = 0;
				LastAuth20ClientProviderIdentifier = 0;
				InternalIdentifier = System.Guid.Empty;
				// Defaults to true, so a stored server lacking this member counts as holding an
				// encrypted password; Connect, RememberPassword and ShuffleResources are not set
				// here and stay false.
				IsPasswordEncrypted = true;
			}

			[OnDeserializing]
			private void OnDeserializing(StreamingContext context)
			{
				Initialize();
			}
		}

		[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
		public class LayoutSequenceItemDataContract
		{
			[DataMember(Order = 0)]
			public int LayoutIdentifier;

			[DataMember(Order = 0)]
			public System.Guid LayoutServerIdentifier;

			[DataMember(Order = 0)]
			public string LayoutTitle;

			[DataMember(Order = 0)]
			public int Pause;

			public LayoutSequenceItemDataContract()
			{
				Initialize();
			}

			private void Initialize()
			{
				LayoutTitle = string.Empty;
				// A sequence item read without a Pause member keeps 15; LayoutIdentifier stays 0
				// and LayoutServerIdentifier stays empty.
				Pause = 15;
			}

			[OnDeserializing]
			private void OnDeserializing(StreamingContext context)
			{
				Initialize();
			}
		}

		[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
		public class LayoutSequenceDataContract
		{
			[DataMember(Order = 0)]
			public int Identifier;

			[DataMember(Order = 0)]
			public string Title;

			[DataMember(Order = 0)]
			public List<LayoutSequenceItemDataContract> Items;

			public LayoutSequenceDataContract()
			{
				Initialize();
			}

			private void Initialize()
			{
				Title = string.Empty;
				Items = new List<LayoutSequenceItemDataContract>();
			}

			[OnDeserializing]
			private void OnDeserializing(StreamingContext context)
			{
				Initialize();
			}
		}

		[DataMember(Order = 0)]
		public int LastLocalResourceIdenfier;

		[DataMember(Order = 0)]
		public List<ServerDataContract> Servers;

		/// <summary>
		/// Each layout is kept as its own DataContractsStorage, a container of contracts, rather
		/// than as one fixed contract type.
		/// </summary>
		[DataMember(Order = 0)]
		public List<DataContractsStorage> Layouts;

		[DataMember(Order = 0)]
		public List<LayoutSequenceDataContract> LayoutSequences;

		[DataMember(Order = 1)]
		public List<TimeSeriesDatabaseQueryDataContract> TimeSeriesDatabaseQueries;

		public ResourcesServicePersistentDataContract()
		{
			Initialize();
		}

		private void Initialize()
		{
			// A stored record without this member starts counting from 1000.
			LastLocalResourceIdenfier = 1000;
			Servers = new List<ServerDataContract>();
			Layouts = new List<DataContractsStorage>();
			LayoutSequences = new List<LayoutSequenceDataContract>();
			TimeSeriesDatabaseQueries = new List<TimeSeriesDatabaseQueryDataContract>();
		}

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			Initialize();
		}
	}
}
