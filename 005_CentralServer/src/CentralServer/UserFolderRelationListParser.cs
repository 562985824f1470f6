/*
 * Builds UserFolderRelation lists for IObjectListDataParser: CreateList returns an empty list as
 * object, and each AddToList call fills one relation from a VARIANT, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class UserFolderRelationListParser : IObjectListDataParser
{
	/// <summary>
	/// Nothing here sets it, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.UserFolderRelation;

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
		return new List<UserFolderRelation>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Requires a List<UserFolderRelation>, or the cast throws.
		List<UserFolderRelation> list2 = (List<UserFolderRelation>)list;
		UserFolderRelation userFolderRelation = new UserFolderRelation();
		((UserFolderRelationBase)userFolderRelation).SetAsVariant(v);
		((UserFolderRelationBase)userFolderRelation).DatabaseType = Type;
		list2.Add(userFolderRelation);
		return userFolderRelation;
	}
}
