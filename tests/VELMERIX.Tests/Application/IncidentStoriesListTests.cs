using System.Collections.Generic;
using VELMERIX.Application.Views.Layouts.IncidentStories;
using VELMERIX.Application.Views.Layouts.IncidentStories.DataContracts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class IncidentStoriesListTests
    {
        [Fact]
        public void OnlyOneSelectedStoryCanBeEditedAndItsContractIsHandedOn()
        {
            var list = new IncidentStoriesListViewModel();
            var first = new IncidentStoryDataContract { Title = "Gate" };
            var second = new IncidentStoryDataContract { Title = "Parking" };
            list.Add(first);
            list.Add(second);
            IncidentStoryDataContract edited = null;
            list.EditStoryRequested += (sender, e) => edited = e.StoryDataContract;

            Assert.False(list.EditCommand.CanExecute(new List<object>(list.Stories)));
            Assert.False(list.EditCommand.CanExecute(null));
            Assert.True(list.EditCommand.CanExecute(new List<object> { list.Stories[1] }));

            list.EditCommand.Execute(new List<object> { list.Stories[1] });
            Assert.Same(second, edited);
        }

        [Fact]
        public void RemovedStoryIsTheOneWithThatContract()
        {
            var list = new IncidentStoriesListViewModel();
            var story = new IncidentStoryDataContract { Title = "Gate" };
            list.Add(new IncidentStoryDataContract { Title = "Gate" });
            list.Add(story);

            list.Remove(story);

            var left = Assert.Single(list.Stories);
            Assert.NotSame(story, left.DataContract);
            Assert.Equal("Gate", left.ToString());
        }
    }
}
