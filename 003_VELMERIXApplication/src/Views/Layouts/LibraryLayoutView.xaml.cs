/*
 * Code-behind of the library view; it makes WPF re-query command availability whenever the file
 * list selection changes.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace VELMERIX.Application.Views.Layouts

{
    /// <summary>
    /// Interaction logic for LibraryLayoutView.xaml
    /// </summary>
    public partial class LibraryLayoutView : UserControl
    {
        /// <summary>
        /// Shared error colour read by the status foreground converters; as a mutable static field,
        /// any change affects every later conversion.
        /// </summary>
        public static Color ErroneousStatusColor = Color.FromRgb(62, 65, 67);

        public LibraryLayoutView()
        {
            InitializeComponent();

            FilesListView.SelectionChanged += OnFilesListViewSelectionChanged;
        }

        private void OnFilesListViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Without this, commands whose can-execute reads the selection keep a stale enabled
            // state until WPF requeries on its own.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
