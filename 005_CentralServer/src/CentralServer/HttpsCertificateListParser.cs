/*
 * Builds HttpsCertificate lists: CreateList returns an empty list as object, and AddToList fills
 * one certificate from a VARIANT, sets its database type and appends it; CertificateHelper can
 * then validate the items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class HttpsCertificateListParser : IObjectListDataParser
{
	/// <summary>
	/// No member assigns it, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.HttpsCertificate;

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
		return new List<HttpsCertificate>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Requires a List<HttpsCertificate>.
		List<HttpsCertificate> list2 = (List<HttpsCertificate>)list;
		HttpsCertificate httpsCertificate = new HttpsCertificate();
		((HttpsCertificateBase)httpsCertificate).SetAsVariant(v);
		((HttpsCertificateBase)httpsCertificate).DatabaseType = Type;
		list2.Add(httpsCertificate);
		return httpsCertificate;
	}
}
