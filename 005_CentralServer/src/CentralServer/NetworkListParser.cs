/*
 * Builds Network objects from variant records: CreateList supplies an empty List<Network>, and
 * AddToList fills a new Network from the variant, sets its database type and appends it to that
 * list before returning it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for network records; AddToList needs the list returned by CreateList.
/// </summary>
internal class NetworkListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Network;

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
		return new List<Network>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		List<Network> list2 = (List<Network>)list;
		Network network = new Network();
		network.SetAsVariant(v);
		network.DatabaseType = Type;
		list2.Add(network);
		return network;
	}
}
