using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A server stands as a resource where a selection or a filter names a whole server: its
	/// resource identifier is 0 (its own identifier is the Guid), its type Server.
	/// </summary>
	public partial class Server : IResource
	{
		event EventHandler IResource.TitleChanged
		{
			add => _titleChanged += value;
			remove => _titleChanged -= value;
		}

		event EventHandler IResource.IconChanged
		{
			add { }
			remove { }
		}

		private EventHandler _titleChanged;

		int IResource.Identifier
		{
			get => 0;
			set { }
		}

		ResourceType IResource.Type => ResourceType.Server;

		ResourceType IResource.OriginalType => ResourceType.Server;

		bool IResource.IsLocal => false;

		Server IResource.Server => this;

		object IResource.Icon
		{
			get => null;
			set { }
		}

		/// <summary>
		/// A server is updated through its connection, not from a domain resource.
		/// </summary>
		void IResource.Update(object quanelin)
		{
		}

		void IResource.Remove()
		{
			OnRemoved();
		}

		/// <summary>
		/// The top of the server's channel tree.
		/// </summary>
		IEnumerable<TResource> IResource.GetChildren<TResource>()
		{
			return RootChannelsVisualGroup.Children.OfType<TResource>();
		}

		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			if (e.PropertyName == nameof(Title))
			{
				_titleChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
