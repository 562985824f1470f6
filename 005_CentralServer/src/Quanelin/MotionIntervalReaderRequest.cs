using System;
using System.Xml.Serialization;
using System.Windows;

namespace Quanelin
{
	/// <summary>
	/// Запрос-ответ <see cref="MotionIntervalReader.GetMotionIntervalReader"/>.
	/// </summary>
	public class MotionIntervalReaderRequest
	{
		public MotionIntervalReaderRequest()
		{
			// Defaults: changes count over 5-second periods, and at most 100 records come back.
			_threshold = TimeSpan.FromSeconds(5);
			_recordLimit = 100;
		}

		DateTime _since;
		/// <summary>
		/// Запрашиваемый интервал.
		/// </summary>
		public DateTime Since
		{
			get { return _since; }
			set { _since = value; }
		}

		/// <summary>
		/// Since and Till are not checked for order; nothing here forces Since before Till.
		/// </summary>
		DateTime _till;
		/// <summary>
		/// Запрашиваемый интервал.
		/// </summary>
		public DateTime Till
		{
			get { return _till; }
			set { _till = value; }
		}

		TimeSpan _threshold;
		/// <summary>
		/// Период, на котором учитываются изменения на экране.
		/// </summary>
		public TimeSpan Threshold
		{
			get { return _threshold; }
			set { _threshold = value; }
		}

		int _recordLimit;
		/// <summary>
		/// Максимальное количество записей.
		/// </summary>
		public int RecordLimit
		{
			get { return _recordLimit; }
			set { _recordLimit = value; }
		}

		/// <summary>
		/// Null unless set; an array lets one request cover several rectangles.
		/// </summary>
		Rect[] _region;
		/// <summary>
		/// Регион проверки движения.
		/// </summary>
		public Rect[] Region
		{
			get { return _region; }
			set { _region = value; }
		}

	}
}
