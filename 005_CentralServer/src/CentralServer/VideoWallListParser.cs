/*
 * Builds VideoWall objects from native variants. CreateList gives the empty List<VideoWall>;
 * AddToList fills one wall, sets its DatabaseType, appends it and returns it. GetCSObjectType
 * reports VideoWall.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for video wall records; AddToList needs the list returned by CreateList.
/// </summary>
internal class VideoWallListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.VideoWall;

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
		return new List<VideoWall>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Another list type throws InvalidCastException on this cast; a null list throws once Add
		// runs.
		List<VideoWall> list2 = (List<VideoWall>)list;
		VideoWall videoWall = new VideoWall();
		videoWall.SetAsVariant(v);
		videoWall.DatabaseType = Type;
		list2.Add(videoWall);
		return videoWall;
	}
}
