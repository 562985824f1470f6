/*
 * Reads visual group records into VisualGroup objects. CreateList makes the empty
 * List<VisualGroup>, and each AddToList call fills a group from the variant, sets its
 * DatabaseType, appends it and returns it. GetCSObjectType reports VisualGroup.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for visual group records; AddToList needs the list returned by CreateList.
/// </summary>
internal class VisualGroupListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.VisualGroup;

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
		return new List<VisualGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast throws InvalidCastException unless the list came from CreateList; null fails at
		// Add.
		List<VisualGroup> list2 = (List<VisualGroup>)list;
		VisualGroup visualGroup = new VisualGroup();
		visualGroup.SetAsVariant(v);
		visualGroup.DatabaseType = Type;
		list2.Add(visualGroup);
		return visualGroup;
	}
}
