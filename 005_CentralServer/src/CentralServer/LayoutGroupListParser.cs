/*
 * Reads LayoutGroup objects from native VARIANT records into a typed list. CreateList makes the
 * list, and each AddToList call fills one new group, sets its DatabaseType, appends it and returns
 * it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for layout group records; AddToList needs the list returned by CreateList.
/// </summary>
internal class LayoutGroupListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.LayoutGroup;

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
		return new List<LayoutGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list from another parser throws InvalidCastException.
		List<LayoutGroup> list2 = (List<LayoutGroup>)list;
		LayoutGroup layoutGroup = new LayoutGroup();
		layoutGroup.SetAsVariant(v);
		layoutGroup.DatabaseType = Type;
		list2.Add(layoutGroup);
		return layoutGroup;
	}
}
