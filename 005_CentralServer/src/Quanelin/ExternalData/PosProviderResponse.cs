using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Quanelin.ExternalData
{
	/// <summary>
	/// Ответ на запрос событий.
	/// </summary>
	public class PosProviderResponse
	{
		public PosProviderResponse()
		{
			// Starts empty so that a response with no matches has zero lines instead of null.
			_lines = new List<PosReceiptLine>();
		}

		/// <summary>
		/// Result code; its values are not defined here.
		/// </summary>
		int _result;
		/// <summary>
		/// Результат операции.
		/// </summary>
		public int Result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Per its documentation, tells whether more lines existed than RecordLimit allowed.
		/// </summary>
		bool _isCompleted;
		/// <summary>
		/// Были ли строк больше чем установлено в запросе.
		/// </summary>
		public bool IsCompleted
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _isCompleted; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { _isCompleted = value; }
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
