/*
 * Reads user button group records. CreateList makes the empty List<UserButtonGroup>, and AddToList
 * fills a new UserButtonGroup from the variant, sets its DatabaseType, appends it and returns it.
 * GetCSObjectType reports UserButtonGroup.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for user button group records; AddToList needs the list returned by CreateList.
/// </summary>
internal class UserButtonGroupListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.UserButtonGroup;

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
		return new List<UserButtonGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any list not made by CreateList throws InvalidCastException at this cast; a null list
		// throws at Add.
		List<UserButtonGroup> list2 = (List<UserButtonGroup>)list;
		UserButtonGroup userButtonGroup = new UserButtonGroup();
		userButtonGroup.SetAsVariant(v);
		userButtonGroup.DatabaseType = Type;
		list2.Add(userButtonGroup);
		return userButtonGroup;
	}
}
