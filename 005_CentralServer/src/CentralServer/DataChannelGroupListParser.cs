/*
 * Builds DataChannelGroup lists for IObjectListDataParser: CreateList returns an empty list as
 * object, and each AddToList call fills one group from a VARIANT, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class DataChannelGroupListParser : IObjectListDataParser
{
	/// <summary>
	/// No member sets it, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.DataChannelGroup;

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
		return new List<DataChannelGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any other list type throws on this cast.
		List<DataChannelGroup> list2 = (List<DataChannelGroup>)list;
		DataChannelGroup dataChannelGroup = new DataChannelGroup();
		((DataChannelGroupObject)dataChannelGroup).SetAsVariant(v);
		((DataChannelGroupObject)dataChannelGroup).DatabaseType = Type;
		list2.Add(dataChannelGroup);
		return dataChannelGroup;
	}
}
