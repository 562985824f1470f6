using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Accelerators;
using VELMERIX.Application.Services.Accelerators.InputDevices;
using VELMERIX.Application.Services.Accelerators.InputDevices.Events;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;
using RelayCommand = Microsoft.TeamFoundation.MVVM.RelayCommand;

namespace VELMERIX.Application.Views.Accelerators
{
	/// <summary>
	/// Lists the commands with the keys of the selected device bound to them. A key is set by
	/// pressing it on the device (IInputKeyProvider.RequestKey); the changes are saved through
	/// the AcceleratorService when the dialog is accepted.
	/// </summary>
	public class KeyBindingListViewModel : DialogViewModel
	{
		private readonly AcceleratorService _acceleratorService;
		private IInputDevice _selectedDevice;
		private KeyBindingViewModel _requestingBinding;

		public KeyBindingListViewModel()
		{
			Title = Resources.STR_KeyBinding_Title;
			_acceleratorService = CurrentDomain.ResolveService<AcceleratorService>();
			Devices = new BindingCollection<IInputDevice>(_acceleratorService.Devices);
			Bindings = new BindingCollection<KeyBindingViewModel>();
			SelectedDevice = Devices.FirstOrDefault();
		}

		public BindingCollection<IInputDevice> Devices { get; private set; }

		public BindingCollection<KeyBindingViewModel> Bindings { get; private set; }

		/// <summary>
		/// Changing the device drops the keys not yet accepted.
		/// </summary>
		public IInputDevice SelectedDevice
		{
			get { return _selectedDevice; }
			set
			{
				if (value == _selectedDevice)
				{
					return;
				}

				// The key request is cancelled on the device being left.
				CancelRequestKey();
				SetProperty(ref _selectedDevice, value);
				InputKeyBindingCollection bindings = value != null ? _acceleratorService.GetBindings(value) : null;
				Bindings.Reset(value == null ? new List<KeyBindingViewModel>() : _acceleratorService.Commands
					.OrderBy(c => c.Group).ThenBy(c => c.Order)
					.Select(c => new KeyBindingViewModel(this, c, bindings?.FindKey(c.Identifier))).ToList());
			}
		}

		public override void Terminate()
		{
			CancelRequestKey();
			base.Terminate();
		}

		protected override void OnAccept()
		{
			CancelRequestKey();
			foreach (KeyBindingViewModel binding in Bindings.Where(b => b.IsChanged))
			{
				_acceleratorService.SetBinding(SelectedDevice, binding.Command.Identifier, binding.Key);
			}

			base.OnAccept();
		}

		private void RequestKey(KeyBindingViewModel binding)
		{
			CancelRequestKey();
			if (SelectedDevice is IInputKeyProvider provider)
			{
				_requestingBinding = binding;
				provider.KeyReceived += OnKeyReceived;
				provider.RequestKey();
			}
		}

		private void CancelRequestKey()
		{
			if (_requestingBinding != null && SelectedDevice is IInputKeyProvider provider)
			{
				provider.KeyReceived -= OnKeyReceived;
				provider.CancelRequestKey();
			}

			_requestingBinding = null;
		}

		/// <summary>
		/// A key bound to another command of the device is taken from it; a key with no binding
		/// waiting is ignored.
		/// </summary>
		private void OnKeyReceived(object sender, InputDeviceKeyEventArgs e)
		{
			KeyBindingViewModel binding = _requestingBinding;
			if (binding == null)
			{
				return;
			}

			CancelRequestKey();
			foreach (KeyBindingViewModel other in Bindings.Where(b => b != binding && Equals(b.Key, e.Key)))
			{
				other.Key = null;
			}

			binding.Key = e.Key;
		}

		public class KeyBindingViewModel : ViewModel
		{
			private IInputKey _key;

			public KeyBindingViewModel(KeyBindingListViewModel owner, AcceleratorCommand command, IInputKey key)
			{
				Command = command;
				Title = command.Title;
				_key = key;
				SetKeyCommand = new RelayCommand(() => owner.RequestKey(this));
				ClearKeyCommand = new RelayCommand(() => Key = null);
			}

			public AcceleratorCommand Command { get; private set; }

			public bool IsChanged { get; private set; }

			public IInputKey Key
			{
				get { return _key; }
				set
				{
					if (SetProperty(ref _key, value))
					{
						IsChanged = true;
						RaisePropertyChanged(nameof(KeyText));
					}
				}
			}

			public string KeyText => _key?.ToString() ?? string.Empty;

			public ICommand SetKeyCommand { get; private set; }

			public ICommand ClearKeyCommand { get; private set; }
		}
	}
}
