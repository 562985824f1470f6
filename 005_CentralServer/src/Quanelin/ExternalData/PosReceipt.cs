using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Quanelin.ExternalData
{
	/// <summary>
	/// Строка чека кассовых операций.
	/// </summary>
	public class PosReceiptLine
	{
		/// <summary>
		/// A back-reference to the owning receipt, which may be only partly filled after
		/// serialization.
		/// </summary>
		PosReceipt _receipt;
		/// <summary>
		/// Чек при селиализации может быть заполнен не полностью.
		/// </summary>
		public PosReceipt Receipt
		{
			get { return _receipt; }
			set { _receipt = value; }
		}

		/// <summary>
		/// Position of this line inside its receipt's Lines list.
		/// </summary>
		int _index;
		/// <summary>
		/// Индекс строки в чеке.
		/// </summary>
		public int Index
		{
			get { return _index; }
			set { _index = value; }
		}

		DateTime _time;
		/// <summary>
		/// Время чека.
		/// </summary>
		public DateTime Time
		{
			get { return _time; }
			set { _time = value; }
		}

		string _text;
		/// <summary>
		/// Текст строки.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}
	}

	/// <summary>
	/// Чек кассовых операций.
	/// </summary>
	public class PosReceipt
	{
		public PosReceipt()
		{
			// Starts empty so lines can be added without a null check.
			_lines = new List<PosReceiptLine>();
		}

		DateTime _time;
		/// <summary>
		/// Время чека.
		/// </summary>
		public DateTime Time
		{
			get { return _time; }
			set { _time = value; }
		}

		List<PosReceiptLine> _lines;
		/// <summary>
		/// Строки чека.
		/// </summary>
		public List<PosReceiptLine> Lines
		{
			get { return _lines; }
			set { _lines = value; }
		}

	}
}
