/*
 * Loads the matched subject image for an external-service event in the background and exposes it
 * as a bindable Image. The constructor starts the load without awaiting it. The blocking fetch
 * runs on a pool thread with a cancellation token that Dispose can trigger. Image stays null until
 * the load ends. It then holds the decoded JPEG, or NoDataImage when the server returned no
 * matched image. If anything threw, including cancellation, it holds NoArchiveImage.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Images;
using VELMERIX.Controls.MVVM;
using Quanelin;
using Quanelin.Export;
using Quanelin.ExternalServices;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceSubjectImageViewModel : ViewModel, ISubjectImageViewModel
	{
		object _image;
		CancellationTokenSource _cancellationTokenSource;

		public ExternalServiceSubjectImageViewModel(ExternalServiceEvent e)
		{
			// Fire-and-forget: the constructor returns before the image arrives, and errors are
			// handled inside InitializeAsync rather than thrown here.
			InitializeAsync(e);
		}
		#region ISubjectImageViewModel Members

		/// <summary>
		/// Only has an effect while a load is in progress. After loading ends, the token source is
		/// null and nothing is cancelled.
		/// </summary>
		public void Dispose()
		{
			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Cancel();
			}
		}

		public object Image
		{
			get => _image;
			set => SetProperty(ref _image, value);
		}
		async void InitializeAsync(ExternalServiceEvent e)
		{
			if (_cancellationTokenSource != null)
			{
				throw new InvalidOperationException();
			}

			try
			{
				// The using block disposes the token source once the awaited task finishes or
				// throws. The finally block then clears the field.
				using (_cancellationTokenSource = new CancellationTokenSource())
				{
					var cancellationToken = _cancellationTokenSource.Token;
					var domain = e.Server.Domain;
					var serviceIdentifier = e.ServiceIdentifier;
					var imagesData = new ExternalServiceEventEntryImagesData(e.TargetIdentifier, e.Identifier);
					// Passing the token to Task.Run as well means a cancellation before the task
					// starts throws at the await. That exception lands in the catch block.
					Image = await Task.Run(() => GetImage(domain, serviceIdentifier, imagesData, cancellationToken), cancellationToken);
				}
			}
			catch
			{
				// Every failure becomes the same placeholder, so a cancelled load and a server
				// error look identical in the view.
				Image = NoArchiveImage.Instance;
			}
			finally
			{
				_cancellationTokenSource = null;
			}
		}
		object GetImage(Domain domain, int serviceIdentifier, ExternalServiceEventEntryImagesData imagesData, CancellationToken cancellationToken)
		{
			new EventEntryImageProvider(domain, serviceIdentifier)
				.GetImages(imagesData, out var images, cancellationToken.WaitHandle.SafeWaitHandle);

			object image = NoDataImage.Instance;

			// Only the "__MatchedImage" entry is used. When it is missing or has zero length, the
			// NoDataImage placeholder is returned.
			var imageBlob = images.TryGetOrNull("__MatchedImage");
			if (imageBlob != null && imageBlob.Length != 0)
			{
				image = ImageSourceHelper.FromJpegBytes(imageBlob);
			}

			return image;
		}
		#endregion
	}
}
