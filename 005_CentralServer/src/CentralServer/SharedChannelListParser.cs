/*
 * Builds SharedChannel objects from native variant records. CreateList supplies an empty
 * List<SharedChannel>, and AddToList fills a new channel from the variant, sets its DatabaseType,
 * appends it and returns it. GetCSObjectType reports SharedChannel.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for shared channel records; AddToList needs the list returned by CreateList.
/// </summary>
internal class SharedChannelListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.SharedChannel;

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
		return new List<SharedChannel>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Needs the list from CreateList: another type throws InvalidCastException here, and null
		// throws at Add.
		List<SharedChannel> list2 = (List<SharedChannel>)list;
		SharedChannel sharedChannel = new SharedChannel();
		sharedChannel.SetAsVariant(v);
		sharedChannel.DatabaseType = Type;
		list2.Add(sharedChannel);
		return sharedChannel;
	}
}
