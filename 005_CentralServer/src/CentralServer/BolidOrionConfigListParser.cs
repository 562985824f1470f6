/*
 * Builds BolidOrionConfig lists, reported under CSObjectTypes.BolidOrion: CreateList returns an
 * empty list as object, and each AddToList call fills one item from a VARIANT and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class BolidOrionConfigListParser : IObjectListDataParser
{
	/// <summary>
	/// Left at false, as no member sets it.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.BolidOrion;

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
		return new List<BolidOrionConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The list must be a List<BolidOrionConfig>, like the one CreateList makes, or the cast
		// throws.
		List<BolidOrionConfig> list2 = (List<BolidOrionConfig>)list;
		BolidOrionConfig bolidOrionConfig = new BolidOrionConfig();
		((BolidOrionObjectBase)bolidOrionConfig).SetAsVariant(v);
		((BolidOrionObjectBase)bolidOrionConfig).DatabaseType = Type;
		list2.Add(bolidOrionConfig);
		return bolidOrionConfig;
	}
}
