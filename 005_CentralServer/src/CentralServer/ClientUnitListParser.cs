/*
 * Builds ClientUnit lists: CreateList returns an empty list as object, and AddToList fills one
 * ClientUnit from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ClientUnitListParser : IObjectListDataParser
{
	/// <summary>
	/// Never set here, so HasRemoved is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ClientUnit;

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
		return new List<ClientUnit>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Requires a List<ClientUnit>, as made by CreateList.
		List<ClientUnit> list2 = (List<ClientUnit>)list;
		ClientUnit clientUnit = new ClientUnit();
		((ClientUnitCore)clientUnit).SetAsVariant(v);
		((ClientUnitCore)clientUnit).DatabaseType = Type;
		list2.Add(clientUnit);
		return clientUnit;
	}
}
