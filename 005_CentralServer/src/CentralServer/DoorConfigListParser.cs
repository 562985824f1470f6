/*
 * Reads VARIANT records into DoorConfig objects; CreateList supplies the List<DoorConfig> that
 * every later AddToList call appends to, one object per record.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for door config records; AddToList needs the list returned by CreateList.
/// </summary>
internal class DoorConfigListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Door;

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
		return new List<DoorConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A null list passes this cast, and the Add below then throws NullReferenceException.
		List<DoorConfig> list2 = (List<DoorConfig>)list;
		DoorConfig doorConfig = new DoorConfig();
		// Reads the record's fields from the VARIANT before DatabaseType is set.
		doorConfig.SetAsVariant(v);
		doorConfig.DatabaseType = Type;
		list2.Add(doorConfig);
		return doorConfig;
	}
}
