/*
 * Timestamp overlay settings that add only Clone, a shallow MemberwiseClone copy that carries over
 * the inherited field values.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using ImageRendering;
using Srv;
using VMS.Shared;

namespace ViewPortRendering
{
	public class ViewPortTimestampSettings : ViewPortOsdSettings
	{
		public ViewPortTimestampSettings Clone()
		{
			return (ViewPortTimestampSettings)MemberwiseClone();
		}
	}
}
