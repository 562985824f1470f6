// Stand-in for the callback interfaces of CefSharp (CefSharp.dll), which no package registry
// serves: a handler answers Chromium through them, now or later from another thread.
using System;
using System.Collections.Generic;

namespace CefSharp
{
    public interface IAuthCallback : IDisposable
    {
        void Continue(string username, string password);

        void Cancel();
    }

    public interface IRequestCallback : IDisposable
    {
        void Continue(bool allow);
    }

    public interface IJsDialogCallback : IDisposable
    {
        void Continue(bool success, string userInput = "");
    }

    public interface IRunContextMenuCallback : IDisposable
    {
        void Cancel();
    }

    public interface IBeforeDownloadCallback : IDisposable
    {
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback : IDisposable
    {
        void Cancel();
    }

    public interface IMediaAccessCallback : IDisposable
    {
        void Continue(MediaAccessPermissionType allowedPermissions);
    }

    public interface IFileDialogCallback : IDisposable
    {
        void Continue(List<string> filePaths);

        void Cancel();
    }
}
