/*
 * Reads security partition records. CreateList returns an empty List<SecurityPartitionConfig>.
 * Each AddToList call builds one SecurityPartitionConfig from the variant, sets its DatabaseType,
 * adds it to that list and returns it. GetCSObjectType reports the fixed type Partition.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for security partition config records; AddToList needs the list returned by CreateList.
/// </summary>
internal class SecurityPartitionConfigListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Partition;

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool HasRemoved()
	{
		return hasRemoved_;
	}

	public override CSObjectTypes GetCSObjectType()
	{
		return classObjectType_;
	}

	public override object CreateList()
	{
		return new List<SecurityPartitionConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The list must be the one CreateList made: another type throws InvalidCastException on
		// this cast, and null throws when Add runs.
		List<SecurityPartitionConfig> list2 = (List<SecurityPartitionConfig>)list;
		SecurityPartitionConfig securityPartitionConfig = new SecurityPartitionConfig();
		securityPartitionConfig.SetAsVariant(v);
		securityPartitionConfig.DatabaseType = Type;
		list2.Add(securityPartitionConfig);
		return securityPartitionConfig;
	}
}
