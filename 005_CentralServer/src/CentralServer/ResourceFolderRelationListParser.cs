/*
 * Builds ResourceFolderRelation lists for IObjectListDataParser: CreateList returns an empty list
 * as object, and each AddToList call fills one relation from a VARIANT, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class ResourceFolderRelationListParser : IObjectListDataParser
{
	/// <summary>
	/// Nothing in this class sets it, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ResourceFolderRelation;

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
		return new List<ResourceFolderRelation>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Another list type throws here; a null list fails later at Add.
		List<ResourceFolderRelation> list2 = (List<ResourceFolderRelation>)list;
		ResourceFolderRelation resourceFolderRelation = new ResourceFolderRelation();
		((ResourceFolderRelationBase)resourceFolderRelation).SetAsVariant(v);
		((ResourceFolderRelationBase)resourceFolderRelation).DatabaseType = Type;
		list2.Add(resourceFolderRelation);
		return resourceFolderRelation;
	}
}
