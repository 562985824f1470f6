using System;
using System.Collections.Generic;
using System.Windows;



namespace Quanelin.Export
{
	/// <summary>
	/// Данные для события, которые могут быть экспортированы.
	/// </summary>
	public class EventEntryExportData
	{

		public EventEntryExportData()
		{
			// Starts empty rather than null, so callers can append fields right away; the setter
			// still allows null.
			_additionalFields = new List<AdditionaField>();
		}

		EventEntryImagesProvider _imagesProvider;
		/// <summary>
		/// Источник картинок.
		/// </summary>
		public EventEntryImagesProvider ImagesProvider
		{
			get { return _imagesProvider; }
			set { _imagesProvider = value; }
		}

		EventEntryImagesData _imagesData;
		/// <summary>
		/// Параметры, передаваемые в <see cref="EventEntryImagesProvider.DrawImages"/>.
		/// </summary>
		public EventEntryImagesData ImagesData
		{
			get { return _imagesData; }
			set { _imagesData = value; }
		}

		DateTime _time;
		/// <summary>
		/// Время события.
		/// </summary>
		public DateTime Time
		{
			get { return _time; }
			set { _time = value; }
		}

		string _title;
		/// <summary>
		/// Заголовок события.
		/// </summary>
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		string _sourceTitle;
		/// <summary>
		/// Наименование источника события.
		/// </summary>
		public string SourceTitle
		{
			get { return _sourceTitle; }
			set { _sourceTitle = value; }
		}

		/// <summary>
		/// The setter replaces the whole list, including with null.
		/// </summary>
		List<AdditionaField> _additionalFields;
		/// <summary>
		/// Дополнительные поля.
		/// </summary>
		public List<AdditionaField> AdditionalFields
		{
			get { return _additionalFields; }
			set { _additionalFields = value; }
		}

		/// <summary>
		/// Дополнительное поле.
		/// </summary>
		public class AdditionaField
		{
			/// <summary>
			/// The parameterless constructor leaves both strings null.
			/// </summary>
			public AdditionaField(string title, string value)
			{
				this._title = title;
				this._value = value;
			}

			public AdditionaField()
			{
			}

			string _title;
			/// <summary>
			/// Заголовок.
			/// </summary>
			public string Title
			{
				get { return _title; }
				set { _title = value; }
			}

			string _value;
			/// <summary>
			/// Значение.
			/// </summary>
			public string Value
			{
				get { return _value; }
				set { _value = value; }
			}
		}

	}
}
