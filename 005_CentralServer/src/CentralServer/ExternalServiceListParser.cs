/*
 * Gathers ExternalService objects from native VARIANT records into the list CreateList returns.
 * Each AddToList call fills a new service through SetAsVariant, sets its DatabaseType and appends
 * it, so list order follows call order.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for external service records; AddToList needs the list returned by CreateList.
/// </summary>
internal class ExternalServiceListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ExternalService;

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
		return new List<ExternalService>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Throws InvalidCastException unless the list came from this parser's CreateList.
		List<ExternalService> list2 = (List<ExternalService>)list;
		ExternalService externalService = new ExternalService();
		externalService.SetAsVariant(v);
		externalService.DatabaseType = Type;
		list2.Add(externalService);
		return externalService;
	}
}
