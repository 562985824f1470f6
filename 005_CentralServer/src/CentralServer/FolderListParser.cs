/*
 * Builds Folder lists: CreateList returns an empty list as object, and AddToList fills one Folder
 * from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class FolderListParser : IObjectListDataParser
{
	/// <summary>
	/// Never set here, so HasRemoved is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Folder;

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
		return new List<Folder>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Needs a List<Folder>, or this cast throws.
		List<Folder> list2 = (List<Folder>)list;
		Folder folder = new Folder();
		((FolderObjectBase)folder).SetAsVariant(v);
		((FolderObjectBase)folder).DatabaseType = Type;
		list2.Add(folder);
		return folder;
	}
}
