/*
 * Selection item for one source inside a ServerCollection. Its select and unselect commands report
 * the source back to the owning collection. The IsSelected flag is a separate notifying property
 * that these commands do not set.
 */
using VELMERIX.Common;
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	public class SourceSelectionViewModel : NotifyPropertyChanged
	{
		ServerCollection _owner;
		object _source;
		bool _isSelected;
		public SourceSelectionViewModel(ServerCollection owner, object source)
		{
			_owner = owner;
			_source = source;
			SelectCommand = new Microsoft.TeamFoundation.MVVM.RelayCommand(OnSelectCommand);
			UnselectCommand = new Microsoft.TeamFoundation.MVVM.RelayCommand(OnUnselectCommand);
		}
		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}
		public System.Windows.Input.ICommand SelectCommand { get; private set; }
		public System.Windows.Input.ICommand UnselectCommand { get; private set; }
		/// <summary>
		/// Passes the stored source and true to the owner; OnUnselectCommand passes false. Any
		/// change to IsSelected is up to the owner.
		/// </summary>
		void OnSelectCommand()
		{
			_owner.OnSourceSelection(_source, true);
		}
		void OnUnselectCommand()
		{
			_owner.OnSourceSelection(_source, false);
		}
	}
}
