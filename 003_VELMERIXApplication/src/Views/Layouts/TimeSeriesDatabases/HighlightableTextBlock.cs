/*
 * Custom control that shows Text in a templated TextBlock and paints the parts matching Highlight
 * in HighlightForeground and HighlightBackground. Highlight is a comma-separated list read with
 * CommaSeparatedStringHelper and turned into one case-insensitive regex, which is rebuilt only
 * when the Highlight string changes. Changes to Text or Highlight schedule Update through a
 * dispatcher invoker at DataBind priority. Template application and Loaded call Update directly,
 * and Update does nothing until the template part has been found.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using VELMERIX.Common;
using VELMERIX.Controls.Bindings;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class HighlightableTextBlock : Control
	{
		public static readonly DependencyProperty TextProperty;
		public static readonly DependencyProperty HighlightProperty;
		public static readonly DependencyProperty HighlightForegroundProperty;
		public static readonly DependencyProperty HighlightBackgroundProperty;

		private readonly DispatcherInvoker _updateChildrenInvoker;
		private TextBlock _textBlock;
		private Regex _regex;
		/// <summary>
		/// The Highlight value that _regex was built from; it is reset to empty whenever a build
		/// yields no regex.
		/// </summary>
		private string _regexHighlight;

		static HighlightableTextBlock()
		{
			TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(HighlightableTextBlock),
				new FrameworkPropertyMetadata(string.Empty, OnTextPropertyChanged));
			HighlightProperty = DependencyProperty.Register("Highlight", typeof(string), typeof(HighlightableTextBlock),
				new FrameworkPropertyMetadata(string.Empty, OnHighlightPropertyChanged));
			HighlightForegroundProperty = DependencyProperty.Register("HighlightForeground", typeof(Brush), typeof(HighlightableTextBlock),
				new FrameworkPropertyMetadata(Brushes.Black));
			HighlightBackgroundProperty = DependencyProperty.Register("HighlightBackground", typeof(Brush), typeof(HighlightableTextBlock),
				new FrameworkPropertyMetadata(Brushes.Yellow));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(HighlightableTextBlock), new FrameworkPropertyMetadata(typeof(HighlightableTextBlock)));
			VisualTreeTextualBindings.AddBindingDescription(typeof(HighlightableTextBlock), TextProperty);
		}

		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((HighlightableTextBlock)d).OnTextPropertyChanged(e);
		}

		public string Highlight
		{
			get => (string)GetValue(HighlightProperty);
			set => SetValue(HighlightProperty, value);
		}

		private static void OnHighlightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((HighlightableTextBlock)d).OnHighlightPropertyChanged(e);
		}

		public Brush HighlightForeground
		{
			get => (Brush)GetValue(HighlightForegroundProperty);
			set => SetValue(HighlightForegroundProperty, value);
		}

		public Brush HighlightBackground
		{
			get => (Brush)GetValue(HighlightBackgroundProperty);
			set => SetValue(HighlightBackgroundProperty, value);
		}

		public HighlightableTextBlock()
		{
			_updateChildrenInvoker = new DispatcherInvoker(DispatcherPriority.DataBind, Update);
			Loaded += OnLoaded;
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// FindName returns null when the part is absent, which leaves Update a no-op; a part
			// that is not a TextBlock makes the cast throw.
			_textBlock = (TextBlock)Template.FindName("PART_TextBlock", this);
			Update();
		}

		private void UpdateRegex()
		{
			var regexHighlight = Highlight;
			// A null Highlight keeps the previous regex in place.
			if (regexHighlight == null)
				return;
			if (_regexHighlight == regexHighlight)
				return;

			_regex = null;
			_regexHighlight = string.Empty;

			// An empty list, or one with only empty parts, leaves _regex null, so Update shows
			// plain text.
			var highlights = CommaSeparatedStringHelper.Split(regexHighlight);
			if (highlights.Count == 0)
				return;

			var groups = new StringBuilder();

			// For "a,b.c" the pattern is ((a)+|(b\.c)+)+, so adjacent repeats such as "aab.c" form
			// one match and therefore one highlighted run.
			groups.Append("(");
			foreach (var highlight in highlights)
				groups.AppendFormat("({0})+|", Regex.Escape(highlight));
			// Drops the trailing "|" left by the loop.
			groups.Remove(groups.Length - 1, 1);
			groups.Append(")+");

			_regex = new Regex(groups.ToString(), RegexOptions.IgnoreCase);
			_regexHighlight = regexHighlight;
		}

		private void Update()
		{
			if (_textBlock == null)
				return;

			// Cancels any pending scheduled update, since this call already does the work.
			_updateChildrenInvoker.Cancel();

			UpdateRegex();

			_textBlock.Inlines.Clear();

			// A null Text leaves the TextBlock empty, because Inlines were already cleared.
			var text = Text;
			if (text == null)
				return;

			if (_regex == null)
			{
				_textBlock.Inlines.Add(text);
				return;
			}

			var matches = _regex.Matches(text);
			var highlightForeground = HighlightForeground;
			var highlightBackground = HighlightBackground;

			var index = 0;

			// Walks the matches left to right, adding the unmatched gap before each one as plain
			// text and the match itself as a coloured Run; index ends just after the last match.
			foreach (Match match in matches)
			{
				if (index != match.Index)
					_textBlock.Inlines.Add(text.Substring(index, match.Index - index));

				var textRun = new Run(match.Value)
				{
					Foreground = highlightForeground,
					Background = highlightBackground
				};
				_textBlock.Inlines.Add(textRun);
				index = match.Index + match.Length;
			}

			if (index < text.Length)
				_textBlock.Inlines.Add(text.Substring(index));
		}

		private void OnTextPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			_updateChildrenInvoker.InvokeOnce();
		}

		private void OnHighlightPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			_updateChildrenInvoker.InvokeOnce();
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			Update();
		}
	}
}
