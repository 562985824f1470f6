/*
 * Gives one channel desktop keyboard and mouse input: it tracks whether input is available, lets a
 * caller switch it on, and then forwards keys and mouse events to a lock obtained from the
 * channel. Availability is recomputed when either the channel's permitted capabilities or the
 * domain channel's own capabilities change, and both must include DesktopInput; losing it forces
 * IsEnabled to false. Enabling starts an asynchronous lock request whose result is kept only if it
 * is still wanted when it arrives, while disabling cancels a pending request and releases the held
 * lock. Mouse positions are rescaled into the viewport rectangle, which is read and written under
 * its own lock.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CentralServer;
using Quanelin;
using Quanelin.DesktopInputs;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class DesktopInputController : IChannelCapabilitiesChangedHandler, IDisposable
    {
        private readonly Channel _channel;
        private readonly Quanelin.Channel _domainChannel;
        private bool _disposed;
        private bool _isEnabled;
        private bool _isAvailable;
        /// <summary>
        /// Set while a lock request is in flight; cleared when that request finishes without
        /// cancellation, or by the IsEnabled setter when it cancels it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// The held input lock; it is null while disabled, while a request is pending or after a
        /// failed request, and every Send method drops its input in that case.
        /// </summary>
        private ChannelDesktopInput _input;

        public DesktopInputController(Channel channel)
        {
            _channel = channel;
            _channel.PermittedCapabilitiesChanged += OnChannelPermittedCapabilitiesChanged;
            _domainChannel = _channel.DomainChannel;
            _domainChannel.AddCapabilitiesChangedHandler(this);
            // Sets the starting availability; IsAvailableChanged fires here only if the result is
            // true, since the field starts false.
            UpdateIsAvailable();
        }

        public event EventHandler IsAvailableChanged;
        public event EventHandler IsEnabledChanged;

        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }

            private set
            {
                if (_isAvailable == value)
                    return;

                _isAvailable = value;

                // Losing availability switches input off first, so IsEnabledChanged is raised
                // before IsAvailableChanged.
                if (!_isAvailable)
                    IsEnabled = false;

                OnIsAvailableChanged();
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (value == _isEnabled)
                    return;

                // Only a change of value throws once disposed; Dispose sets false before it marks
                // the controller disposed, so that call still goes through.
                if (_disposed)
                    throw new ObjectDisposedException(GetType().ToString());

                _isEnabled = value;

                if (_isEnabled)
                {
                    // Not awaited: IsEnabled is true and IsEnabledChanged fires at once, before
                    // the lock arrives, and Send calls are dropped until it does.
                    RequestInputControlAsync();
                }
                else
                {
                    if (_cancellationTokenSource != null)
                    {
                        // The pending request sees the cancellation and drops any lock it still
                        // receives; its finally block then leaves the field alone, so a newer
                        // request started later keeps its own source.
                        _cancellationTokenSource.Cancel();
                        _cancellationTokenSource = null;
                    }
                    _input.SafeDispose();
                    _input = null;
                }

                OnIsEnabledChanged();
            }
        }

        private readonly object _viewPortRenderingPositionSyncRoot = new object();
        private Rect _viewPortRenderingPosition;

        public Rect ViewPortRenderingPosition
        {
            get
            {
                // Rect holds four doubles, so the lock keeps a reader from seeing a half-written
                // rectangle.
                lock (_viewPortRenderingPositionSyncRoot)
                {
                    return _viewPortRenderingPosition;
                }
            }
            set
            {
                lock (_viewPortRenderingPositionSyncRoot)
                {
                    _viewPortRenderingPosition = value;
                }
            }
        }

        public void SendKey(InputKey key)
        {
            if (_input == null)
                return;

            _input.SendKey(key);
        }

        public void SendMouse(InputMouse mouse)
        {
            if (_input == null)
                return;

            // Drops mouse events outside the viewport rectangle; inside it the position is
            // rewritten in place before sending.
            if (!FixMousePosition(mouse))
                return;

            _input.SendMouse(mouse);
        }

        public void SendMouseWheel(InputMouseWheel mouseWheel)
        {
            if (_input == null)
                return;

            if (!FixMousePosition(mouseWheel))
                return;

            _input.SendMouseWheel(mouseWheel);
        }

        public void OnChannelCapabilitiesChanged(ChannelCapabilitiesChangedEventArgs args)
        {
            // Recomputes availability on the dispatcher rather than on the calling thread, and
            // skips it if the controller was disposed by the time it runs.
            CurrentDomain.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (_disposed)
                    return;

                UpdateIsAvailable();
            }));
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            // Unsubscribes before disabling, so no new capability change reaches this controller;
            // a recompute already queued on the dispatcher is stopped by the _disposed check.
            _domainChannel.RemoveCapabilitiesChangedHandler(this);
            _channel.PermittedCapabilitiesChanged -= OnChannelPermittedCapabilitiesChanged;

            // Cancels a pending request and releases the lock while _disposed is still false,
            // since after that the setter would throw on a change.
            IsEnabled = false;

            _disposed = true;
        }

        /// <summary>
        /// Its result is seen only through _input; exceptions other than TaskCanceledException and
        /// CSException are not caught here.
        /// </summary>
        private async void RequestInputControlAsync()
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().ToString());

            if (_input != null)
                throw new InvalidOperationException();

            using (var cancellationTokenSource = new CancellationTokenSource())
            {
                _cancellationTokenSource = cancellationTokenSource;
                var cancellationToken = _cancellationTokenSource.Token;

                try
                {
                    var input = await _channel.LockDesktopInputAsync(cancellationToken);
                    // The lock may arrive after input was switched off or the controller disposed;
                    // it is then released at once instead of being kept.
                    if (cancellationToken.IsCancellationRequested || _disposed || !_isEnabled)
                    {
                        input.SafeDispose();
                        return;
                    }
                    _input = input;
                }
                catch (TaskCanceledException)
                {
                }
                catch (CSException ex)
                {
                    // A server error is shown to the user with the channel title; IsEnabled stays
                    // true while _input stays null.
                    CurrentDomain.Domain.Notify(Common.SeverityLevel.Error, Resources.STR_DesktopInputController_LockDesktopInputError, _channel.Title, ex.Message);
                }
                finally
                {
                    // Clears the shared field only when this request was not cancelled; when it
                    // was, the setter has already cleared it and a newer request may own it.
                    if (!cancellationToken.IsCancellationRequested)
                        _cancellationTokenSource = null;
                }
            }
        }

        private void OnChannelPermittedCapabilitiesChanged(object sender, EventArgs e)
        {
            UpdateIsAvailable();
        }

        private void OnIsEnabledChanged()
        {
            if (IsEnabledChanged != null)
                IsEnabledChanged(this, EventArgs.Empty);
        }

        private void OnIsAvailableChanged()
        {
            if (IsAvailableChanged != null)
                IsAvailableChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Turns absolute coordinates into fractions of the viewport, in place. Example: a
        /// rectangle at (100, 50) sized 200 by 100 and a point (150, 100) give Left 0.25 and Top
        /// 0.5.
        /// </summary>
        private bool FixMousePosition(IInputMousePosition mousePosition)
        {
            var rect = ViewPortRenderingPosition;

            // An empty rectangle means no rendering position is known, so the event is dropped.
            if (rect.IsEmpty)
                return false;

            if (!rect.Contains(mousePosition.Left, mousePosition.Top))
                return false;

            mousePosition.Left = (mousePosition.Left - rect.Left) / rect.Width;
            mousePosition.Top = (mousePosition.Top - rect.Top) / rect.Height;

            return true;
        }

        private void UpdateIsAvailable()
        {
            // Both must allow DesktopInput: the capabilities the channel is permitted and those
            // the domain channel reports.
            IsAvailable = _channel.PermittedCapabilities.HasFlag(ChannelCapabilities.DesktopInput) && _domainChannel.GetCapabilities().HasFlag(ChannelCapabilities.DesktopInput);
        }
    }
}
