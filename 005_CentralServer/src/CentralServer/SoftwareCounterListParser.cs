/*
 * Turns native variant records into SoftwareCounter objects. CreateList returns an empty
 * List<SoftwareCounter>; each AddToList call fills one counter from the variant, sets its
 * DatabaseType, appends it and returns it. GetCSObjectType reports Counter.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for software counter records; AddToList needs the list returned by CreateList.
/// </summary>
internal class SoftwareCounterListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Counter;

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
		return new List<SoftwareCounter>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast throws InvalidCastException unless the list came from CreateList; a null list
		// gets through and fails at Add.
		List<SoftwareCounter> list2 = (List<SoftwareCounter>)list;
		SoftwareCounter softwareCounter = new SoftwareCounter();
		softwareCounter.SetAsVariant(v);
		softwareCounter.DatabaseType = Type;
		list2.Add(softwareCounter);
		return softwareCounter;
	}
}
