/*
 * Turns native VARIANT records into MailServer objects in one list, which CreateList creates. Each
 * AddToList call then fills a new server with SetAsVariant, sets its DatabaseType, appends it and
 * returns it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for mail server records; AddToList needs the list returned by CreateList.
/// </summary>
internal class MailServerListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.MailServer;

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
		return new List<MailServer>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast needs the List<MailServer> from CreateList; anything else throws
		// InvalidCastException.
		List<MailServer> list2 = (List<MailServer>)list;
		MailServer mailServer = new MailServer();
		mailServer.SetAsVariant(v);
		mailServer.DatabaseType = Type;
		list2.Add(mailServer);
		return mailServer;
	}
}
