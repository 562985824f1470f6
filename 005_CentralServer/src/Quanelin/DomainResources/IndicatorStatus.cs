/*
 * Copies one native indicator status record: the indicator id, its numeric state and state title,
 * a color, a time and a connected flag.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Quanelin.DomainResources
{
    public unsafe class IndicatorStatus
    {
        int _indicatorId;
        int _indicatorState;
        string _stateTitle;
        Color _color;
        DateTime _time;
        bool _connected;

        public int IndicatorId { get => _indicatorId; set => _indicatorId = value; }
        public int IndicatorState { get => _indicatorState; set => _indicatorState = value; }
        public string StateTitle { get => _stateTitle; set => _stateTitle = value; }
        public Color Color { get => _color; set => _color = value; }
        public DateTime Time { get => _time; set => _time = value; }
        public bool Connected { get => _connected; set => _connected = value; }

        internal void Init(ClientSessions.CIndicatorStatus* Data)
        {
            _indicatorId = Data->m_IndicatorId;
            _indicatorState = Data->m_State;
            _stateTitle = new string(Data->m_szStateTitle);
            // m_Time is an OLE Automation date (a double count of days), and m_Color is a packed
            // ARGB int.
            _time = DateTime.FromOADate(Data->m_Time);
            _color = Color.FromArgb(Data->m_Color);
            // Any nonzero m_Connected counts as connected, not only 1.
            _connected = Data->m_Connected != 0;
        }
    }
}
