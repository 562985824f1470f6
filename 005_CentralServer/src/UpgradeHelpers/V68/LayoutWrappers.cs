using System;
using System.Collections.Generic;
using CentralServer;
using System.Windows;
using Point = System.Windows.Point;

namespace UpgradeHelpers.V68
{
	/// <summary>
	/// The layout view port.
	/// </summary>
	public class LayoutViewPort
	{
		private int _objectId;
		private Rect _rect;
		private bool _isLocked;

		/// <summary>
		/// This public field is never assigned here, so it stays null; the constructor fills the
		/// private _parameters instead.
		/// </summary>
		public Dictionary<int,string> Parameters;

		#region public fields

		/// <summary>
		/// Gets or sets the object id.
		/// </summary>
		public int ObjectId
		{
			get
			{
				return _objectId;
			}
			set
			{
				_objectId = value;
			}
		} // ObjectId

		/// <summary>
		/// Gets or sets the rect.
		/// </summary>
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
		} // Rect

		/// <summary>
		/// Gets or sets a value indicating whether is locked.
		/// </summary>
		public bool IsLocked
		{
			get
			{
				return _isLocked;
			}
			set
			{
				_isLocked = value;
			}
		} // IsLocked

		#endregion

		public LayoutViewPort()
		{
			_parameters = new Dictionary<int, string>();
		}// LayoutViewPort

		private Dictionary<int, string> _parameters;
	}

	public class VisualLayout
	{
		private int _rowCount;
		private int _columnCount;

		public List<LayoutViewPort> LayoutViewPorts
		{
			get
			{
				return _layoutViewPorts;
			}
			set
			{
				_layoutViewPorts = value;
			}
		}

		/// <summary>
		/// Gets or sets the row count.
		/// </summary>
		public int RowCount
		{
			get
			{
				return _rowCount;
			}
			set
			{
				_rowCount = value;
			}
		} // RowCount

		/// <summary>
		/// Gets or sets the column count.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return _columnCount;
			}
			set
			{
				_columnCount = value;
			}
		} // ColumnCount

		public VisualLayout()
		{
			_layoutViewPorts = new List<LayoutViewPort>();
		}// VisualLayout

		/// <summary>
		/// The caller owns Data; its LayoutViewPorts list gets new entries added and is not cleared
		/// first.
		/// </summary>
		internal unsafe void Fill(CVisualLayoutData * Data)
		{
			Data->RowCount = _rowCount;
			Data->ColumnCount = _columnCount;

			// One native entry is appended for each view port, in list order, so the native order
			// matches the managed order.
			foreach (var Iterator in _layoutViewPorts)
			{
				CLayoutViewPortData * LocalData = NativeListHelper.AddLayoutViewPort(&Data->LayoutViewPorts);
				Iterator.Fill(LocalData);
			}
		}

		private List<LayoutViewPort> _layoutViewPorts;
	}

	/// <summary>
	/// The sequence layout.
	/// </summary>
	public class SequenceLayout
	{
		private VisualLayout _visualLayout;
		private int _delay;
		#region public fields

		/// <summary>
		/// Gets or sets the visual layout.
		/// </summary>
		public VisualLayout VisualLayout
		{
			get
			{
				return _visualLayout;
			}
			set
			{
				_visualLayout = value;
			}
		} // VisualLayout

		/// <summary>
		/// Gets or sets the delay.
		/// </summary>
		public int Delay
		{
			get
			{
				return _delay;
			}
			set
			{
				_delay = value;
			}
		} // Delay

		#endregion

		public SequenceLayout()
		{
			// The default delay is 15000, which is 15 seconds if the unit is milliseconds.
			_delay=15000;
			_visualLayout = new VisualLayout();
		}// SequenceLayout

		internal unsafe void Fill(CSequenceLayoutData * Data)
		{
			Data->delay = _delay;
			// This cast treats the start of CSequenceLayoutData as a CVisualLayoutData, so the two
			// native layouts must share that prefix.
			_visualLayout.Fill((CVisualLayoutData *)Data);
		}
	}

	/// <summary>
	/// The video wall screen.
	/// </summary>
	public class VideoWallScreen
	{
		private int _id;
		private string _title;
		private Rect _rect;
		private List<SequenceLayout> _sequenceLayouts;

		#region public fields

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		} // Id

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		} // Title

		/// <summary>
		/// Gets or sets the rectangle.
		/// </summary>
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
		} // Rect

		#endregion

		/// <summary>
		/// Gets or sets the sequence layouts.
		/// </summary>
		public List<SequenceLayout> SequenceLayouts
		{
			get
			{
				return _sequenceLayouts;
			}
			set
			{
				_sequenceLayouts = value;
			}
		} // SequenceLayouts
		public VideoWallScreen()
		{
			_sequenceLayouts = new List<SequenceLayout>();
		}// VideoWallScreen
	}

	/// <summary>
	/// The video wall.
	/// </summary>
	public class VideoWall
	{
		private int _rowCount;
		private int _columnCount;
		private List<VideoWallScreen> _screens;
		#region public fields

		/// <summary>
		/// Gets or sets the row count.
		/// </summary>
		public int RowCount
		{
			get
			{
				return _rowCount;
			}
			set
			{
				_rowCount = value;
			}
		} // RowCount

		/// <summary>
		/// Gets or sets the column count.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return _columnCount;
			}
			set
			{
				_columnCount = value;
			}
		} // ColumnCount

		/// <summary>
		/// Gets or sets the screens.
		/// </summary>
		public List<VideoWallScreen> Screens
		{
			get
			{
				return _screens;
			}
			set
			{
				_screens = value;
			}
		} // Screens
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoWall"/> class.
		/// </summary>
		public VideoWall()
		{
			_screens = new List<VideoWallScreen>();
		}// VideoWall

		/// <summary>
		/// A null Screens list throws here. One native screen entry is appended for each screen, in
		/// order.
		/// </summary>
		internal unsafe void Fill(CVideoWallData * Data)
		{
			Data->RowCount = _rowCount;
			Data->ColumnCount = _columnCount;
			foreach (var Iterator in _screens)
			{
				CVideoWallScreenData * LocalData = NativeListHelper.AddVideoWallScreen(&Data->Screens);
				Iterator.Fill(LocalData);
			}
		}
	}
}

namespace UpgradeHelpers.V68
{
	/// <summary>
	/// The 7.2->6.8 version converter.
	/// </summary>
	public class Converter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Converter"/> class.
		/// </summary>
		public Converter()
		{} // Converter
	}
}
