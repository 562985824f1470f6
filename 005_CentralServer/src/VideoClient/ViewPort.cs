/*
 * A view port only holds a rectangle. ViewPorts and ViewPortSources are dictionaries keyed by an
 * int, the first mapping to view ports and the second to view port sources.
 */
using System.Collections.Generic;
using System.Windows;
using ViewPortRendering;

namespace VideoClient
{
    public class ViewPort
    {
		private Rect _rect;

		public Rect Rect
		{
			get
			{
				return _rect;
			}
			set
			{
				_rect = value;
			}
		}

		public ViewPort(Rect rect)
		{
			Rect value = rect;
			_rect = value;
		}
    }

    [System.Reflection.DefaultMember("Item")]
	public class ViewPorts : Dictionary<int, ViewPort>
	{
    }

    [System.Reflection.DefaultMember("Item")]
	public class ViewPortSources : Dictionary<int, ViewPortSource>
	{
	}
}
