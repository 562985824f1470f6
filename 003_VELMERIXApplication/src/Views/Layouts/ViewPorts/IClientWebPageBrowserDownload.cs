/*
 * Interfaces for a client web page browser's downloads and errors. A handler receives download
 * requests. Each request exposes its name, destination, progress, size and completion, raises
 * StateUpdated, and offers Continue or Cancel. An error target takes messages tagged with a
 * severity.
 */
using System;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IClientWebPageBrowserDownloadHandler
	{
		void OnDownloadRequested(object sender, IClientWebPageBrowserDownloadRequest request);
	}

	public interface IClientWebPageBrowserDownloadRequest
	{
		event EventHandler StateUpdated;

		string SuggestedName { get; }

		string DestinationPath { get; set; }

		double Progress { get; }

		bool IsCompleted { get; }

		ulong FileSize { get; }

		void Continue(string path);

		void Cancel();
	}

	public interface IClientWebPageBrowserErrorTarget
	{
		void OnError(SeverityLevel severity, string message);
	}
}
