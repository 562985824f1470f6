/*
 * Reads video wall group records. CreateList supplies an empty List<VideoWallGroup>, and AddToList
 * fills a new group from the variant, sets its DatabaseType, appends it and returns it.
 * GetCSObjectType reports VideoWallGroup.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for video wall group records; AddToList needs the list returned by CreateList.
/// </summary>
internal class VideoWallGroupListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.VideoWallGroup;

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
		return new List<VideoWallGroup>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Any list not made by CreateList throws InvalidCastException at this cast; a null list
		// throws at Add.
		List<VideoWallGroup> list2 = (List<VideoWallGroup>)list;
		VideoWallGroup videoWallGroup = new VideoWallGroup();
		videoWallGroup.SetAsVariant(v);
		videoWallGroup.DatabaseType = Type;
		list2.Add(videoWallGroup);
		return videoWallGroup;
	}
}
