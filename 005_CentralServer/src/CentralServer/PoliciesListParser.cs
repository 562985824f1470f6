/*
 * Turns variant records into Policies objects: CreateList gives an empty List<Policies>, and
 * AddToList loads one Policies from the variant, sets its database type and adds it to that list.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for policies records; AddToList needs the list returned by CreateList.
/// </summary>
internal class PoliciesListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	/// <summary>
	/// GetCSObjectType reports this fixed value, which ties the parser to Policies records.
	/// </summary>
	private CSObjectTypes classObjectType_ = CSObjectTypes.Policies;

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
		return new List<Policies>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		List<Policies> list2 = (List<Policies>)list;
		Policies policies = new Policies();
		policies.SetAsVariant(v);
		policies.DatabaseType = Type;
		list2.Add(policies);
		return policies;
	}
}
