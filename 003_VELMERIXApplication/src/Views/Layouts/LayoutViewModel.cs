using System;
using System.Timers;
using System.Windows;

namespace VELMERIX.Application.Views.Layouts {
    /// <summary>
    /// Flags type; KeepSequence is 1, None is 0.
    /// </summary>
    [Flags]
    public enum ActivateLayoutFlags {
		None = 0,
		KeepSequence = 1
    }

    /// <summary>
    /// Undo and Redo receive the view model as an argument rather than holding it.
    /// </summary>
    public interface ILayoutHistoryItem {
		void Undo(LayoutViewModel vm);
		void Redo(LayoutViewModel vm);
	}
}
