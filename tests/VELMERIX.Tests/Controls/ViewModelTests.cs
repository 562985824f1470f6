/*
 * Tests that ViewModel.SetTitleSource makes Title follow one property of one source at a time.
 * TitleChanged is raised once for each change of the shown title.
 */
using System.Collections.Generic;
using VELMERIX.Common;
using VELMERIX.Controls.MVVM;
using Xunit;

namespace VELMERIX.Tests.Controls
{
    public class ViewModelTests
    {
        class Camera : NotifyPropertyChanged
        {
            private string _title;

            public string Title
            {
                get { return _title; }
                set { SetProperty(ref _title, value); }
            }
        }

        [Fact]
        public void TitleFollowsOnlyItsCurrentSource()
        {
            var camera = new Camera { Title = "Gate" };
            var viewModel = new ViewModel();
            var titles = new List<string>();
            viewModel.TitleChanged += (sender, e) => titles.Add(e.Title);

            viewModel.SetTitleSource(camera, x => x.Title);
            Assert.Equal("Gate", viewModel.Title);

            camera.Title = "Hall";
            // Setting the same value again raises nothing, so titles holds "Hall" only once.
            camera.Title = "Hall";
            // ToString returns the current title.
            Assert.Equal("Hall", viewModel.ToString());

            var other = new Camera { Title = "Dock" };
            viewModel.SetTitleSource(other, x => x.Title);
            // The replaced source is no longer followed, so its change is ignored.
            camera.Title = "Lobby";
            Assert.Equal("Dock", viewModel.Title);

            viewModel.SetTitleSource<Camera, string>(null, x => x.Title);
            other.Title = "Yard";
            // A null source gives an empty title, and the previous source's change no longer
            // counts.
            Assert.Equal("", viewModel.Title);
            Assert.Equal(new[] { "Gate", "Hall", "Dock", "" }, titles);
        }
    }
}
