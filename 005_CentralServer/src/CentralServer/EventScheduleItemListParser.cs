/*
 * Turns native VARIANT records into EventScheduleItem objects held in one typed list. The caller
 * gets the list from CreateList, then passes it to AddToList once per record, which fills, tags
 * and appends a new item.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for event schedule item records; AddToList needs the list returned by CreateList.
/// </summary>
internal class EventScheduleItemListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.EventScheduleItem;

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
		return new List<EventScheduleItem>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast throws InvalidCastException for any list that CreateList here did not make.
		List<EventScheduleItem> list2 = (List<EventScheduleItem>)list;
		EventScheduleItem eventScheduleItem = new EventScheduleItem();
		eventScheduleItem.SetAsVariant(v);
		eventScheduleItem.DatabaseType = Type;
		list2.Add(eventScheduleItem);
		return eventScheduleItem;
	}
}
