using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The client's view of one resource of a server: the identifier, title and type that the
	/// domain resource (Quanelin.DomainResources.Resource) reports, and the server it comes from.
	/// A resource created by the client alone (a local layout) has no domain resource.
	/// </summary>
	public class Resource : NotifyPropertyChanged, IResource
	{
		private int _identifier;
		private string _title = string.Empty;
		private object _icon;

		public Resource(Server server = null)
		{
			Server = server;
			Type = ResourceType.None;
			OriginalType = ResourceType.Resource;
		}

		public event EventHandler Removed;

		public event EventHandler TitleChanged;

		public event EventHandler IconChanged;

		public int Identifier
		{
			get => _identifier;
			set => SetProperty(ref _identifier, value);
		}

		public Guid ServerIdentifier => Server?.Identifier ?? Guid.Empty;

		public ResourceType Type { get; protected set; }

		public ResourceType OriginalType { get; protected set; }

		public string Title
		{
			get => _title;
			set
			{
				if (SetProperty(ref _title, value))
				{
					TitleChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public bool IsLocal { get; protected set; }

		public Server Server { get; protected set; }

		public object Icon
		{
			get => _icon;
			set
			{
				if (SetProperty(ref _icon, value))
				{
					IconChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Takes the identifier and title of the domain resource; the derived classes take
		/// their own fields after this.
		/// </summary>
		public virtual void Update(object quanelin)
		{
			if (quanelin is Quanelin.DomainResources.Resource resource)
			{
				Identifier = resource.Identifier;
				Title = resource.Title ?? string.Empty;
				if (Type == ResourceType.None)
				{
					Type = ResourceType.Resource;
				}
				if (OriginalType == ResourceType.Resource)
				{
					OriginalType = resource.Type;
				}
			}
		}

		public void Remove()
		{
			Removed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The resources that the server relates to this one as its children.
		/// </summary>
		public IEnumerable<TResource> GetChildren<TResource>() where TResource : class, IResource
		{
			if (Server == null)
			{
				return Enumerable.Empty<TResource>();
			}
			return Server.GetChildren(Identifier).OfType<TResource>();
		}

		public override string ToString()
		{
			return Title;
		}
	}
}
