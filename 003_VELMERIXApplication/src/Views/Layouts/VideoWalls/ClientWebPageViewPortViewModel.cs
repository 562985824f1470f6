/*
 * View model for a video-wall viewport that shows a client web page. It creates one
 * ClientWebPageHandler in its constructor, passing itself as the handler's second argument, and
 * initializes it. Every browser callback it implements (authorization, URI checks, errors,
 * downloads, media permissions) and the Page property are forwarded to that handler. Overlay
 * commands and SelectCommand are set up only when live video is enabled, and disposal disposes the
 * handler once.
 */
using System.Collections.Generic;
using CefSharp;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Common;
using ViewPortRendering;
using System;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using Microsoft.TeamFoundation.MVVM;
using System.Windows.Input;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class ClientWebPageViewPortViewModel : ResourceViewPortViewModel,
		IAuthorizationProvider, IClientWebPageBrowserUriHandler, IClientWebPageBrowserErrorTarget,
		IClientWebPageBrowserDownloadHandler, IClientWebPageBrowserPermissionHandler,
		IClientWebPageBrowserProperties
	{
		#region Private fields
		/// <summary>
		/// _disposed makes Disposing run its body at most once, so the handler is never disposed
		/// twice.
		/// </summary>
		private bool _selected, _disposed;
		private string _address;
		private int _allowedPopupCount;
		private bool _isPromptAllowed, _isUploadAllowed, _ignoreCertificateErrors;

		private readonly ClientWebPageHandler _clientWebPageHandler;
		#endregion

		#region Public properties
		public ClientWebPage Page => _clientWebPageHandler.Page;
		public bool IsVideoWallLiveVideoEnabled { get; set; }
		public ICommand SelectCommand { get; private set; }
		public bool Selected
		{
			get { return _selected; }
			set
			{
				// IsSelected is updated only when SetProperty reports a change, so assigning the
				// current value does nothing.
				if (SetProperty(ref _selected, value))
					IsSelected = value;
			}
		}
		public string Address
		{
			get { return _address; }
			set
			{
				// History is recorded only on an actual change: setting the same address twice in
				// a row adds one history entry, not two.
				if (!SetProperty(ref _address, value))
					return;

				_clientWebPageHandler.AddHistory(_address);
			}
		}
		public int AllowedPopupCount
		{
			get { return _allowedPopupCount; }
			set { SetProperty(ref _allowedPopupCount, value); }
		}
		public bool IsPromptAllowed
		{
			get { return _isPromptAllowed; }
			set { SetProperty(ref _isPromptAllowed, value); }
		}
		public bool IsUploadAllowed
		{
			get { return _isUploadAllowed; }
			set { SetProperty(ref _isUploadAllowed, value); }
		}
		public bool IgnoreCertificateErrors
		{
			get { return _ignoreCertificateErrors; }
			set { SetProperty(ref _ignoreCertificateErrors, value); }
		}

		/// <summary>
		/// Write-only pass-through: the command is stored on the handler, and this view model keeps
		/// no copy of it.
		/// </summary>
		public ICommand ReloadCommand
		{
			set { _clientWebPageHandler.ReloadCommand = value; }
		}
		#endregion

		#region Auth functions
		/// <summary>
		/// Adds this viewport's Title to the host and owner before delegating, so the handler also
		/// knows which viewport is asking for credentials.
		/// </summary>
		bool IAuthorizationProvider.Authorize(object owner, string host, out string user, out string password)
		{
			return _clientWebPageHandler.Authorize(owner, Title, host, out user, out password);
		}

		private IEnumerable<ClientWebPage> GetAllowedDomainPages()
		{
			return _clientWebPageHandler.GetAllowedDomainPages();
		}

		private IEnumerable<string> GetAllowedDomains()
		{
			return _clientWebPageHandler.GetAllowedDomains();
		} 
		#endregion

		/// <summary>
		/// The handler is created and initialized before anything else, because Page and every
		/// forwarded callback read it. When live video is disabled, the constructor returns early:
		/// SelectCommand stays null and no overlays are added.
		/// </summary>
		public ClientWebPageViewPortViewModel(ClientWebPage clientWebPage, bool isVideoWallLiveVideoEnabled)
			: base(clientWebPage)
		{
			_clientWebPageHandler = new ClientWebPageHandler(clientWebPage, this);
			_clientWebPageHandler.Initialize();

			IsVideoWallLiveVideoEnabled = isVideoWallLiveVideoEnabled;
			if (!IsVideoWallLiveVideoEnabled)
				return;

			// Each command the handler exposes gets its own presenter in the right-hand overlay
			// area, and all of them share OverlayVisibilityController.
			foreach (CommandViewModel command in _clientWebPageHandler.WebBrowserCommands)
				Overlays.Right.Add(new OverlayPresenterViewModel(OverlayVisibilityController, command));

			SelectCommand = new RelayCommand(ExecuteSelectCommand, CanExecuteSelectCommand);
		}

		protected override void Disposing()
		{
			if (!_disposed)
			{
				_clientWebPageHandler.Dispose();

				_disposed = true;
			}
		}

		#region IClientWebPageBrowserUriHandler implementation

		bool IClientWebPageBrowserUriHandler.IsAllowed(Uri uri)
		{
			return _clientWebPageHandler.IsAllowedUri(uri);
		}

		#endregion

		#region IClientWebPageBrowserErrorTarget implementation

		void IClientWebPageBrowserErrorTarget.OnError(SeverityLevel severity, string message)
		{
			_clientWebPageHandler.OnError(severity, message);
		}
		#endregion


		#region IClientWebPageBrowserDownloadHandler implementation

		public void OnDownloadRequested(object sender, IClientWebPageBrowserDownloadRequest request)
		{
			_clientWebPageHandler.OnDownloadRequested(sender, request);
		}
		#endregion


		#region IClientWebPageBrowserPermissionHandler implementation

		public MediaAccessPermissionType GetAllowedPermissions(MediaAccessPermissionType requested)
		{
			return _clientWebPageHandler.GetAllowedPermissions(requested);
		}
		#endregion
		/// <summary>
		/// The command is always executable. Executing it sets IsSelected directly, without going
		/// through Selected or its backing field.
		/// </summary>
		private bool CanExecuteSelectCommand(object args) => true;
		private void ExecuteSelectCommand(object args) => IsSelected = true;

	}
}
