/*
 * Builds QuickAccessItem lists: CreateList returns an empty list as object, and each AddToList
 * call fills one item from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class QuickAccessItemListParser : IObjectListDataParser
{
	/// <summary>
	/// Never assigned here, so HasRemoved is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.QuickAccessItem;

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
		return new List<QuickAccessItem>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Needs a List<QuickAccessItem>, as CreateList returns.
		List<QuickAccessItem> list2 = (List<QuickAccessItem>)list;
		QuickAccessItem quickAccessItem = new QuickAccessItem();
		quickAccessItem.SetAsVariant(v);
		quickAccessItem.DatabaseType = Type;
		list2.Add(quickAccessItem);
		return quickAccessItem;
	}
}
