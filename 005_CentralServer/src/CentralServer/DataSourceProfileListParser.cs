/*
 * Converts VARIANT records into DataSourceProfile objects: each AddToList call reads one record
 * into a new object, stamps its database type and appends it to the list CreateList made.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for data source profile records; AddToList needs the list returned by CreateList.
/// </summary>
internal class DataSourceProfileListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.DataSourceProfile;

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool HasRemoved()
	{
		return hasRemoved_;
	}

	/// <summary>
	/// The type tag is set by the field initializer and never changed, and it marks this parser as
	/// the one for data source profile records.
	/// </summary>
	public override CSObjectTypes GetCSObjectType()
	{
		return classObjectType_;
	}

	public override object CreateList()
	{
		return new List<DataSourceProfile>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		List<DataSourceProfile> list2 = (List<DataSourceProfile>)list;
		DataSourceProfile dataSourceProfile = new DataSourceProfile();
		dataSourceProfile.SetAsVariant(v);
		dataSourceProfile.DatabaseType = Type;
		list2.Add(dataSourceProfile);
		return dataSourceProfile;
	}
}
