/*
 * Reads user profile records into UserProfile objects. CreateList makes the empty
 * List<UserProfile>, and each AddToList call fills a profile from the variant, sets its
 * DatabaseType, appends it and returns it. GetCSObjectType reports UserProfile.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for user profile records; AddToList needs the list returned by CreateList.
/// </summary>
internal class UserProfileListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.UserProfile;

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
		return new List<UserProfile>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// The cast throws InvalidCastException unless the list came from CreateList; null fails at
		// Add.
		List<UserProfile> list2 = (List<UserProfile>)list;
		UserProfile userProfile = new UserProfile();
		userProfile.SetAsVariant(v);
		userProfile.DatabaseType = Type;
		list2.Add(userProfile);
		return userProfile;
	}
}
