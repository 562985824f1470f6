/*
 * Builds StorageDirectory lists: CreateList returns an empty list as object, and each AddToList
 * call fills one directory from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class StorageDirectoryListParser : IObjectListDataParser
{
	/// <summary>
	/// Never assigned here, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.StorageDirectory;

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
		return new List<StorageDirectory>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any list other than List<StorageDirectory> fails this cast.
		List<StorageDirectory> list2 = (List<StorageDirectory>)list;
		StorageDirectory storageDirectory = new StorageDirectory();
		storageDirectory.SetAsVariant(v);
		storageDirectory.DatabaseType = Type;
		list2.Add(storageDirectory);
		return storageDirectory;
	}
}
