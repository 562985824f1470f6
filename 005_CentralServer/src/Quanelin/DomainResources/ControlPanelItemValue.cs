/*
 * Copies one native control panel item value into managed form: item id, class, measurement unit,
 * timestamp, color, and a typed payload boxed into Value. Class and Type have no setters, so only
 * Init fills them.
 */
using ControlPanels.Managed;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Quanelin.DomainResources
{
    public unsafe class ControlPanelItemValue
    {
        string _itemId;
        ControlPanels.Managed.ItemValueClass _class;
        DateTime _timestamp;
        Color _color;
        string _measurmentUnit;
        ControlPanels.Managed.ItemValueType _type;
        object _value;

        public string ItemId { get => _itemId; set => _itemId = value; }
        public ControlPanels.Managed.ItemValueClass Class { get => _class; }
        public DateTime Timestamp { get => _timestamp; set => _timestamp = value; }
        public Color Color { get => _color; set => _color = value; }
        public string MeasurmentUnit { get => _measurmentUnit; set => _measurmentUnit = value; }
        public ControlPanels.Managed.ItemValueType Type { get => _type; }
        public object Value { get => _value; set => _value = value; }

        public override string ToString()
        {
            return string.Format("Id {0}", ItemId);
        }

        internal void Init(ClientSessions.CControlPanelItemValue* Data)
        {
            _itemId = new string(Data->itemId);
            _class = (ControlPanels.Managed.ItemValueClass)Data->Class;
            _measurmentUnit = new string(Data->measurmentUnit);
            // timestampAsDouble is an OLE Automation date, and colorAsInt on the next line is a
            // packed ARGB value.
            _timestamp = DateTime.FromOADate(Data->timestampAsDouble);
            _color = Color.FromArgb(Data->colorAsInt);
            _type = (ControlPanels.Managed.ItemValueType)Data->type;
            // The type tag chooses the payload: Int64 gives a boxed long, Double a boxed double,
            // and String a new string copied from valueAsStringPtr. Any other tag matches no case
            // and leaves Value as it was, which is null on a new object.
            switch (_type)
            {
                case ControlPanels.Managed.ItemValueType.Int64:
                    _value = Data->valueAsInt64;
                    break;
                case ControlPanels.Managed.ItemValueType.Double:
                    _value = Data->valueAsDouble;
                    break;
                case ControlPanels.Managed.ItemValueType.String:
                    _value = new string(Data->valueAsStringPtr);
                    break;
            }
        }
    }
}
