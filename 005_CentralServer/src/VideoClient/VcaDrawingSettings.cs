/*
 * Holds an opacity and a map from analytics object class to color. The constructor starts opacity
 * at 0.3 with an empty map, so a class has no color until an entry is added.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using CentralServer;

namespace VideoClient
{
    [DefaultMember("Item")]
	public class VcaClassColors : Dictionary<VideoAnalyticsObjectClass, Color>
	{
	}

    public class VcaDrawingSettings
    {
		private double _opacity;

		private VcaClassColors _classColors;

		public double Opacity
		{
			get
			{
				return _opacity;
			}
			set
			{
				_opacity = value;
			}
		}

		public VcaClassColors ClassColors
		{
			get
			{
				return _classColors;
			}
			set
			{
				_classColors = value;
			}
		}

		public VcaDrawingSettings()
		{
			_opacity = 0.3;
			_classColors = new VcaClassColors();
        }
    }
}
