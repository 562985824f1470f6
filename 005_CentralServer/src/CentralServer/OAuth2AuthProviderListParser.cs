/*
 * Builds OAuth2AuthProvider lists for IObjectListDataParser: CreateList returns an empty list as
 * object, and each AddToList call fills one provider from a VARIANT, sets its database type and
 * appends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CentralServer;

namespace CentralServer;

internal class OAuth2AuthProviderListParser : IObjectListDataParser
{
	/// <summary>
	/// No member here sets it, so HasRemoved returns false.
	/// </summary>
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.OAuth2AuthProvider;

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
		return new List<OAuth2AuthProvider>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The list must be a List<OAuth2AuthProvider>, or the cast throws.
		List<OAuth2AuthProvider> list2 = (List<OAuth2AuthProvider>)list;
		OAuth2AuthProvider oAuth2AuthProvider = new OAuth2AuthProvider();
		((OAuth2ProviderObject)oAuth2AuthProvider).SetAsVariant(v);
		((OAuth2ProviderObject)oAuth2AuthProvider).DatabaseType = Type;
		list2.Add(oAuth2AuthProvider);
		return oAuth2AuthProvider;
	}
}
