using System;
using System.Xml.Serialization;

namespace Quanelin.ExternalData
{
	/// <summary>
	/// Запрашивает данные кассовых операций чека за интервал.
	/// </summary>
	public class PosProviderRequest
	{
		public PosProviderRequest()
		{
			// Default cap of 1000 lines, ten times the motion-reader default.
			_recordLimit = 1000;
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

		DateTime _till;
		/// <summary>
		/// Запрашиваемый интервал.
		/// </summary>
		public DateTime Till
		{
			get { return _till; }
			set { _till = value; }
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
		/// Search text; null unless set.
		/// </summary>
		string _text;
		/// <summary>
		///Содержит текст для поиска.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

	}
}
