namespace ControlPanel.Common.Items
{
    /// <summary>
    /// An item that shows its value as text; a number value also sets its on/off state and backlight.
    /// </summary>
    public class ControlPanelTextItem : ControlPanelItemBase
    {
        private string _textValue;
        private double _numberValue;
        private bool _hasOnOffState;
        private bool _isOnState;

        public string TextValue
        {
            get { return _textValue; }
            set { SetProperty(ref _textValue, value, nameof(TextValue)); }
        }

        public double NumberValue
        {
            get { return _numberValue; }
            set { SetProperty(ref _numberValue, value, nameof(NumberValue)); }
        }

        public bool HasOnOffState
        {
            get { return _hasOnOffState; }
            set { SetProperty(ref _hasOnOffState, value, nameof(HasOnOffState)); }
        }

        public bool IsOnState
        {
            get { return _isOnState; }
            set { SetProperty(ref _isOnState, value, nameof(IsOnState)); }
        }
    }
}
