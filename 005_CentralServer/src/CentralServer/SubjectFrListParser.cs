/*
 * Builds SubjectFr lists: CreateList returns an empty list as object, and each AddToList call
 * fills one item from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class SubjectFrListParser : IObjectListDataParser
{
	/// <summary>
	/// Not set here, so it stays false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.SubjectFr;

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
		return new List<SubjectFr>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Needs a List<SubjectFr>, such as CreateList returns.
		List<SubjectFr> list2 = (List<SubjectFr>)list;
		SubjectFr subjectFr = new SubjectFr();
		((SubjectFrObject)subjectFr).SetAsVariant(v);
		((SubjectFrObject)subjectFr).DatabaseType = Type;
		list2.Add(subjectFr);
		return subjectFr;
	}
}
