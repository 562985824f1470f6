using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Controls;
using System.Windows.Input;
using RelayCommand = Microsoft.TeamFoundation.MVVM.RelayCommand;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// View modelu vytvoreni noveho layoutu dveri.
	/// </summary>
	public class RenameLayoutViewModel : DialogViewModel
	{
		private static readonly string OverwriteMessage = Resources.STR_RenameLayoutViewModel_OverwriteMessage;
		private static readonly string OverwriteDescription = Resources.STR_RenameLayoutViewModel_OverwriteDescription;

		private string _layoutName;
		private Layout _activeLayout;

		/// <summary>
		/// Konstruktor view modelu pro vytvoreni noveho layoutu.
		/// </summary>
		public RenameLayoutViewModel()
		{
			SaveCommand = new RelayCommand(OnExecuteSaveCommand, OnCanExecuteSaveCommand);
			Title = Resources.DIALOG_TITLE_SaveLayout;
		}

		/// <summary>
		/// Konstruktor view modelu pro prejmenovani exitujiciho layoutu.
		/// </summary>
		/// <param name="activeLayout">Pouzivany layout.</param>
		public RenameLayoutViewModel(Layout activeLayout) : this()
		{
			// Pre-fills LayoutName with the current title so the user edits the existing name.
			ActiveLayout = activeLayout;
		}

		/// <summary>
		/// Prikaz pro prechod k vytvareni.
		/// </summary>
		public ICommand SaveCommand { get; private set; }

		/// <summary>
		/// Aktualni pouzivany layout.
		/// </summary>
		public Layout ActiveLayout
		{
			get { return _activeLayout; }
			set
			{
				// The value must not be null because its Title is read at once. Only LayoutName
				// raises a change notification.
				_activeLayout = value;
				LayoutName = value.Title;
			}
		}

		/// <summary>
		/// Nazev layoutu.
		/// </summary>
		public string LayoutName
		{
			get { return _layoutName; }
			set { SetProperty(ref _layoutName, value); }
		}

		/// <summary>
		/// Metoda volana po volbe tlacitka pro ulozeni.
		/// </summary>
		/// <param name="window">Okno.</param>
		private void OnExecuteSaveCommand(object window)
		{
			// Closes with a true result, and the caller reads LayoutName. No name check is done
			// here.
			DialogResult = true;
		}

		/// <summary>
		/// Podmince pro povoleni volby tlacitka pro ulozeni.
		/// </summary>
		/// <param name="parameter">Parametr.</param>
		/// <returns>True, je-li mozne dalsi postup.</returns>
		private bool OnCanExecuteSaveCommand(object parameter)
		{
			// Null or empty names disable saving, but whitespace-only names pass.
			return !string.IsNullOrEmpty(LayoutName);
		}
	}
}
