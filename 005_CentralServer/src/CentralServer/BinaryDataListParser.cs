/*
 * Turns VARIANT records into BinaryData objects, collected in the List<BinaryData> that CreateList
 * returns and that each AddToList call appends one object to.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for binary data records; AddToList needs the list returned by CreateList.
/// </summary>
internal class BinaryDataListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.BinaryData;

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
		return new List<BinaryData>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		List<BinaryData> list2 = (List<BinaryData>)list;
		BinaryData binaryData = new BinaryData();
		// The object's fields come from the VARIANT first; the database type passed in is recorded
		// after.
		binaryData.SetAsVariant(v);
		binaryData.DatabaseType = Type;
		list2.Add(binaryData);
		return binaryData;
	}
}
