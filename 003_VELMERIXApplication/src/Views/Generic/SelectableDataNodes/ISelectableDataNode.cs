/*
 * A selectable tree node that holds content and a settable parent; its children are exposed
 * read-only and changed through AddChild and RemoveChild.
 */
using System.Collections.ObjectModel;

namespace VELMERIX.Application.Views.Generic.SelectableDataNodes {
    public interface ISelectableDataNode {
		ISelectableDataNode Parent { get; set; }

		bool IsSelected { get; set; }

		object Content { get; set; }

		ReadOnlyObservableCollection<ISelectableDataNode> Children { get; }
		
		void AddChild(ISelectableDataNode child);

		void RemoveChild(ISelectableDataNode child);
	}
}
