/*
 * Grid size with a column and a row count, both settable only by the constructor and shown as text
 * such as "3 x 2" for Columns 3 and Rows 2.
 */
using System;

using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
	public class MotionIncidentsGridValue : NotifyPropertyChanged
	{
		#region Constructor

		public MotionIncidentsGridValue(Int32 columns, Int32 rows)
		{
			Columns = columns;
			Rows = rows;
		}
		#endregion

		#region Public properties

		public Int32 Columns { get; private set; }

		public Int32 Rows { get; private set; }

		#endregion

		#region Public methods

		public override String ToString()
		{
			return String.Format("{0} x {1}", Columns, Rows);
		}
		#endregion
	}
}
