/*
 * Builds DirectoryKey lists: CreateList returns an empty list as object, and AddToList fills one
 * key from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class DirectoryKeyListParser : IObjectListDataParser
{
	/// <summary>
	/// Nothing sets it here, so HasRemoved is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.DirectoryKey;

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
		return new List<DirectoryKey>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Needs a List<DirectoryKey>, as CreateList makes; otherwise the cast throws.
		List<DirectoryKey> list2 = (List<DirectoryKey>)list;
		DirectoryKey directoryKey = new DirectoryKey();
		directoryKey.SetAsVariant(v);
		directoryKey.DatabaseType = Type;
		list2.Add(directoryKey);
		return directoryKey;
	}
}
