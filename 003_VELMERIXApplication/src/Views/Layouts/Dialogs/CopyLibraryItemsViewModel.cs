using System.IO;
using System.Linq;
using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// Asks where the selected library items are copied to, and whether the portable player (of
	/// which architecture) and the watermark validator go with them. It can be accepted once the
	/// destination is a valid path.
	/// </summary>
	public class CopyLibraryItemsViewModel : DialogViewModel
	{
		private string _destination = string.Empty;
		private bool _appendPortablePlayer;
		private bool _appendWatermarkValidator;
		private EnumItem _selectedPortablePlayerArchitectureType;

		public CopyLibraryItemsViewModel()
		{
			Title = Resources.STR_CopyLibraryItemsViewModel_Title;
			PortablePlayerArchitectureTypes = EnumToCollection.CreateCollection(typeof(PortablePlayerArchitectureType));
			SelectedPortablePlayerArchitectureType = PortablePlayerArchitectureTypes.First(x => (PortablePlayerArchitectureType)x.Value == PortablePlayerArchitectureType.ArchitectureBoth);
			CanAccept = false;
		}

		public string Destination
		{
			get { return _destination; }
			set
			{
				if (SetProperty(ref _destination, value))
				{
					CanAccept = !string.IsNullOrWhiteSpace(value) && value.IndexOfAny(Path.GetInvalidPathChars()) < 0;
				}
			}
		}

		public bool AppendPortablePlayer
		{
			get { return _appendPortablePlayer; }
			set { SetProperty(ref _appendPortablePlayer, value); }
		}

		public bool AppendWatermarkValidator
		{
			get { return _appendWatermarkValidator; }
			set { SetProperty(ref _appendWatermarkValidator, value); }
		}

		public BindingCollection<EnumItem> PortablePlayerArchitectureTypes { get; private set; }

		public EnumItem SelectedPortablePlayerArchitectureType
		{
			get { return _selectedPortablePlayerArchitectureType; }
			set { SetProperty(ref _selectedPortablePlayerArchitectureType, value); }
		}
	}
}
