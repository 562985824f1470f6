using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Quanelin.Serialization.Layouts;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The user's local layouts and layout sequences, and finding resources of all servers.
	/// </summary>
	public partial class ResourcesService
	{
		public BindingCollection<Layout> Layouts { get; } = new BindingCollection<Layout>();

		public BindingCollection<LayoutSequence> LayoutSequences { get; } = new BindingCollection<LayoutSequence>();

		/// <summary>
		/// A layout of a server, or a local one when the server identifier is empty.
		/// </summary>
		public Layout FindLayout(Guid serverIdentifier, int identifier)
		{
			if (serverIdentifier == Guid.Empty)
			{
				return Layouts.FirstOrDefault(x => x.Identifier == identifier);
			}
			return FindServer(serverIdentifier)?.FindResource(identifier) as Layout;
		}

		/// <summary>
		/// The resource a viewport shows; null when its server or the resource is not there.
		/// </summary>
		public Resource FindResource(ViewPortData data)
		{
			if (data.ServerIdentifier == Guid.Empty)
			{
				return Layouts.FirstOrDefault(x => x.Identifier == data.ResourceIdentifier);
			}
			return FindServer(data.ServerIdentifier)?.FindResource(data.ResourceIdentifier);
		}

		/// <summary>
		/// The resources of this type that the servers have now.
		/// </summary>
		public IEnumerable<TResource> GetResources<TResource>() where TResource : Resource
		{
			return Servers.SelectMany(x => x.Resources).OfType<TResource>();
		}

		public void RemoveLayout(int identifier)
		{
			Layouts.Remove(Layouts.FirstOrDefault(x => x.Identifier == identifier));
			_localResources.Layouts.RemoveAll(x => x.Get<LayoutDataContract>()?.Identifier == identifier);
			OnPersistentDataChanged();
		}

		/// <summary>
		/// Stores the sequence under its identifier, replacing the one saved there; a new sequence
		/// (identifier -1) gets the next local identifier.
		/// </summary>
		public void SaveLayoutSequence(LayoutSequence sequence)
		{
			if (sequence.Identifier == -1)
			{
				sequence.Identifier = ++_localResources.LastLocalResourceIdenfier;
			}

			int index = LayoutSequences.IndexOf(LayoutSequences.Find(x => x.Identifier == sequence.Identifier));
			if (index < 0)
			{
				LayoutSequences.Add(sequence);
			}
			else
			{
				LayoutSequences[index] = sequence;
			}
			OnPersistentDataChanged();
		}

		public void RemoveLayoutSequence(int identifier)
		{
			LayoutSequences.Remove(LayoutSequences.Find(x => x.Identifier == identifier));
			OnPersistentDataChanged();
		}

		/// <summary>
		/// The saved local layouts, built as the layout templates are, with what each viewport shows.
		/// </summary>
		private void LoadLayouts(ResourcesServicePersistentDataContract data)
		{
			Layouts.Reset(data.Layouts.Select(x => x.Get<LayoutDataContract>()).Where(x => x != null).Select(x =>
			{
				var layout = new Layout(null)
				{
					Identifier = x.Identifier,
					Title = x.Title,
					RowCount = x.RowCount,
					ColumnCount = x.ColumnCount,
					ViewPorts = x.ViewPorts.Select(v => new Rect(v.X, v.Y, v.Width, v.Height)).ToArray(),
					Sources = x.ViewPorts.Select(v => new ViewPortData { ServerIdentifier = v.ServerIdentifier, ResourceIdentifier = v.ResourceIdentifier, CustomDataStorage = v.CustomData }).ToArray()
				};
				layout.SetLocal(true);
				return layout;
			}).ToList());
		}

		private void LoadLayoutSequences(ResourcesServicePersistentDataContract data)
		{
			LayoutSequences.Reset(data.LayoutSequences.Select(x =>
			{
				var sequence = new LayoutSequence(null) { Identifier = x.Identifier, Title = x.Title };
				sequence.Layouts.AddRange(x.Items.Select(item => new LayoutSequenceItem { Identifier = item.LayoutIdentifier, ServerIdentifier = item.LayoutServerIdentifier, Title = item.LayoutTitle, Pause = item.Pause }));
				return sequence;
			}).ToList());
		}

		private void SaveLayoutSequences(ResourcesServicePersistentDataContract data)
		{
			data.LayoutSequences = LayoutSequences.Select(x => new ResourcesServicePersistentDataContract.LayoutSequenceDataContract
			{
				Identifier = x.Identifier,
				Title = x.Title,
				Items = x.Layouts.Select(item => new ResourcesServicePersistentDataContract.LayoutSequenceItemDataContract { LayoutIdentifier = item.Identifier, LayoutServerIdentifier = item.ServerIdentifier, LayoutTitle = item.Title, Pause = item.Pause }).ToList()
			}).ToList();
		}
	}
}
