/*
 * Exports a snapshot of one archive track at a chosen moment through the library service.
 * CanExecute is true only while both ArchiveTrack and Time are set, and each property setter
 * recomputes it.
 */
using System;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Services.Libraries.Commands
{
	public class ExportChannelSnapshotCommand : ExportSnapshotCommandBase
	{
		private ArchiveTrack _archiveTrack;
		private DateTime? _time;

		//------------------------------------------------------------------------
		public ExportChannelSnapshotCommand(LibraryService service)
			: base(service)
		{
		}

		//------------------------------------------------------------------------
		public ArchiveTrack ArchiveTrack
		{
			get { return _archiveTrack; }
			set
			{
				// Assigning the same value again returns early, so CanExecute is not recomputed.
				if (_archiveTrack == value)
					return;
				_archiveTrack = value;
				UpdateCanExecute();
			}
		}

		//------------------------------------------------------------------------
		public DateTime? Time
		{
			get { return _time; }
			set
			{
				if (_time == value)
					return;
				_time = value;
				UpdateCanExecute();
			}
		}

		//------------------------------------------------------------------------
		protected override void Execute(object sender, object parameters, SnapshotExportSettings settings)
		{
			// Only Time is checked before the call, and ArchiveTrack goes to the service as it
			// stands.
			if (Time == null)
				throw new InvalidOperationException();
			Service.ExportSnapshot(ArchiveTrack, Time.Value, settings);
		}

		//------------------------------------------------------------------------
		private void UpdateCanExecute()
		{
			// Both values are required: for example, a selected track with a null Time leaves the
			// command disabled.
			CanExecute = _archiveTrack != null && _time != null;
		}
	}
}
