// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog, CommonFileDialogFilter and
// CommonFileDialogResult of the Windows API Code Pack, which no package registry serves. The dialog
// hands on to the Windows Forms folder and file dialogs, which do the picking.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok = 1,
        Cancel = 2
    }

    public class CommonFileDialogFilter
    {
        /// <summary>
        /// extensionList holds the extensions separated by commas or semicolons, with or without
        /// the leading "*." ("jpg,.png" or "*.jpg;*.png").
        /// </summary>
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            var patterns = extensionList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim().TrimStart('*', '.'))
                .Where(x => x.Length > 0)
                .Select(x => "*." + x)
                .ToList();
            // The form of the Windows Forms dialogs: "Images (*.jpg, *.png)|*.jpg;*.png".
            FormsFilter = $"{displayName} ({string.Join(", ", patterns)})|{string.Join(";", patterns)}";
        }

        internal string FormsFilter { get; }
    }

    public class CommonOpenFileDialog : IDisposable
    {
        private List<string> _fileNames = new List<string>();

        public CommonOpenFileDialog()
        {
        }

        public CommonOpenFileDialog(string title)
        {
            Title = title;
        }

        public string Title { get; set; }

        public string InitialDirectory { get; set; }

        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        public IEnumerable<string> FileNames => _fileNames;

        public string FileName => _fileNames.FirstOrDefault();

        /// <summary>
        /// Shows the dialog modal to the window of ownerWindowHandle.
        /// </summary>
        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            var owner = new OwnerWindow(ownerWindowHandle);
            _fileNames = new List<string>();
            if (IsFolderPicker)
            {
                // The Windows Forms folder dialog picks one folder, whatever Multiselect says.
                using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = InitialDirectory ?? string.Empty })
                {
                    if (dialog.ShowDialog(owner) != DialogResult.OK)
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    _fileNames.Add(dialog.SelectedPath);
                }
            }
            else
            {
                using (var dialog = new OpenFileDialog { Title = Title, InitialDirectory = InitialDirectory, Multiselect = Multiselect })
                {
                    dialog.Filter = string.Join("|", Filters.Select(x => x.FormsFilter));
                    if (dialog.ShowDialog(owner) != DialogResult.OK)
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    _fileNames.AddRange(dialog.FileNames);
                }
            }
            return CommonFileDialogResult.Ok;
        }

        public void Dispose()
        {
        }

        private class OwnerWindow : IWin32Window
        {
            public OwnerWindow(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }
    }
}
