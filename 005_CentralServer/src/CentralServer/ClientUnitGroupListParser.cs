/*
 * Turns native VARIANT values into ClientUnitGroup objects: CreateList makes the empty list,
 * passed around as object, and each AddToList call fills one group, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ClientUnitGroupListParser : IObjectListDataParser
{
	/// <summary>
	/// Stays false; no member here sets it.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ClientUnitGroup;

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
		return new List<ClientUnitGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Throws InvalidCastException for any list that is not a List<ClientUnitGroup>.
		List<ClientUnitGroup> list2 = (List<ClientUnitGroup>)list;
		ClientUnitGroup clientUnitGroup = new ClientUnitGroup();
		((ClientUnitGroupCore)clientUnitGroup).SetAsVariant(v);
		((ClientUnitGroupCore)clientUnitGroup).DatabaseType = Type;
		list2.Add(clientUnitGroup);
		return clientUnitGroup;
	}
}
