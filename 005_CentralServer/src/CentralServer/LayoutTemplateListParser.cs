/*
 * Collects LayoutTemplate objects read from native VARIANT records. GetCSObjectType always reports
 * LayoutTemplate and CreateList returns an empty typed list. Each AddToList call fills one
 * template, sets its DatabaseType, appends it and returns it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for layout template records; AddToList needs the list returned by CreateList.
/// </summary>
internal class LayoutTemplateListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.LayoutTemplate;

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
		return new List<LayoutTemplate>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Throws InvalidCastException if handed a list not made by CreateList here.
		List<LayoutTemplate> list2 = (List<LayoutTemplate>)list;
		LayoutTemplate layoutTemplate = new LayoutTemplate();
		layoutTemplate.SetAsVariant(v);
		layoutTemplate.DatabaseType = Type;
		list2.Add(layoutTemplate);
		return layoutTemplate;
	}
}
