/*
 * Builds Tag lists: CreateList returns an empty list as object, and AddToList fills one Tag from a
 * VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class TagListParser : IObjectListDataParser
{
	/// <summary>
	/// Never set here, so it is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Tag;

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
		return new List<Tag>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Needs a List<Tag>.
		List<Tag> list2 = (List<Tag>)list;
		Tag tag = new Tag();
		((TagCore)tag).SetAsVariant(v);
		((TagCore)tag).DatabaseType = Type;
		list2.Add(tag);
		return tag;
	}
}
