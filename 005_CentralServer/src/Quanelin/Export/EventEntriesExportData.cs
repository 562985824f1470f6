using System.Collections.Generic;

namespace Quanelin.Export
{
    /// <summary>
    /// Представляет данные для нескольких событий, которые могут быть экспортированы.
    /// </summary>
    public class EventEntriesExportData : List<EventEntryExportData>
    {
        /// <summary>
        /// Column names are plain strings, null unless set.
        /// </summary>
        string _timeColumn;
        /// <summary>
        /// Имя колонки для отображения времени.
        /// </summary>
        public string TimeColumn
        {
            get { return _timeColumn; }
            set { _timeColumn = value; }
        }

        string _titleColumn;
        /// <summary>
        /// Имя колонки для отображения заголовка элемента.
        /// </summary>
        public string TitleColumn
        {
            get { return _titleColumn; }
            set { _titleColumn = value; }
        }

        string _sourceColumn;
        /// <summary>
        /// Имя колонки для отображения источника элемента.
        /// </summary>
        public string SourceColumn
        {
            get { return _sourceColumn; }
            set { _sourceColumn = value; }
        }

    }
}
