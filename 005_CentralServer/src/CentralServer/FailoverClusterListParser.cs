/*
 * Loads FailoverCluster objects from native VARIANT records. GetCSObjectType always answers
 * FailoverCluster and CreateList supplies the empty typed list. Each AddToList call fills one
 * cluster, sets its DatabaseType, appends it and returns it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for failover cluster records; AddToList needs the list returned by CreateList.
/// </summary>
internal class FailoverClusterListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.FailoverCluster;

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
		return new List<FailoverCluster>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The list must be the one CreateList made; another type throws InvalidCastException.
		List<FailoverCluster> list2 = (List<FailoverCluster>)list;
		FailoverCluster failoverCluster = new FailoverCluster();
		failoverCluster.SetAsVariant(v);
		failoverCluster.DatabaseType = Type;
		list2.Add(failoverCluster);
		return failoverCluster;
	}
}
