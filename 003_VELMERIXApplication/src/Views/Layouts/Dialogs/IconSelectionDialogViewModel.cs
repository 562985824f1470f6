using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Properties;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// Picks one of the product's resource icons (by its id, as a tab keeps it).
	/// </summary>
	public class IconSelectionDialogViewModel : DialogViewModel
	{
		private string _selectedIcon;

		public IconSelectionDialogViewModel()
		{
			Title = Resources.STR_Icons;
			Icons = GarvanexIcons.Icons.Keys.ToList();
		}

		/// <summary>
		/// The ids of the icons to pick from.
		/// </summary>
		public IList<string> Icons { get; }

		public string SelectedIcon
		{
			get { return _selectedIcon; }
			set { SetProperty(ref _selectedIcon, value); }
		}
	}
}
