/*
 * Builds AuthNotification lists for IObjectListDataParser: CreateList hands out an empty list as
 * object, and each AddToList call loads one item from a VARIANT, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class AuthNotificationListParser : IObjectListDataParser
{
	/// <summary>
	/// Nothing here assigns it, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.AuthNotification;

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
		return new List<AuthNotification>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any list other than a List<AuthNotification> fails this cast.
		List<AuthNotification> list2 = (List<AuthNotification>)list;
		AuthNotification authNotification = new AuthNotification();
		((AuthNotificationObject)authNotification).SetAsVariant(v);
		((AuthNotificationObject)authNotification).DatabaseType = Type;
		list2.Add(authNotification);
		return authNotification;
	}
}
