/*
 * Builds SubjectLpr lists: CreateList returns an empty list as object, and each AddToList call
 * fills one item from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class SubjectLprListParser : IObjectListDataParser
{
	/// <summary>
	/// No member assigns it; HasRemoved is false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.SubjectLpr;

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
		return new List<SubjectLpr>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Throws unless list is a List<SubjectLpr>.
		List<SubjectLpr> list2 = (List<SubjectLpr>)list;
		SubjectLpr subjectLpr = new SubjectLpr();
		((SubjectLprObject)subjectLpr).SetAsVariant(v);
		((SubjectLprObject)subjectLpr).DatabaseType = Type;
		list2.Add(subjectLpr);
		return subjectLpr;
	}
}
