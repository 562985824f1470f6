/*
 * Builds Indicator lists: CreateList returns an empty list as object, and each AddToList call
 * fills one Indicator from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class IndicatorListParser : IObjectListDataParser
{
	/// <summary>
	/// Not set anywhere here, so it is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Indicator;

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
		return new List<Indicator>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any other list type fails this cast.
		List<Indicator> list2 = (List<Indicator>)list;
		Indicator indicator = new Indicator();
		((CentralObjectBase2)indicator).SetAsVariant(v);
		((CentralObjectBase2)indicator).DatabaseType = Type;
		list2.Add(indicator);
		return indicator;
	}
}
