/*
 * States of an archive event grid cell: empty, loading, no archive, or done.
 */
namespace VELMERIX.Application.Views.Generic.ArchiveEventGrid {
    public enum ArchiveEventCellState {
		Empty,
		Loading,
		NoArchive,
		Done
    }
}
