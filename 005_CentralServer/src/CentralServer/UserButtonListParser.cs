/*
 * Builds UserButton objects from native variants. CreateList gives the empty List<UserButton>;
 * AddToList fills one button, sets its DatabaseType, appends it and returns it. GetCSObjectType
 * reports UserButton.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for user button records; AddToList needs the list returned by CreateList.
/// </summary>
internal class UserButtonListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.UserButton;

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
		return new List<UserButton>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Another list type throws InvalidCastException on this cast; a null list throws once Add
		// runs.
		List<UserButton> list2 = (List<UserButton>)list;
		UserButton userButton = new UserButton();
		userButton.SetAsVariant(v);
		userButton.DatabaseType = Type;
		list2.Add(userButton);
		return userButton;
	}
}
