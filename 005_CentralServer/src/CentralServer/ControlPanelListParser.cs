/*
 * Builds ControlPanel lists: CreateList returns an empty list as object, and AddToList loads one
 * panel per call from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ControlPanelListParser : IObjectListDataParser
{
	/// <summary>
	/// Not assigned here; HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ControlPanel;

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
		return new List<ControlPanel>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Expects a List<ControlPanel>, such as CreateList returns.
		List<ControlPanel> list2 = (List<ControlPanel>)list;
		ControlPanel controlPanel = new ControlPanel();
		((ControlPanelBase)controlPanel).SetAsVariant(v);
		((ControlPanelBase)controlPanel).DatabaseType = Type;
		list2.Add(controlPanel);
		return controlPanel;
	}
}
