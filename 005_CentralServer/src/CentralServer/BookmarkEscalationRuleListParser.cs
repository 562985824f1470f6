/*
 * Builds BookmarkEscalationRule lists for IObjectListDataParser: CreateList returns an empty list
 * as object, and each AddToList call fills one rule from a VARIANT, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class BookmarkEscalationRuleListParser : IObjectListDataParser
{
	/// <summary>
	/// No member writes it, so HasRemoved yields false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.BookmarkEscalationRule;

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
		return new List<BookmarkEscalationRule>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Casting back requires a List<BookmarkEscalationRule>; a null list passes the cast but
		// fails at Add.
		List<BookmarkEscalationRule> list2 = (List<BookmarkEscalationRule>)list;
		BookmarkEscalationRule bookmarkEscalationRule = new BookmarkEscalationRule();
		((BookmarkEscalationRuleBase)bookmarkEscalationRule).SetAsVariant(v);
		((BookmarkEscalationRuleBase)bookmarkEscalationRule).DatabaseType = Type;
		list2.Add(bookmarkEscalationRule);
		return bookmarkEscalationRule;
	}
}
