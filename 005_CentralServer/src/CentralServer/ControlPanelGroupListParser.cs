/*
 * Supplies ControlPanelGroup lists through IObjectListDataParser: CreateList returns an empty list
 * as object, and AddToList fills one group from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ControlPanelGroupListParser : IObjectListDataParser
{
	/// <summary>
	/// Unassigned in this class, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ControlPanelGroup;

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
		return new List<ControlPanelGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list not created as List<ControlPanelGroup> makes this cast throw.
		List<ControlPanelGroup> list2 = (List<ControlPanelGroup>)list;
		ControlPanelGroup controlPanelGroup = new ControlPanelGroup();
		((ControlPanelGroupBase)controlPanelGroup).SetAsVariant(v);
		((ControlPanelGroupBase)controlPanelGroup).DatabaseType = Type;
		list2.Add(controlPanelGroup);
		return controlPanelGroup;
	}
}
