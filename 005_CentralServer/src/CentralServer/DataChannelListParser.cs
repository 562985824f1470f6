/*
 * Builds DataChannel lists: CreateList gives an empty list as object, and each AddToList call
 * loads one channel from a VARIANT, sets its database type and appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class DataChannelListParser : IObjectListDataParser
{
	/// <summary>
	/// Never assigned here, so it stays false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.DataChannel;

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
		return new List<DataChannel>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The list must be a List<DataChannel>, or the cast throws.
		List<DataChannel> list2 = (List<DataChannel>)list;
		DataChannel dataChannel = new DataChannel();
		((DataChannelBase)dataChannel).SetAsVariant(v);
		((DataChannelBase)dataChannel).DatabaseType = Type;
		list2.Add(dataChannel);
		return dataChannel;
	}
}
