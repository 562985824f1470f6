/*
 * Turns native variants into VcaCounter objects. CreateList returns the empty List<VcaCounter>;
 * AddToList fills one counter, sets its DatabaseType, appends it and returns it. GetCSObjectType
 * reports VcaCounter.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for vca counter records; AddToList needs the list returned by CreateList.
/// </summary>
internal class VcaCounterListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.VcaCounter;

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
		return new List<VcaCounter>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list of another type throws InvalidCastException here; a null list throws at Add.
		List<VcaCounter> list2 = (List<VcaCounter>)list;
		VcaCounter vcaCounter = new VcaCounter();
		vcaCounter.SetAsVariant(v);
		vcaCounter.DatabaseType = Type;
		list2.Add(vcaCounter);
		return vcaCounter;
	}
}
