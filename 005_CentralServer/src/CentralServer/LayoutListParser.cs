/*
 * Builds Layout objects from native VARIANT records. AddToList casts the object from CreateList
 * back to List<Layout>, fills a new layout, sets its DatabaseType and appends it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for layout records; AddToList needs the list returned by CreateList.
/// </summary>
internal class LayoutListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Layout;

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
		return new List<Layout>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast throws InvalidCastException for a list not made by CreateList.
		List<Layout> list2 = (List<Layout>)list;
		Layout layout = new Layout();
		layout.SetAsVariant(v);
		layout.DatabaseType = Type;
		list2.Add(layout);
		return layout;
	}
}
