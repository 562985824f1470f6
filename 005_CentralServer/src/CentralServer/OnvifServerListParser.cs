/*
 * Creates a typed List<OnvifServer> for a read, and for each variant record passed to AddToList
 * builds one OnvifServer, loads it from the variant, tags its database type and appends it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for onvif server records; AddToList needs the list returned by CreateList.
/// </summary>
internal class OnvifServerListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.OnvifServer;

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
		return new List<OnvifServer>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast throws InvalidCastException if the list came from another parser, such as a
		// List<OnvifServerChannel>.
		List<OnvifServer> list2 = (List<OnvifServer>)list;
		OnvifServer onvifServer = new OnvifServer();
		onvifServer.SetAsVariant(v);
		onvifServer.DatabaseType = Type;
		list2.Add(onvifServer);
		return onvifServer;
	}
}
