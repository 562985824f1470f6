namespace Quanelin.Displays
{
	/// <summary>
	/// The logical display.
	/// </summary>
	public class DisplayInfo
	{
		/// <summary>
		/// Display identifier
		/// </summary>
		public uint Identifier;

		/// <summary>
		/// Display area left coordinate
		/// </summary>
		public int Left;

		/// <summary>
		/// Display area top coordinate
		/// </summary>
		public int Top;

		/// <summary>
		/// Display area width
		/// </summary>
		public int Width;

		/// <summary>
		/// Display area height
		/// </summary>
		public int Height;

		/// <summary>
		/// Display area left coordinate
		/// </summary>
		public int AreaLeft;

		/// <summary>
		/// Display area top coordinate
		/// </summary>
		public int AreaTop;

		/// <summary>
		/// Display area width
		/// </summary>
		public int AreaWidth;

		/// <summary>
		/// Display area height
		/// </summary>
		public int AreaHeight;

		/// <summary>
		/// Display area left coordinate
		/// </summary>
		public int WorkAreaLeft;

		/// <summary>
		/// Display area top coordinate
		/// </summary>
		public int WorkAreaTop;

		/// <summary>
		/// Display area width
		/// </summary>
		public int WorkAreaWidth;

		/// <summary>
		/// Display area height
		/// </summary>
		public int WorkAreaHeight;

		/// <summary>
		/// A string that specifies the device name of the monitor
		/// being used, as it appears in the Display Control Panel applet.
		/// </summary>
		public string DisplayName;

		/// <summary>
		/// Width of the display in physical coordinates
		/// </summary>
		public int PhysicalWidth;

		/// <summary>
		/// Height of the display in physical coordinates
		/// </summary>
		public int PhysicalHeight;

		/// <summary>
		/// Width of the display in logical coordinates
		/// </summary>
		public int LogicalWidth;

		/// <summary>
		/// Height of the display in logical coordinates
		/// </summary>
		public int LogicalHeight;

		/// <summary>
		/// Primary monitor
		/// </summary>
		public bool Primary;
	}

	/// <summary>
	/// The physical display.
	/// </summary>
	public class PhysicalDisplayInfo
	{
		/// <summary>
		/// Display identifier
		/// </summary>
		public uint Identifier;

		/// <summary>
		/// The adapter id high part
		/// </summary>
		public int AdapterIdHighPart;

		/// <summary>
		/// The adapter id low part
		/// </summary>
		public uint AdapterIdLowPart;

		/// <summary>
		/// Display left coordinate
		/// </summary>
		public int Left;

		/// <summary>
		/// Display top coordinate
		/// </summary>
		public int Top;

		/// <summary>
		/// Display width
		/// </summary>
		public int Width;

		/// <summary>
		/// Display height
		/// </summary>
		public int Height;

		/// <summary>
		/// The display device ID
		/// </summary>
		public string DisplayId;

		/// <summary>
		/// The monitor device id
		/// </summary>
		public string MonitorName;
	}

	/// <summary>
	/// The displays configuration.
	/// </summary>
	public class DisplaysConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DisplaysConfiguration"/> class.
		/// </summary>
		public DisplaysConfiguration()
		{} // DisplaysConfiguration
	}
}
