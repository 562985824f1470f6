/*
 * States of a motion explorer: no source, no criteria, searching, no results, or completed.
 */
namespace VELMERIX.Application.Views.Layouts.MotionExplorer {
    public enum MotionExplorerState {
		NoSource,
		NoCriteria,
		Searching,
		NoResults,
		Completed
    }
}
