/*
 * Code-behind for the audio settings control; it loads the markup and handles a sound combo box's
 * selection change.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace VELMERIX.Application.Views.Settings.Audio
{
    public partial class AudioSettingsView : UserControl
    {
        #region Ctors

        public AudioSettingsView()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        private void OnSoundSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Pushes the combo box's SelectedItem to its bound source when the selection changes;
            // if no binding is set, the expression is null and nothing is pushed.
            var expression = ((ComboBox)sender).GetBindingExpression(Selector.SelectedItemProperty);
            expression?.UpdateSource();
        }

        #endregion
    }
}
