/*
 * View model for an image-sample search criterion: the user loads a picture from a file or a
 * render source and may select regions, and the sample is later cropped and Base64-encoded for the
 * query together with an accuracy that starts at 30. SetSample is the single place where the shown
 * image, the selection and the owned sample are replaced together.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using Quanelin;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Views.Generic.SearchCriterias;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ImageCriteriaViewModel : SearchCriteria, IDisposable
	{
		public ImageCriteriaViewModel()
		{
			BrowseCommand = new WindowRelayCommand(OnBrowse);
			ClearRegionCommand = new RelayCommand(OnClearRegion, CanClearRegion);
			CloseCommand = new RelayCommand(OnClose, CanClose);
		}

		public IWindowCommand BrowseCommand { get; private set; }
		public ICommand ClearRegionCommand { get; private set; }
		public ICommand CloseCommand { get; private set; }

		public ImageSource Image
		{ get => _image; set => SetProperty(ref _image, value); }

		public Rect[] SelectedRects
		{ get => _selectedRects; set => SetProperty(ref _selectedRects, value); }

		public int Accuracy
		{ get => _accuracy; set => SetProperty(ref _accuracy, value); }

		public void SetSampleFromRenderSource(ViewPortRendering.ViewPortSource renderSource)
		{
			SetSample(_sampleHelper.CreateSampleFromViewPortSource(renderSource));
		}

		public bool GetCroppedImageAsBase64(out string data)
		{
			data = string.Empty;

			// With no sample loaded this returns false and leaves data empty, which GetValues
			// treats as no image input.
			if (_sample == null)
			{
				return false;
			}

			// Only the first selected rect is used; with no selection the fallback rect (0, 0,
			// 1.0, 1.0) is passed to the crop.
			var rect = _selectedRects.Length > 0 ? _selectedRects[0] : new Rect(0, 0, 1.0, 1.0);
			data = _sampleHelper.CropAndEncodeBase64(_sample, rect.Left, rect.Top, rect.Width, rect.Height);
			return true;
		}

		public void Dispose()
		{
			_sampleHelper.SafeDispose();
			_sample.SafeDispose();
		}

		private void SetSample(Sample sample)
		{
			// The image is built from the new sample before the old one is disposed; clearing
			// SelectedRects drops regions drawn on the previous image.
			Image = sample == null ? null : _sampleHelper.CreateImageSource(sample);
			SelectedRects = new Rect[0];
			_sample.SafeDispose();
			_sample = sample;
		}

		private void OnBrowse(object sender, object parameters)
		{
			using (var dialog = new OpenFileDialog())
			{
				dialog.CheckFileExists = true;
				dialog.Title = Resources.STR_ImageCriteriaViewModel_BrowseImage;
				dialog.Filter = DialogFileFilterHelper.CreateFilter(
					Resources.STR_ImageCriteriaViewModel_Images, "*.jpg;*.jpeg;*.png;*.bmp",
					Resources.STR_ImageCriteriaViewModel_AllFiles, "*.*");

				if (dialog.ShowDialog(new Win32WindowWrapper(sender)) != DialogResult.OK)
				{
					return;
				}

				try
				{
					// If the file cannot be loaded, its exception message is shown and the current
					// sample stays in place.
					SetSample(_sampleHelper.CreateSampleFromFile(dialog.FileName));
				}
				catch (Exception e)
				{
					VELMERIX.Controls.MessageBox.Show(sender, e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			}
		}

		private bool CanClearRegion(object obj)
		{
			return _selectedRects.Length > 0;
		}

		private void OnClearRegion(object obj)
		{
			SelectedRects = new Rect[0];
		}

		private bool CanClose(object obj)
		{
			// Close is enabled only while an image is shown; it passes null to SetSample, which
			// clears the image and the selection.
			return _image != null;
		}

		private void OnClose(object obj)
		{
			SetSample(null);
		}

		private ImageSource _image;
		private Sample _sample;
		private Rect[] _selectedRects = new Rect[0];
		private int _accuracy = 30;

		private readonly SampleHelper _sampleHelper = new SampleHelper();
	}
}
