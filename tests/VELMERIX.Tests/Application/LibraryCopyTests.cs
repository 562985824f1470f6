/*
 * Copies a selected library file to a target folder the way the library's copy command and dialog
 * would. The library service gets a temporary library path, the copy dialog's model is filled and
 * accepted, and LibraryService.CopyItems does the copy. Each test instance works in its own folder
 * under the temp path, which Dispose deletes with everything in it.
 */
using System;
using System.IO;
using System.Linq;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Controls.Behaviors;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class LibraryCopyTests : IDisposable
    {
        /// <summary>
        /// A new GUID in N form gives each instance its own folder name of 32 hex digits.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// The copy dialog is a WPF window, which doesn't load here: its model is accepted as its OK
        /// button does, and the selection is copied as LibraryLayoutViewModel.OnCopy then copies it.
        /// </summary>
        [Fact]
        public void ALibraryCopyAcceptedCopiesTheSelectedFiles()
        {
            string library = Path.Combine(_directory, "Library"), target = Path.Combine(_directory, "Stick");
            Directory.CreateDirectory(library);
            File.WriteAllText(Path.Combine(library, "Camera 1.jpg"), "picture");
            File.WriteAllText(Path.Combine(library, "Report.pdf"), "report");
            var service = new LibraryService { DefaultPath = library };
            service.Activate();
            TestDomain.Use(service);
            // Only the picture is selected, so the report must not reach the target.
            var selected = service.Items.Where(x => x.Title == "Camera 1.jpg").ToList();
            // The library's copy command must accept that selection as its parameter.
            Assert.True(((IWindowCommand)new LibraryLayoutViewModel().CopyCommand).CanExecute(null, selected));
            var copy = new CopyLibraryItemsViewModel();
            var accept = (IWindowCommand)copy.AcceptCommand;
            // Accept is refused while no destination is set.
            Assert.False(accept.CanExecute(null, null));

            copy.Destination = target;
            Assert.True(accept.CanExecute(null, null));
            accept.Execute(null, null);

            Assert.True(copy.DialogResult);
            // The test never creates the target folder, so CopyItems must create it. The folder
            // must then hold only Camera 1.jpg, with its text unchanged.
            service.CopyItems(selected, copy.Destination, copy.AppendWatermarkValidator, false, false);
            Assert.Equal(new[] { "Camera 1.jpg" }, Directory.GetFiles(target).Select(Path.GetFileName));
            Assert.Equal("picture", File.ReadAllText(Path.Combine(target, "Camera 1.jpg")));
        }
    }
}
