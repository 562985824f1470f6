namespace ViewPortRendering
{
	/// <summary>
	/// The direct 2D helper.
	/// </summary>
	public class D2D1Helper
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="D2D1Helper"/> class.
		/// </summary>
		public D2D1Helper()
		{} // D2D1Helper
	}
}
