/*
 * Settable options for a client web page browser: address, allowed popup count, and switches for
 * prompts, uploads and certificate errors. A separate handler checks a Uri.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IClientWebPageBrowserProperties
	{
		string Address
		{
			get;
			set;
		}

		int AllowedPopupCount
		{
			get;
			set;
		}

		bool IsPromptAllowed
		{
			get;
			set;
		}

		bool IsUploadAllowed
		{
			get;
			set;
		}

		bool IgnoreCertificateErrors
		{
			get;
			set;
		}
	}

	public interface IClientWebPageBrowserUriHandler
	{
		bool IsAllowed(Uri uri);
	}
}
