/*
 * Builds ResourceIcon lists: CreateList returns an empty list as object, and AddToList fills one
 * icon from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ResourceIconListParser : IObjectListDataParser
{
	/// <summary>
	/// No member sets it, so it is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ResourceIcon;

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
		return new List<ResourceIcon>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Requires a List<ResourceIcon>, or the cast throws.
		List<ResourceIcon> list2 = (List<ResourceIcon>)list;
		ResourceIcon resourceIcon = new ResourceIcon();
		resourceIcon.SetAsVariant(v);
		resourceIcon.DatabaseType = Type;
		list2.Add(resourceIcon);
		return resourceIcon;
	}
}
