using System;
using System.Windows.Input;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.IncidentStories;
using VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class SnapshotAndIncidentStoryTests
    {
        [Fact]
        public void ChannelSnapshotCanRunOnlyWithBothTrackAndTime()
        {
            ICommand command = new ExportChannelSnapshotCommand(new LibraryService());
            var track = new ArchiveTrack();
            int changes = 0;
            command.CanExecuteChanged += (sender, e) => changes++;
            var snapshot = (ExportChannelSnapshotCommand)command;

            snapshot.ArchiveTrack = track;
            Assert.False(command.CanExecute(null));

            snapshot.Time = new DateTime(2026, 3, 5, 10, 0, 0, DateTimeKind.Utc);
            Assert.True(command.CanExecute(null));

            snapshot.ArchiveTrack = track;
            snapshot.ArchiveTrack = null;
            Assert.False(command.CanExecute(null));
            Assert.Equal(2, changes);
        }

        [Fact]
        public void StoryWithoutTitleIsNotSavedAndEachSaveHandsOnANewContract()
        {
            var saved = new IncidentStoryDataContract { Title = "Gate", Description = "Car at the gate" };
            var editor = new IncidentStoryEditViewModel(null, saved);
            IncidentStoryEditViewModel.SaveRequestedEventArgs request = null;
            editor.SaveRequested += (sender, e) => request = e;

            editor.StoryTitle = " ";
            Assert.NotNull(editor[nameof(editor.StoryTitle)]);
            Assert.False(editor.SaveAndCloseCommand.CanExecute(null));

            editor.StoryTitle = "Gate 2";
            Assert.True(editor.SaveAndCloseCommand.CanExecute(null));
            editor.SaveAndCloseCommand.Execute(null);

            Assert.True(request.Close);
            Assert.NotSame(saved, request.StoryDataContract);
            Assert.Equal("Gate 2", request.StoryDataContract.Title);
            Assert.Equal("Car at the gate", request.StoryDataContract.Description);

            editor.SaveCommand.Execute(null);
            Assert.False(request.Close);
        }
    }
}
