/*
 * Fills a typed list with SecurityZoneConfig objects read from native variants. CreateList makes
 * the list, AddToList appends one filled, DatabaseType-tagged entry per call and returns it, and
 * GetCSObjectType gives Zone.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for security zone config records; AddToList needs the list returned by CreateList.
/// </summary>
internal class SecurityZoneConfigListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Zone;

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
		return new List<SecurityZoneConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast throws InvalidCastException for any list not made by CreateList; a null list
		// fails at Add.
		List<SecurityZoneConfig> list2 = (List<SecurityZoneConfig>)list;
		SecurityZoneConfig securityZoneConfig = new SecurityZoneConfig();
		securityZoneConfig.SetAsVariant(v);
		securityZoneConfig.DatabaseType = Type;
		list2.Add(securityZoneConfig);
		return securityZoneConfig;
	}
}
