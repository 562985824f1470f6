/*
 * Builds ControlPanelItem lists: CreateList gives an empty list typed as object, and each
 * AddToList call reads one item from a VARIANT, records the database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ControlPanelItemListParser : IObjectListDataParser
{
	/// <summary>
	/// Nothing in this class sets it, so it reads false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ControlPanelItem;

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
		return new List<ControlPanelItem>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Fails with InvalidCastException unless given a List<ControlPanelItem>.
		List<ControlPanelItem> list2 = (List<ControlPanelItem>)list;
		ControlPanelItem controlPanelItem = new ControlPanelItem();
		((ControlPanelItemBase)controlPanelItem).SetAsVariant(v);
		((ControlPanelItemBase)controlPanelItem).DatabaseType = Type;
		list2.Add(controlPanelItem);
		return controlPanelItem;
	}
}
