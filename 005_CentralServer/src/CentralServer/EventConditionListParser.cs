/*
 * Collects EventCondition objects read from native VARIANT records. CreateList hands out an empty
 * typed list as an object. Each AddToList call fills one new item through SetAsVariant, sets its
 * DatabaseType, appends it and returns it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for event condition records; AddToList needs the list returned by CreateList.
/// </summary>
internal class EventConditionListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.EventCondition;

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
		return new List<EventCondition>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list that this parser's CreateList did not make throws InvalidCastException here.
		List<EventCondition> list2 = (List<EventCondition>)list;
		EventCondition eventCondition = new EventCondition();
		eventCondition.SetAsVariant(v);
		eventCondition.DatabaseType = Type;
		list2.Add(eventCondition);
		return eventCondition;
	}
}
