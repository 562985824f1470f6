/*
 * Builds OnvifServerChannel objects from variant records: CreateList returns an empty
 * List<OnvifServerChannel>, and AddToList fills a new channel from the variant, sets its
 * DatabaseType and appends it before returning it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for onvif server channel records; AddToList needs the list returned by CreateList.
/// </summary>
internal class OnvifServerChannelListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.OnvifServerChannel;

	/// <summary>
	/// The return value is marshalled as a single byte, so native callers read a one-byte bool
	/// rather than a four-byte Win32 BOOL.
	/// </summary>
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
		return new List<OnvifServerChannel>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		List<OnvifServerChannel> list2 = (List<OnvifServerChannel>)list;
		OnvifServerChannel onvifServerChannel = new OnvifServerChannel();
		onvifServerChannel.SetAsVariant(v);
		onvifServerChannel.DatabaseType = Type;
		list2.Add(onvifServerChannel);
		return onvifServerChannel;
	}
}
