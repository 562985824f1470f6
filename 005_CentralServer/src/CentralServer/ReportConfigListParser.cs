/*
 * Builds ReportConfig objects from native variant records: CreateList supplies the empty typed
 * list, and each AddToList call fills a new ReportConfig from the variant, sets its DatabaseType
 * and appends it; GetCSObjectType reports Report.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for report config records; AddToList needs the list returned by CreateList.
/// </summary>
internal class ReportConfigListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.Report;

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
		return new List<ReportConfig>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list not made by CreateList makes this cast throw InvalidCastException; a null list
		// fails at Add instead.
		List<ReportConfig> list2 = (List<ReportConfig>)list;
		ReportConfig reportConfig = new ReportConfig();
		reportConfig.SetAsVariant(v);
		reportConfig.DatabaseType = Type;
		list2.Add(reportConfig);
		return reportConfig;
	}
}
