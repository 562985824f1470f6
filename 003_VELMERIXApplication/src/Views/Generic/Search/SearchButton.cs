using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELMERIX.Application.Properties;

namespace VELMERIX.Application.Views.Generic.Search
{
    /// <summary>
    /// Holds search and cancel texts and commands, the searching state and progress for the theme
    /// template to display. It has no logic of its own.
    /// </summary>
    public class SearchButton : Control
    {
        /// <summary>
        /// The default texts are read from resources once, when the type initializes. Instances
        /// that do not set them keep the culture active at that moment.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(SearchButton), new FrameworkPropertyMetadata(VELMERIX.Application.Properties.Resources.STR_SearchButton_Search));
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(SearchButton), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register("CancelText", typeof(string), typeof(SearchButton), new FrameworkPropertyMetadata(VELMERIX.Application.Properties.Resources.STR_SearchButton_Cancel));
        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(SearchButton), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty IsSearchingProperty = DependencyProperty.Register("IsSearching", typeof(bool), typeof(SearchButton), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Defaults to null; no range is enforced here, despite the percentage noted below.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double?), typeof(SearchButton), new FrameworkPropertyMetadata());

        static SearchButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SearchButton), new FrameworkPropertyMetadata(typeof(SearchButton)));
        }
        /// <summary>
        /// The text that is displayed on the search button.
        /// </summary>
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        /// <summary>
        /// The command that is called when the search button is clicked.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        /// <summary>
        /// The text that is displayed on the cancel button.
        /// </summary>
        public string CancelText
        {
            get { return (string) GetValue(CancelTextProperty); }
            set { SetValue(CancelTextProperty, value); }
        }
        /// <summary>
        /// The command that is called when the cancel button is clicked.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return (ICommand) GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }
        /// <summary>
        /// Indicates whether searching is currently in process.
        /// </summary>
        public bool IsSearching
        {
            get { return (bool) GetValue(IsSearchingProperty); }
            set { SetValue(IsSearchingProperty, value); }
        }
        /// <summary>
        /// Shows the progress (in percentage) of the current search operation. Does not
        /// have any effect if IsSearching = false.
        /// </summary>
        public double? Progress
        {
            get { return (double?) GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }
    }
}
