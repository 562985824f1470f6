/*
 * Saves a two-layout sequence in a ResourcesService that TestDomain uses alongside library and
 * appearance services. It then activates the sequence in a live LayoutViewModel and steps and
 * pauses it with the sequence toolbar, which exists only while a sequence is active.
 */
using System.Linq;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class LayoutSequenceTests
    {
        [Fact]
        public void TwoLayoutsSavedAsASequenceRunInTurnInTheLiveLayoutWhoseToolBarStepsAndPausesThem()
        {
            var service = new ResourcesService();
            TestDomain.Use(service, new LibraryService(), new LayoutAppearanceService());
            var first = new Layout(null) { Identifier = 1, Title = "Gate" };
            var second = new Layout(null) { Identifier = 2, Title = "Hall" };
            service.Layouts.AddRange(new[] { first, second });
            // This object is only handed to SaveLayoutSequence. The test activates the single
            // entry of LayoutSequences instead.
            var sequence = new LayoutSequence(null) { Identifier = -1, Title = "Rounds" };
            sequence.Layouts.AddRange(new[] { new LayoutSequenceItem(first), new LayoutSequenceItem(second) });
            service.SaveLayoutSequence(sequence);
            var live = new LayoutViewModel();

            Assert.Null(live.SequenceToolBar);
            live.ActivateLayoutSequence(service.LayoutSequences.Single());
            Assert.Same(first, live.ActiveLayout);
            live.SequenceToolBar.NextSequenceCommand.Execute(null);
            Assert.Same(second, live.ActiveLayout);
            // Next from the last layout wraps back to the first.
            live.SequenceToolBar.NextSequenceCommand.Execute(null);
            Assert.Same(first, live.ActiveLayout);
            live.SequenceToolBar.TogglePauseSequenceCommand.Execute(null);
            Assert.True(live.SequenceToolBar.IsOnPause);
            // Activating a plain layout ends the sequence, paused or not, and removes its toolbar.
            live.ActivateLayout(second);
            Assert.Null(live.SequenceToolBar);
            live.Dispose();
        }
    }
}
