/*
 * Turns native VARIANT records into GsmModem objects. CreateList gives an empty List<GsmModem> as
 * an object, and each AddToList call adds one filled modem with its DatabaseType set and returns
 * it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for gsm modem records; AddToList needs the list returned by CreateList.
/// </summary>
internal class GsmModemListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.GsmModem;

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
		return new List<GsmModem>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any list other than a List<GsmModem> throws InvalidCastException here.
		List<GsmModem> list2 = (List<GsmModem>)list;
		GsmModem gsmModem = new GsmModem();
		gsmModem.SetAsVariant(v);
		gsmModem.DatabaseType = Type;
		list2.Add(gsmModem);
		return gsmModem;
	}
}
