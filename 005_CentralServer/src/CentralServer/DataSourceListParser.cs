/*
 * Fills a List<DataSource> from VARIANT records: the caller takes the empty list from CreateList
 * and hands it back to AddToList once per record.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for data source records; AddToList needs the list returned by CreateList.
/// </summary>
internal class DataSourceListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.DataSource;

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
		// Returned as object; AddToList casts it back, so only this List<DataSource> may be passed
		// in there.
		return new List<DataSource>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		List<DataSource> list2 = (List<DataSource>)list;
		DataSource dataSource = new DataSource();
		dataSource.SetAsVariant(v);
		dataSource.DatabaseType = Type;
		list2.Add(dataSource);
		return dataSource;
	}
}
