/*
 * Reads server storage records into ServerStorage objects. CreateList makes the empty
 * List<ServerStorage>; AddToList fills one object from the variant, sets its DatabaseType, appends
 * it and returns it. GetCSObjectType reports ServerStorage.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for server storage records; AddToList needs the list returned by CreateList.
/// </summary>
internal class ServerStorageListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ServerStorage;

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
		return new List<ServerStorage>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list of another type throws InvalidCastException at this cast; a null list throws at
		// Add.
		List<ServerStorage> list2 = (List<ServerStorage>)list;
		ServerStorage serverStorage = new ServerStorage();
		serverStorage.SetAsVariant(v);
		serverStorage.DatabaseType = Type;
		list2.Add(serverStorage);
		return serverStorage;
	}
}
