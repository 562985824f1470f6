/*
 * Reads EventSchedule objects from native VARIANT records into a list created by CreateList.
 * GetCSObjectType always reports EventSchedule, and AddToList appends each new item after
 * SetAsVariant and the DatabaseType are applied.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for event schedule records; AddToList needs the list returned by CreateList.
/// </summary>
internal class EventScheduleListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.EventSchedule;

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
		return new List<EventSchedule>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Needs the List<EventSchedule> from CreateList; anything else throws
		// InvalidCastException.
		List<EventSchedule> list2 = (List<EventSchedule>)list;
		EventSchedule eventSchedule = new EventSchedule();
		eventSchedule.SetAsVariant(v);
		eventSchedule.DatabaseType = Type;
		list2.Add(eventSchedule);
		return eventSchedule;
	}
}
