/*
 * Turns native variant records into SecurityOutputConfig objects. CreateList hands out an empty
 * List<SecurityOutputConfig>, and AddToList casts that list back, fills a new config from the
 * variant, stamps the DatabaseType and appends it. GetCSObjectType always answers Output.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for security output config records; AddToList needs the list returned by CreateList.
/// </summary>
internal class SecurityOutputConfigListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Output;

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
		return new List<SecurityOutputConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any other list type throws InvalidCastException here, and a null list passes the cast
		// but throws at Add.
		List<SecurityOutputConfig> list2 = (List<SecurityOutputConfig>)list;
		SecurityOutputConfig securityOutputConfig = new SecurityOutputConfig();
		securityOutputConfig.SetAsVariant(v);
		securityOutputConfig.DatabaseType = Type;
		list2.Add(securityOutputConfig);
		return securityOutputConfig;
	}
}
