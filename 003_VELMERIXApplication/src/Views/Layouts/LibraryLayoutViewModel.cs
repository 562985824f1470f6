/*
 * View model for the library of exported items. It wraps the library service's items in a filtered
 * collection ordered newest first and exposes open, show, delete, copy and print commands. Each
 * command receives the current selection as an IList parameter and casts it to library items. Its
 * can-execute check decides from that selection alone, and the execute handler checks again before
 * acting. Printing turns a selected image into PDF bytes or reads a PDF file as it is, and hands
 * the bytes to the PdfPrinting object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;

using Quanelin.Export;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;

using ManagedReports.Printing;
using ManagedReports.Snapshots;

using MessageBox = VELMERIX.Controls.MessageBox;


namespace VELMERIX.Application.Views.Layouts
{
    public class LibraryLayoutViewModel : ViewModel
    {
        private static readonly string DialogCaption = Resources.STR_LibraryLayoutViewModel_DialogCaption;
        private static readonly string FileNotFound = Resources.STR_FileNotFound;

        private readonly LibraryService _libraryService;

        #region constructor
        public LibraryLayoutViewModel()
        {
            // Resolves the library service once; Items and the delete and copy handlers all work
            // on this instance.
            _libraryService = CurrentDomain.ResolveService<LibraryService>();

            var comparer = new LibraryItemComparer();

            // Title is passed as the item text selector, and the comparer below puts the newest
            // items first.
            Items = new FilteredCollection<LibraryItem>(_libraryService.Items, item => item.Title, comparer);

            OpenCommand = new WindowRelayCommand(OnOpen, CanOpen);
            ShowCommand = new WindowRelayCommand(OnShow, CanShow);
            DeleteCommand = new WindowRelayCommand(OnDelete, CanDelete);
            CopyCommand = new WindowRelayCommand(OnCopy, CanCopy);
            PrintCommand = new WindowRelayCommand(OnPrint, CanPrint);
            // A default PDF printer is created here; the settable PdfPrinting property lets an
            // owner replace it.
            PdfPrinting = new PdfPrinter();
        }
        #endregion
        #region implementation 
        public FilteredCollection<LibraryItem> Items { get; private set; }
        public WindowRelayCommand OpenCommand { get; private set; }
        /// <summary>
        /// Shows an error box on the sender's window and returns false when the path is neither a
        /// file nor a folder, so callers stop. The sender must be a DependencyObject for the cast
        /// to succeed.
        /// </summary>
        private bool CheckExistance(object sender, string path)
        {
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                MessageBox.Show(Window.GetWindow((DependencyObject)sender), FileNotFound, DialogCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Enabled only for exactly one selected item that is completed and a file; an empty
        /// selection or a selection of several items disables it.
        /// </summary>
        private bool CanOpen(object sender, object parameter)
        {
            // The parameter must be an IList of library items; a null parameter or an item of
            // another type throws here.
            var list = new List<LibraryItem>(((IList)parameter).Cast<LibraryItem>());

            if (list.Count != 1)
                return false;

            var item = list[0];

            return item.IsCompleted && item.IsFile;
        }
        private void OnOpen(object sender, object parameter)
        {
            // Uses the first selected item; an empty selection does nothing.
            var item = ((IList)parameter).Cast<LibraryItem>().FirstOrDefault();
            if (item == null)
                return;

            if (!CheckExistance(sender, item.Path))
                return;

            try
            {
                // Opens the path through the shell; failures such as a file without an associated
                // program are reported in a message box.
                Process.Start(item.Path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Window.GetWindow((DependencyObject)sender), ex.Message, DialogCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        public WindowRelayCommand ShowCommand { get; private set; }
        /// <summary>
        /// Unlike open, a completed folder also qualifies.
        /// </summary>
        private bool CanShow(object sender, object parameter)
        {
            var list = new List<LibraryItem>(((IList)parameter).Cast<LibraryItem>());

            if (list.Count != 1)
                return false;

            var item = list[0];

            return item.IsCompleted;
        }
        private void OnShow(object sender, object parameter)
        {
            var item = ((IList)parameter).Cast<LibraryItem>().FirstOrDefault();
            if (item == null)
                return;

            if (!CheckExistance(sender, item.Path))
                return;

            try
            {
                // For a file, Explorer opens its folder with the file selected; a folder path is
                // opened directly.
                if (File.Exists(item.Path))
                {
                    Process.Start(new ProcessStartInfo("Explorer.exe", string.Format("/Select, \"{0}\"", item.Path)));
                }
                else
                {
                    Process.Start(item.Path);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Window.GetWindow((DependencyObject)sender), ex.Message, DialogCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        public WindowRelayCommand DeleteCommand { get; private set; }
        /// <summary>
        /// Enabled when at least one selected item can be deleted; OnDelete skips the others in the
        /// selection.
        /// </summary>
        private bool CanDelete(object sender, object parameter)
        {
            var list = new List<LibraryItem>(((IList)parameter).Cast<LibraryItem>());

            if (list.Count == 0)
                return false;

            int count = 0;
            foreach (var item in list)
                if (item.CanDelete)
                    count++;

            return count > 0;
        }
        private void OnDelete(object sender, object parameter)
        {
			
            // Asks for confirmation first; any answer but Yes leaves the library unchanged.
            if (MessageBox.Show(Window.GetWindow((DependencyObject)sender), Resources.STR_QUESTION_RemoveConfirm, DialogCaption, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            // The loop runs over a snapshot, so changes to the selection list while items are
            // removed do not affect it.
            var list = new List<LibraryItem>(((IList)parameter).Cast<LibraryItem>());
            foreach (var item in list)
            {
                if (item.CanDelete)
                    _libraryService.RemoveItem(item);
            }
        }
        public WindowRelayCommand CopyCommand { get; private set; }
        /// <summary>
        /// Every selected item must be completed, not failed and a file; a single folder or failed
        /// export in the selection disables copying.
        /// </summary>
        private bool CanCopy(object sender, object parameter)
        {
            var items = new List<LibraryItem>(((IList)parameter).Cast<LibraryItem>());
            if (items.Count == 0)
                return false;

            foreach(var item in items)
            {
                if (!item.IsCompleted)
                    return false;
                if(item.IsFailed)
                    return false;
                if(!item.IsFile)
                    return false;
            }

            return true;
        }
        private void OnCopy(object sender, object parameter)
        {
            // The dialog collects the destination and options; cancelling it copies nothing.
            var copyModel = new CopyLibraryItemsViewModel();

            var dialog = new Dialog(sender, new CopyLibraryItemsView(), copyModel);


            if (!dialog.ShowDialog())
                return;

			// Maps the chosen architecture to two flags, both false unless the player is to be
			// appended. Example: ArchitectureBoth with AppendPortablePlayer sets both, while
			// Architecture64Bit sets only the 64-bit flag.
			var architecture = (PortablePlayerArchitectureType) copyModel.SelectedPortablePlayerArchitectureType.Value;
            var copyPortablePlayer32 = copyModel.AppendPortablePlayer && (architecture == PortablePlayerArchitectureType.Architecture32Bit || architecture == PortablePlayerArchitectureType.ArchitectureBoth);
            var copyPortablePlayer64 = copyModel.AppendPortablePlayer && (architecture == PortablePlayerArchitectureType.Architecture64Bit || architecture == PortablePlayerArchitectureType.ArchitectureBoth);

            var items = new List<LibraryItem>(((IList)parameter).Cast<LibraryItem>());
            _libraryService.CopyItems(items, copyModel.Destination, copyModel.AppendWatermarkValidator, copyPortablePlayer32, copyPortablePlayer64);
        }
        public WindowRelayCommand PrintCommand { get; private set; }
        /// <summary>
        /// Returns the single selected item when it can be printed, otherwise null. A printable
        /// item is completed, not failed, a file, and either an image or a file with a .pdf
        /// extension. CanPrint and OnPrint both call it, so the two apply the same rules.
        /// </summary>
        private static LibraryItem GetPrintableItem(object parameter)
        {
            var list = new List<LibraryItem>(((IList)parameter).Cast<LibraryItem>());

            if (list.Count != 1)
                return null;

            var item = list.First();

            if (!item.IsCompleted)
                return null;
            if (item.IsFailed)
                return null;
            if (!item.IsFile)
                return null;


            switch (item.Type)
            {
                case ExportManagerItemType.Image:
                    return item;
                case ExportManagerItemType.File:
                    if (item.CompareExtension(".pdf"))
                        return item;
                    break;
            }

            return null;
        }
        /// <summary>
        /// Builds PDF bytes for an item that GetPrintableItem accepted: an image is converted to
        /// PDF and a PDF file is read as it is, while other types give null. The whole file is read
        /// into memory.
        /// </summary>
        private byte[] GetPrintData(LibraryItem item)
        {
            switch (item.Type)
            {
                case ExportManagerItemType.Image:
                    return ImageToPdfConverter.Convert(File.ReadAllBytes(item.Path));
                case ExportManagerItemType.File:
                    if (item.CompareExtension(".pdf"))
                        return File.ReadAllBytes(item.Path);
                    break;
            }

            return null;
        }
        private bool CanPrint(object sender, object parameter)
        {
            var item = GetPrintableItem(parameter);
            return item != null;
        }
        public IPdfPrinting PdfPrinting { get; set; }
        /// <summary>
        /// Each failure below means CanPrint should have disabled the command, or PdfPrinting was
        /// set to null by the owner.
        /// </summary>
        private void OnPrint(object sender, object parameter)
        {
            var item = GetPrintableItem(parameter);
            if (item == null)
                throw new InvalidOperationException();

            var data = GetPrintData(item);
            if (data == null)
                throw new InvalidOperationException();

            // Read once into a local so the null check and the call use the same object.
            var pdfPrinting = PdfPrinting;
            if (pdfPrinting == null)
                throw new InvalidOperationException();

            pdfPrinting.Print(data);
        }

        /// <summary>
        /// Orders by descending creation time and places null items after all others.
        /// </summary>
        private class LibraryItemComparer : Comparer<LibraryItem>
        {
            public override int Compare(LibraryItem x, LibraryItem y)
            {
                if (x == null && y == null)
                    return 0;
                if (x == null)
                    return 1;
                if (y == null)
                    return -1;

                // The comparison is reversed: an earlier item returns 1 and sorts later, so the
                // newest item comes first.
                if (x.CreationTime < y.CreationTime)
                    return 1;
                else if (x.CreationTime > y.CreationTime)
                    return -1;
                else
                    return 0;
            }
        }
        #endregion
    }
}
