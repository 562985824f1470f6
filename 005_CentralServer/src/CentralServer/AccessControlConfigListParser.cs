/*
 * Builds AccessControlConfig objects from VARIANT records: CreateList makes the empty list, and
 * each AddToList call fills one object and appends it to that list.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for access control config records; AddToList needs the list returned by CreateList.
/// </summary>
internal class AccessControlConfigListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.AccessControl;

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
		return new List<AccessControlConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list not made by CreateList fails this cast with InvalidCastException.
		List<AccessControlConfig> list2 = (List<AccessControlConfig>)list;
		AccessControlConfig accessControlConfig = new AccessControlConfig();
		accessControlConfig.SetAsVariant(v);
		accessControlConfig.DatabaseType = Type;
		list2.Add(accessControlConfig);
		// Returned as well as stored, so the caller can use the new entry directly.
		return accessControlConfig;
	}
}
