/*
 * Builds ExternalDatabase lists: CreateList returns an empty list as object, and AddToList reads
 * one entry from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ExternalDatabaseListParser : IObjectListDataParser
{
	/// <summary>
	/// Kept at false because no member here assigns it.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ExternalDatabase;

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
		return new List<ExternalDatabase>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Throws InvalidCastException unless list is a List<ExternalDatabase>.
		List<ExternalDatabase> list2 = (List<ExternalDatabase>)list;
		ExternalDatabase externalDatabase = new ExternalDatabase();
		externalDatabase.SetAsVariant(v);
		externalDatabase.DatabaseType = Type;
		list2.Add(externalDatabase);
		return externalDatabase;
	}
}
