/*
 * Builds Variable lists: CreateList returns an empty list as object, and each AddToList call fills
 * one Variable from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class VariableListParser : IObjectListDataParser
{
	/// <summary>
	/// Never assigned here, so it reads false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Variable;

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
		return new List<Variable>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Requires a List<Variable>.
		List<Variable> list2 = (List<Variable>)list;
		Variable variable = new Variable();
		((VariableObjectBase)variable).SetAsVariant(v);
		((VariableObjectBase)variable).DatabaseType = Type;
		list2.Add(variable);
		return variable;
	}
}
