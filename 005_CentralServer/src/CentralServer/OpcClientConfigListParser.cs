/*
 * Builds OpcClientConfig lists under CSObjectTypes.OpcClient: CreateList returns an empty list as
 * object, and AddToList fills one config from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class OpcClientConfigListParser : IObjectListDataParser
{
	/// <summary>
	/// Stays false; nothing here assigns it.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.OpcClient;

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
		return new List<OpcClientConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Throws unless list is a List<OpcClientConfig>.
		List<OpcClientConfig> list2 = (List<OpcClientConfig>)list;
		OpcClientConfig opcClientConfig = new OpcClientConfig();
		((OpcClientConfigBase)opcClientConfig).SetAsVariant(v);
		((OpcClientConfigBase)opcClientConfig).DatabaseType = Type;
		list2.Add(opcClientConfig);
		return opcClientConfig;
	}
}
