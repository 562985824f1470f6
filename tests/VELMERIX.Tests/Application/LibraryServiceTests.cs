/*
 * Exercises LibraryService in its own temporary folder: xUnit builds a new instance for each test,
 * so the constructor creates the folder and Dispose deletes it with everything in it. The service
 * lists that folder when activated and gives each entry a type. It names exports from a mask and
 * picks paths that are not taken. It tracks added items, and removing one deletes its file. A
 * video export page edits a copy of the default settings and writes it back only when accepted.
 */
using System;
using System.IO;
using System.Linq;
using Quanelin.Export;
using VELMERIX.Application.Services.Libraries;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class LibraryServiceTests : IDisposable
    {
        /// <summary>
        /// A GUID in N format, 32 hex digits without dashes, gives each instance its own folder
        /// name.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public LibraryServiceTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            if (Directory.Exists(_directory))
                Directory.Delete(_directory, true);
        }

        private string CreateFile(string name, string text = "data")
        {
            string path = Path.Combine(_directory, name);
            File.WriteAllText(path, text);
            return path;
        }

        private LibraryService ActivateLibrary()
        {
            var service = new LibraryService();
            // The folder is set before Activate so that the first listing reads this test's
            // folder.
            service.DefaultPath = _directory;
            service.Activate();
            return service;
        }

        [Fact]
        public void ListsTheExportedFilesOfTheLibraryFolder()
        {
            CreateFile("Camera 1.jpg", "12345");
            CreateFile("Report.pdf");
            Directory.CreateDirectory(Path.Combine(_directory, "Clip"));

            var service = ActivateLibrary();

            // The subfolder is listed as an entry too. The listing's order isn't part of what is
            // checked, so the titles are sorted before they are compared.
            Assert.Equal(new[] { "Camera 1.jpg", "Clip", "Report.pdf" }, service.Items.Select(x => x.Title).OrderBy(x => x));
            LibraryItem image = service.Items.Single(x => x.Title == "Camera 1.jpg");
            Assert.Equal(ExportManagerItemType.Image, image.Type);
            Assert.True(image.IsCompleted && image.IsFile && !image.IsFailed);
            // Size is the byte count: "12345" written with the default encoding is 5 bytes.
            Assert.Equal(5UL, image.Size);
            LibraryItem pdf = service.Items.Single(x => x.Title == "Report.pdf");
            Assert.Equal(ExportManagerItemType.File, pdf.Type);
            // The extension comparison ignores case, so ".PDF" matches "Report.pdf".
            Assert.True(pdf.CompareExtension(".PDF"));
            Assert.False(service.Items.Single(x => x.Title == "Clip").IsFile);
            Assert.True(pdf.IsFile);
        }

        [Fact]
        public void ExportedFileIsNamedFromTheMaskAndNeverOverwritesAnother()
        {
            var time = new DateTime(2026, 3, 4, 5, 6, 7, 89, DateTimeKind.Local);
            // The slash in the stream title becomes an underscore and its dot stays. Numeric parts
            // are zero-padded, so month 3 gives 03 and millisecond 89 gives 089.
            string name = LibraryService.FormatPatternString("$(StreamTitle) $(Year)-$(Month)-$(Day) $(Hour)-$(Minute)-$(Second).$(Millisecond)", "Gate/Door 1.5", time);
            Assert.Equal("Gate_Door 1.5 2026-03-04 05-06-07.089", name);

            string path = Path.Combine(_directory, name + ".jpg");
            // A path that doesn't exist yet comes back unchanged.
            Assert.Equal(path, LibraryService.GetNonexistentPath(path));
            CreateFile(name + ".jpg");
            CreateFile(name + " (1).jpg");
            // The name and its (1) variant are both taken, so the counter goes on to (2) and no
            // file is overwritten.
            Assert.Equal(Path.Combine(_directory, name + " (2).jpg"), LibraryService.GetNonexistentPath(path));

            string nested = Path.Combine(_directory, "sub", "dir", "x.png");
            // CreatePath creates the missing directories, sub and dir, of a file's path.
            LibraryService.CreatePath(nested);
            Assert.True(Directory.Exists(Path.GetDirectoryName(nested)));
        }

        [Fact]
        public void AddedItemCompletesAndRemovingDeletesItsFile()
        {
            var service = ActivateLibrary();
            string path = CreateFile("download.csv");

            // An item added with false starts out not completed. Setting its Status to None then
            // marks it completed, and it is already in Items.
            LibraryItem item = service.AddItem(path, false);
            Assert.False(item.IsCompleted);
            item.Status = ExportManagerItemStatus.None;
            Assert.True(item.IsCompleted);
            Assert.Same(item, Assert.Single(service.Items));

            bool removing = false;
            item.Removing += (s, e) => removing = true;
            // RemoveItem raises the item's Removing event, drops the item from Items and deletes
            // its file from disk.
            service.RemoveItem(item);

            Assert.True(removing);
            Assert.Empty(service.Items);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void AnotherFolderReplacesTheListingButKeepsFilesExportedElsewhere()
        {
            CreateFile("old.jpg");
            string other = Path.Combine(_directory, "other");
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "new.png"), "x");
            string elsewhere = Path.Combine(_directory, "elsewhere");
            Directory.CreateDirectory(elsewhere);
            File.WriteAllText(Path.Combine(elsewhere, "saved.jpg"), "x");

            var service = ActivateLibrary();
            // saved.jpg lies outside the library folder and is added with true, so it survives the
            // change of DefaultPath below.
            service.AddItem(Path.Combine(elsewhere, "saved.jpg"), true);
            service.DefaultPath = other;

            // old.jpg from the previous folder is gone, new.png comes from the new folder's
            // listing, and saved.jpg stays.
            Assert.Equal(new[] { "new.png", "saved.jpg" }, service.Items.Select(x => x.Title).OrderBy(x => x));
        }

        [Fact]
        public void VideoExportPageEditsACopyOfTheDefaultSettingsUntilAccepted()
        {
            var library = new LibraryService();
            // The page gets the current defaults and a callback that stores the accepted settings
            // back into the library.
            var page = new VELMERIX.Application.Views.Settings.Export.VideoExportViewModel(library.DefaultVideoExportSettings, settings => library.DefaultVideoExportSettings = settings);

            page.UseDefaultPath = false;
            page.Path = _directory;
            page.FileNameMask = "$(StreamTitle) $(Year)";
            // Until AcceptChanges runs, the edits reach only the page's copy, so the library still
            // has UseDefaultPath true.
            Assert.True(library.DefaultVideoExportSettings.UseDefaultPath);

            page.AcceptChanges();

            Assert.Equal(new object[] { false, _directory, "$(StreamTitle) $(Year)" }, new object[] { library.DefaultVideoExportSettings.UseDefaultPath, library.DefaultVideoExportSettings.Path, library.DefaultVideoExportSettings.FileNameMask });
        }
    }
}
