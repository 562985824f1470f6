/*
 * Holds one discovered server row for the find-server dialog, and a named group of such rows.
 * Changes to selection and the credential flags are announced through SetProperty. Setting
 * IsSelected also raises IsSelectedChanged so a listener can recount the selected rows. The
 * commands switch a row between offering credentials and showing credential entry: the use command
 * shows entry and hides the offer, the reset command does the reverse, and the select command
 * shows the offer only while the row is selected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Connections
{
	public class FindServerData : NotifyPropertyChanged
	{
		public string Title { get; set; }
		public string Address { get; set; }
		public int Port { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
	
		public bool IsSelected
		{
			get { return _isSelected; }
			// IsSelectedChanged is raised after SetProperty on every assignment, whatever the
			// value, so subscribers see each set, not only real changes.
			set { SetProperty(ref _isSelected, value); if (IsSelectedChanged != null) IsSelectedChanged(this, EventArgs.Empty); }
		}

		public bool PossibleToAddUserNameAndPassword
		{
			get { return _possibleToAddUserNameAndPassword; }
			set { SetProperty(ref _possibleToAddUserNameAndPassword, value); }
		}

		public bool PossibleToEnterUserNameAndPassword
		{
			get { return _possibleToEnterUserNameAndPassword; }
			set { SetProperty(ref _possibleToEnterUserNameAndPassword, value); }
		}

		public bool IsAlreadyExist
		{
			get { return _isAlreadyExist; }
			set { SetProperty(ref _isAlreadyExist, value); }
		}
	
		public ICommand UseUserNameAndPaswordCommand { get; set; }
		public ICommand ResetUserNameAndPaswordCommand { get; set; }
		public ICommand SelectServerCommand { get; set; }
		public ICommand OpenHyperlinkCommand { get; set; }
		
		public event EventHandler IsSelectedChanged; 

		public FindServerData()
		{
			// Rows start with a preset user name. Password stays null until something assigns it.
			Username = "admin";

			UseUserNameAndPaswordCommand = new RelayCommand(OnUseUserNameAndPasword);
			ResetUserNameAndPaswordCommand = new RelayCommand(OnResetUserNameAndPasword);
			SelectServerCommand = new RelayCommand(OnSelectServer);
			OpenHyperlinkCommand = new RelayCommand(OnOpenHyperlink);
		}

		private void OnUseUserNameAndPasword(object obj)
		{
			PossibleToEnterUserNameAndPassword = true;
			PossibleToAddUserNameAndPassword = false;
		}

		private void OnResetUserNameAndPasword(object obj)
		{
			PossibleToEnterUserNameAndPassword = false;
			PossibleToAddUserNameAndPassword = true;
		}

		private void OnSelectServer(object obj)
		{
			// Copies the current IsSelected into the offer flag, so a deselected row hides the
			// offer. PossibleToEnterUserNameAndPassword is left as it was.
			PossibleToAddUserNameAndPassword = IsSelected;
		}
		
		/// <summary>
		/// Opens the server's web interface: the address (the parameter) over http in the default browser.
		/// </summary>
		private void OnOpenHyperlink(object address)
		{
			Process.Start("http://" + address);
		}

		private bool _isSelected;
		private bool _possibleToAddUserNameAndPassword;
		private bool _possibleToEnterUserNameAndPassword;
		private bool _isAlreadyExist;
	}

	public class FindServerGroupData
	{
		public string Title { get; set; }
		/// <summary>
		/// Each group gets a fresh identifier when created, so two groups with the same Title still
		/// differ by Identifier.
		/// </summary>
		public Guid Identifier { get; set; } = Guid.NewGuid();
		public List<FindServerData> Servers { get; set; } = new List<FindServerData>();
		/// <summary>
		/// A plain property with no change notification. The tree model reads it and writes it back
		/// when the user expands or collapses the group.
		/// </summary>
		public bool IsExpanded { get; set; }
	}
}
