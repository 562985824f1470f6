using System.Linq;
using CentralServer;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The user's sequence of layouts, shown one after another.
	/// </summary>
	public class LayoutSequence : Resource
	{
		public LayoutSequence(Server server) : base(server)
		{
			Type = ResourceType.LayoutSequence;
			IsLocal = server == null;
			Layouts = new BindingCollection<LayoutSequenceItem>();
		}

		public BindingCollection<LayoutSequenceItem> Layouts { get; private set; }

		/// <summary>
		/// A copy with copies of the steps, to edit without changing this sequence.
		/// </summary>
		public LayoutSequence Clone()
		{
			var clone = new LayoutSequence(Server) { Identifier = Identifier, Title = Title };
			clone.Layouts.AddRange(Layouts.Select(x => new LayoutSequenceItem { Identifier = x.Identifier, ServerIdentifier = x.ServerIdentifier, Title = x.Title, Pause = x.Pause }));
			return clone;
		}
	}
}
