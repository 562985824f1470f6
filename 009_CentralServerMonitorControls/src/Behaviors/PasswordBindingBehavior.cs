using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// A password box whose password can be bound: Text follows what the user types, and setting
    /// Text fills the box.
    /// </summary>
    public class PasswordBindingBehavior : ContentControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(PasswordBindingBehavior),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));

        private readonly PasswordBox _passwordBox = new PasswordBox();
        private bool _updating;

        public PasswordBindingBehavior()
        {
            Focusable = false;
            _passwordBox.PasswordChanged += OnPasswordChanged;
            Content = _passwordBox;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (PasswordBindingBehavior)d;
            if (behavior._updating)
                return;
            behavior._updating = true;
            behavior._passwordBox.Password = (string)e.NewValue ?? string.Empty;
            behavior._updating = false;
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_updating)
                return;
            _updating = true;
            SetCurrentValue(TextProperty, _passwordBox.Password);
            _updating = false;
        }
    }
}
