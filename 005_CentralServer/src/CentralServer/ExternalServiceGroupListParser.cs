/*
 * Builds ExternalServiceGroup objects from native VARIANT records. CreateList returns an empty
 * List<ExternalServiceGroup> typed as object, and AddToList fills one new group per record, sets
 * its DatabaseType, appends it and returns it to the caller.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for external service group records; AddToList needs the list returned by CreateList.
/// </summary>
internal class ExternalServiceGroupListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ExternalServiceGroup;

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
		return new List<ExternalServiceGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list of another element type throws InvalidCastException before any group is created.
		List<ExternalServiceGroup> list2 = (List<ExternalServiceGroup>)list;
		ExternalServiceGroup externalServiceGroup = new ExternalServiceGroup();
		externalServiceGroup.SetAsVariant(v);
		externalServiceGroup.DatabaseType = Type;
		list2.Add(externalServiceGroup);
		return externalServiceGroup;
	}
}
