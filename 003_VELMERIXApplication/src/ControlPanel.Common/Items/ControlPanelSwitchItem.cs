namespace ControlPanel.Common.Items
{
    /// <summary>
    /// An item that shows an on/off switch; it is enabled once the server sent a value.
    /// </summary>
    public class ControlPanelSwitchItem : ControlPanelItemBase
    {
        private bool _isOn;
        private bool _isEnabled;

        public bool IsOn
        {
            get { return _isOn; }
            private set { SetProperty(ref _isOn, value, nameof(IsOn)); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value, nameof(IsEnabled)); }
        }

        public void SetState(bool isOn)
        {
            IsOn = isOn;
        }
    }
}
