/*
 * Builds TimeSeriesDatabase lists for IObjectListDataParser: CreateList returns an empty list as
 * object, and each AddToList call fills one entry from a VARIANT, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class TimeSeriesDatabaseListParser : IObjectListDataParser
{
	/// <summary>
	/// No member in this class assigns it, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.TimeSeriesDatabase;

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
		return new List<TimeSeriesDatabase>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Another list type makes this cast throw.
		List<TimeSeriesDatabase> list2 = (List<TimeSeriesDatabase>)list;
		TimeSeriesDatabase timeSeriesDatabase = new TimeSeriesDatabase();
		((TimeSeriesDatabaseObject)timeSeriesDatabase).SetAsVariant(v);
		((TimeSeriesDatabaseObject)timeSeriesDatabase).DatabaseType = Type;
		list2.Add(timeSeriesDatabase);
		return timeSeriesDatabase;
	}
}
