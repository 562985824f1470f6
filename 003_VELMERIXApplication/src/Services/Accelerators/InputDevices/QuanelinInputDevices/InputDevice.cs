/*
 * Adapts one QuanelinInput device to the application's input-device interfaces. The constructor
 * registers this object as the device's event handler, acquires the device, caches its buttons by
 * id and builds default bindings chosen by the device name. Device callbacks are re-posted to the
 * application dispatcher at Input priority, where they raise key, axis, jog dial and shuttle
 * events. Axis updates are coalesced into one pending event guarded by _syncRoot. Buttons held
 * down are tracked as modifiers, which feed both the keys created for events and the focus
 * modifier that reroutes zoom into focus. RequestKey makes button releases raise KeyReceived until
 * CancelRequestKey.
 */
using VMS.Shared;
using VELMERIX.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices
{
    public class InputDevice : IInputDevice, IInputKeyProvider, QuanelinInput.IEventHandler, IDisposable, IListenJogDial, IListenShuttle
    {
        /// <summary>
        /// Custom commands this device adds. Each member is turned into a per-device string by
        /// FormatCustomCommandIdentifier together with Identifier, so the same member yields a
        /// different command id for each device name.
        /// </summary>
        private enum CustomCommandIdentifier
        {
            FocusModifier
        }

        /// <summary>
        /// Name reported by the device. It selects the default binding table and prefixes the
        /// custom command identifiers.
        /// </summary>
        public string Identifier { get; }

        public string Title { get; }

        public InputDevice(QuanelinInput.Device device)
        {
            _device = device ?? throw new ArgumentNullException(nameof(device));
            // Registers for the device callbacks and acquires the device; Dispose undoes these in
            // reverse order before disposing the device.
            _device.AddEventHandler(this);
            _device.SetAcquired(true);

            Identifier = _device.GetName();
            Title = _device.GetTitle();

            // A blank title falls back to the device name, so ToString and the message prefix in
            // OnMessage are blank only if the name is blank too.
            if (string.IsNullOrWhiteSpace(Title))
                Title = Identifier;

            // Buttons are looked up by id for titles, actions and input text. ToDictionary throws
            // if the device reports two buttons with the same id.
            _buttons = _device.GetButtons(false).ToDictionary(x => x.Id, x => x);

            // Only one custom command, the focus modifier, is offered for binding;
            // SetCustomCommandBindings later reads which key the user bound to it.
            _customCommands = new List<AcceleratorCommand>
            {
                new AcceleratorCommand(
                    AcceleratorCommand.FormatCustomCommandIdentifier(Identifier, CustomCommandIdentifier.FocusModifier),
                    Properties.Resources.STR_QuanelinInputDevice_FocusModifier,
                    string.Empty,
                    AcceleratorCommandGroup.DeviceControl,
                    100)
            };

            // Must run after Identifier and _buttons are set, because the table is picked by
            // Identifier and CreateJoystickInputKey reads button titles from _buttons.
            InitializeDefaultBindings();
        }

        public void Dispose()
        {
            // A second call returns here. After the first call _device is null, so IsAvailable
            // reports false and Start must not be called.
            if (_device == null)
                return;

            _device.SetAcquired(false);
            _device.RemoveEventHandler(this);
            _device.Dispose();
            _device = null;

            // Drops the subscriber references of the press, axis and release events so this object
            // no longer holds them.
            KeyPressed = null;
            AxesChanged = null;
            KeyReleased = null;
        }

        public override string ToString()
        {
            return Title;
        }

        public event EventHandler<Events.InputDeviceKeyEventArgs> KeyPressed;
        public event EventHandler<Events.InputDeviceAxisEventArgs> AxesChanged;
        public event EventHandler<Events.InputDeviceKeyEventArgs> KeyReleased;

        /// <summary>
        /// Null-conditional, so a disposed wrapper reports unavailable instead of throwing.
        /// </summary>
        public bool IsAvailable => _device?.IsAvailable() == true;

        public void Start()
        {
            _device.Start();
        }

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it are seen by later
        /// callers.
        /// </summary>
        public List<AcceleratorCommand> GetCustomCommands()
        {
            return _customCommands;
        }

        public InputKeyBindingCollection GetDefaultBindings()
        {
            return _defaultBindings;
        }

        /// <summary>
        /// Called with the user's binding set. It finds the key bound to the focus-modifier command
        /// and stores that key plus its modifiers as the buttons that must all be held for zoom to
        /// drive focus. The bound key is cast directly, so it has to be a JoystickInputKey.
        /// Example: key 117 with modifier 3 gives the list [117, 3]. The work is done under
        /// _syncRoot because OnAxisChanged reads the list under the same lock.
        /// </summary>
        public void SetCustomCommandBindings(InputKeyBindingCollection bindings)
        {
            lock (_syncRoot)
            {
                var focuscommand = (JoystickInputKey) bindings.FindKey(AcceleratorCommand.FormatCustomCommandIdentifier(Identifier, CustomCommandIdentifier.FocusModifier));
                if (focuscommand == null)
                {
                    // No binding means no focus modifier, so axis zoom then always stays zoom.
                    _focusModifierList = null;
                    return;
                }
                _focusModifierList = new List<int> { focuscommand.InputKey };
                _focusModifierList.AddRange(focuscommand.InputModifiers);
            }
        }

        /// <summary>
        /// Serializes a key into a storage of data contracts. A joystick key stores its id and a
        /// copy of its modifier ids, and a jog dial stores its direction as an int. Any other key
        /// type yields an empty storage.
        /// </summary>
        public Quanelin.Serialization.DataContractsStorage GetKeyPersistent(IInputKey key)
        {
            var storage = new Quanelin.Serialization.DataContractsStorage();

            if (key is JoystickInputKey joystickInputKey)
            {
                storage.Add(new DataContracts.JoystickInputKeyDataContract()
                {
                    Key = joystickInputKey.InputKey,
                    ModifierKeys = new List<int>(joystickInputKey.InputModifiers)
                });
            }

            if (key is JogDialInput jogDial)
            {
                storage.Add(new DataContracts.JogDialDataContract()
                {
                    Direction = (int)jogDial.Direction
                });
            }

            return storage;
        }

        /// <summary>
        /// Inverse of GetKeyPersistent. A joystick contract is tried first and rebuilt through
        /// CreateJoystickInputKey, so its title comes from this device's current buttons. Otherwise
        /// a jog dial contract is tried, and the result is null when the storage holds neither.
        /// </summary>
        public IInputKey CreateKeyFromPersistent(Quanelin.Serialization.DataContractsStorage storage)
        {
            var joystickInputKey = storage.Get<DataContracts.JoystickInputKeyDataContract>();
            if (joystickInputKey != null)
            {
                return CreateJoystickInputKey(joystickInputKey.Key, joystickInputKey.ModifierKeys);
            }

            var jogDial = storage.Get<DataContracts.JogDialDataContract>();
            if (jogDial != null)
            {
                return new JogDialInput((QuanelinInput.JogDialDirection)jogDial.Direction);
            }

            return null;
        }

        public event EventHandler<Events.InputDeviceKeyEventArgs> KeyReceived;

        /// <summary>
        /// Puts the device into key-capture mode, which OnButtonStateChanged reads on the
        /// dispatcher: releases then raise KeyReceived instead of KeyPressed and KeyReleased.
        /// </summary>
        public void RequestKey()
        {
            _keyBindingMode = true;
        }

        public void CancelRequestKey()
        {
            _keyBindingMode = false;
        }

        /// <summary>
        /// Explicit interface member forwarding to the override, so both return Title.
        /// </summary>
        string IInputKeyProvider.ToString()
        {
            return ToString();
        }

        /// <summary>
        /// Device axis callback. When every button in the focus-modifier list is currently held,
        /// the zoom value is moved to Focus and Zoom is sent as 0; otherwise Focus is 0. Example:
        /// with list [117] and button 117 held, zoom 0.4 gives Zoom 0 and Focus 0.4.
        /// </summary>
        public void OnAxisChanged(double pan, double tilt, double zoom)
        {
            lock (_syncRoot)
            {
                var focusvalue = 0.0;
                if (_focusModifierList != null && _focusModifierList.All(mod => _modifiers.Contains(mod) ))
                {
                    focusvalue = zoom;
                    zoom = 0;
                }

                // An event already posted but not yet raised is overwritten in place and no second
                // post is made. The dispatcher queue therefore holds at most one axis callback,
                // and subscribers see only the latest values.
                if (_pendingAxisChangedEvent != null)
                {
                    _pendingAxisChangedEvent.Pan = pan;
                    _pendingAxisChangedEvent.Tilt = tilt;
                    _pendingAxisChangedEvent.Zoom = zoom;
                    _pendingAxisChangedEvent.Focus = focusvalue;
                    return;
                }

                // First change since the last raise: create the pending event and post one
                // OnAxesChangedInvoke to drain it.
                _pendingAxisChangedEvent = new Events.InputDeviceAxisEventArgs(pan, tilt, zoom, focusvalue);

                VELMERIX.Application.Domains.CurrentDomain.Dispatcher.BeginInvoke(DispatcherPriority.Input,
                    new Action(OnAxesChangedInvoke));
            }
        }

        /// <summary>
        /// Each jog dial step is posted separately, with no coalescing. The handler is read on the
        /// dispatcher when the post runs, so a subscriber added in between still receives the step.
        /// </summary>
        public void OnJogDialChanged(QuanelinInput.JogDialDirection direction)
        {
            VELMERIX.Application.Domains.CurrentDomain.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                var handler = JogDialReceived;
                if (handler == null)
                    return;

                var args = new Events.InputDeviceJogDialEventArgs(new JogDialInput(direction));
                handler(this, args);
            }));
        }

        public event EventHandler<Events.InputDeviceJogDialEventArgs> JogDialReceived;

        public event EventHandler<Events.InputDeviceShuttleEventArgs> ShuttleReceived;

        /// <summary>
        /// Shuttle positions are passed through unchanged, with one dispatcher post per callback.
        /// </summary>
        public void OnShuttleChanged(double previous, double current)
        {
            VELMERIX.Application.Domains.CurrentDomain.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                var handler = ShuttleReceived;
                if (handler == null)
                    return;

                var args = new Events.InputDeviceShuttleEventArgs(previous, current);
                handler(this, args);
            }));
        }

        /// <summary>
        /// Handles the whole button change on the dispatcher, so _modifiers is updated in the order
        /// the callbacks were posted. States other than Up and Down are ignored.
        /// </summary>
        public void OnButtonStateChanged(int button, QuanelinInput.ButtonState previousState, QuanelinInput.ButtonState currentState)
        {
            VELMERIX.Application.Domains.CurrentDomain.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                // Capture mode. Down only records the button as held. Up removes it and reports
                // the released button with the buttons still held as its modifiers. Example: hold
                // 3, then press and release 5, and KeyReceived gets key 5 with modifiers [3].
                if (_keyBindingMode)
                {
                    switch (currentState)
                    {
                        case QuanelinInput.ButtonState.Up:
                            _modifiers.Remove(button);
                            OnKeyReceived(CreateInputDeviceKeyEventArgs(button));
                            break;
                        case QuanelinInput.ButtonState.Down:
                            _modifiers.Add(button);
                            break;
                    }
                    return;
                }

                // Normal mode. On Up the button is removed before the args are built, and on Down
                // the args are built before it is added, so a button never appears among its own
                // modifiers. Example: hold 3, then press 5, and KeyPressed gets key 5 with
                // modifiers [3]; releasing 5 gives the same key marked Released.
                switch (currentState)
                {
                    case QuanelinInput.ButtonState.Up:
                        _modifiers.Remove(button);
                        var upButtonEventArgs = CreateInputDeviceKeyEventArgs(button);
                        upButtonEventArgs.KeyboardActionType = Events.KeyboardActionType.Released;
                        // Raising is posted once more, so it runs after this callback returns. The
                        // args already hold a copy of the modifiers, so later changes don't alter
                        // them.
                        VELMERIX.Application.Domains.CurrentDomain.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                        {
                            this.OnKeyReleased(upButtonEventArgs);
                        }));
                        break;
                    case QuanelinInput.ButtonState.Down:
                        var downButtonEventArgs = CreateInputDeviceKeyEventArgs(button);
                        VELMERIX.Application.Domains.CurrentDomain.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                        {
                            this.OnKeyPressed(downButtonEventArgs);
                        }));
                        _modifiers.Add(button);
                        break;
                }
            }));
        }

        /// <summary>
        /// Device messages become application notifications prefixed with the device title. They
        /// are posted at default priority rather than Input.
        /// </summary>
        public void OnMessage(CentralServer.Severity severity, string message)
        {
            VELMERIX.Application.Domains.CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
            {
                VELMERIX.Application.Domains.CurrentDomain.Domain.Notify(
                    ConvertToSeverityLevel(severity),
                    Title + ": " + message);
            }));
        }

        protected virtual void OnAxesChanged(Events.InputDeviceAxisEventArgs e)
        {
            AxesChanged?.Invoke(this, e);
        }

        protected virtual void OnKeyPressed(Events.InputDeviceKeyEventArgs args)
        {
            KeyPressed?.Invoke(this, args);
        }

        protected virtual void OnKeyReceived(Events.InputDeviceKeyEventArgs args)
        {
            KeyReceived?.Invoke(this, args);
        }

        protected virtual void OnKeyReleased(Events.InputDeviceKeyEventArgs args)
        {
            KeyReleased?.Invoke(this, args);
        }

        /// <summary>
        /// Fatal maps to High, Warning to Medium, Error and Info both to Low, and any other value
        /// to Unknown.
        /// </summary>
        private VELMERIX.Common.SeverityLevel ConvertToSeverityLevel(CentralServer.Severity severity)
        {
            switch (severity)
            {
                case CentralServer.Severity.Fatal:
                    return VELMERIX.Common.SeverityLevel.High;
                case CentralServer.Severity.Warning:
                    return VELMERIX.Common.SeverityLevel.Medium;
                case CentralServer.Severity.Error:
                case CentralServer.Severity.Info:
                    return VELMERIX.Common.SeverityLevel.Low;
                default:
                    return VELMERIX.Common.SeverityLevel.Unknown;
            }
        }

        /// <summary>
        /// The title comes from the cached button with that id, or is null when the device did not
        /// report that button. Modifiers may be null for keys without modifiers.
        /// </summary>
        private JoystickInputKey CreateJoystickInputKey(int inputKey, List<int> modifiers = null)
        {
            return new JoystickInputKey(_buttons.TryGetOrNull(inputKey)?.Title, inputKey, modifiers);
        }

        /// <summary>
        /// Runs on the dispatcher for each post made by OnAxisChanged. The pending event is taken
        /// and cleared under the lock, then raised outside it. Handlers therefore don't hold
        /// _syncRoot, and a device change that arrives during a handler starts a new pending event
        /// and a new post.
        /// </summary>
        private void OnAxesChangedInvoke()
        {
            Events.InputDeviceAxisEventArgs args;
            lock (_syncRoot)
            {
                // Each post is paired with exactly one pending event, so one must exist here.
                Ralsavel.Diagnostics.Trace.Assert(_pendingAxisChangedEvent != null);
                args = _pendingAxisChangedEvent;
                _pendingAxisChangedEvent = null;
            }

            OnAxesChanged(args);
        }

        /// <summary>
        /// Builds key args for a button with a copy of the current _modifiers, so the key keeps the
        /// modifiers held at this moment. Action and InputText are filled only for buttons the
        /// device reported.
        /// </summary>
        private Events.InputDeviceKeyEventArgs CreateInputDeviceKeyEventArgs(int button)
        {
            var result = new Events.InputDeviceKeyEventArgs(this, CreateJoystickInputKey(button, new List<int>(_modifiers)));

            var deviceButton = _buttons.TryGetOrNull(button);
            if (deviceButton != null)
            {
                result.Action = deviceButton.Action;
                result.InputText = deviceButton.InputText;
            }

            return result;
        }

        /// <summary>
        /// Picks a built-in binding table by comparing the whole Identifier, ignoring case, with
        /// the known device names. Only the first matching branch applies, and an unmatched device
        /// gets an empty collection. The numbers are the device's button ids. Two tables bind jog
        /// dial directions to frame stepping, and only one adds a custom-command binding.
        /// </summary>
        private void InitializeDefaultBindings()
        {
            Dictionary<AcceleratorCommandIdentifier, IInputKey> data = null;
            Dictionary<string, IInputKey> customData = null;

            if (string.Compare(Identifier, "DCZ Universal Keyboard", StringComparison.OrdinalIgnoreCase) == 0)
            {
                data = new Dictionary<AcceleratorCommandIdentifier, IInputKey>
                {
                    { AcceleratorCommandIdentifier.SelectPrevViewport, CreateJoystickInputKey(20) },
                    { AcceleratorCommandIdentifier.SelectNextViewport, CreateJoystickInputKey(21) },
                    { AcceleratorCommandIdentifier.ActivatePlaybackForeground, CreateJoystickInputKey(27) },
                    { AcceleratorCommandIdentifier.ActivateLiveForeground, CreateJoystickInputKey(1) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset01, CreateJoystickInputKey(8) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset02, CreateJoystickInputKey(9) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset03, CreateJoystickInputKey(10) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset04, CreateJoystickInputKey(15) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset05, CreateJoystickInputKey(16) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset06, CreateJoystickInputKey(17) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset07, CreateJoystickInputKey(22) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset08, CreateJoystickInputKey(23) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset09, CreateJoystickInputKey(24) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset10, CreateJoystickInputKey(30) },
                    { AcceleratorCommandIdentifier.ToggleMaxCurrentViewPort, CreateJoystickInputKey(19) },
                    { AcceleratorCommandIdentifier.PlaybackExportSnapshot, CreateJoystickInputKey(33) },
                    { AcceleratorCommandIdentifier.PlaybackTogglePlay, CreateJoystickInputKey(6) },
                    { AcceleratorCommandIdentifier.PlaybackSkipTime_1M, CreateJoystickInputKey(13) },
                    { AcceleratorCommandIdentifier.PlaybackSkipTime1M, CreateJoystickInputKey(14) },
                    { AcceleratorCommandIdentifier.ToggleInstantPlayback, CreateJoystickInputKey(28) },
                    { AcceleratorCommandIdentifier.FullScreen, CreateJoystickInputKey(38) },
                    { AcceleratorCommandIdentifier.AutomapViewports, CreateJoystickInputKey(25) },
                    { AcceleratorCommandIdentifier.UnmapAllViewports, CreateJoystickInputKey(26) },
                    { AcceleratorCommandIdentifier.PlaybackExportArchive, CreateJoystickInputKey(32) },
                    { AcceleratorCommandIdentifier.PlaybackStepBackFrame, new JogDialInput(QuanelinInput.JogDialDirection.CounterClockwise) },
                    { AcceleratorCommandIdentifier.PlaybackStepForwardFrame, new JogDialInput(QuanelinInput.JogDialDirection.Clockwise) }
                };
            }
            else if (string.Compare(Identifier, "CH PRODUCTS IP DESKTOP CONTROLLER", StringComparison.OrdinalIgnoreCase) == 0)
            {
                data = new Dictionary<AcceleratorCommandIdentifier, IInputKey>
                {
                    { AcceleratorCommandIdentifier.FullScreen, CreateJoystickInputKey(10) },
                    { AcceleratorCommandIdentifier.PlaybackTogglePlay, CreateJoystickInputKey(4) },
                    { AcceleratorCommandIdentifier.ActivateLiveForeground, CreateJoystickInputKey(0) },
                    { AcceleratorCommandIdentifier.ActivatePlaybackForeground, CreateJoystickInputKey(1) },
                    { AcceleratorCommandIdentifier.SelectPrevViewport, CreateJoystickInputKey(3) },
                    { AcceleratorCommandIdentifier.SelectNextViewport, CreateJoystickInputKey(6) },
                    { AcceleratorCommandIdentifier.SelectPrevFrame, CreateJoystickInputKey(2) },
                    { AcceleratorCommandIdentifier.SelectNextFrame, CreateJoystickInputKey(7) },
                };
            }
            else if (string.Compare(Identifier, "Panasonic VW-CU980", StringComparison.OrdinalIgnoreCase) == 0)
            {
                data = new Dictionary<AcceleratorCommandIdentifier, IInputKey>
                {
                    { AcceleratorCommandIdentifier.FullScreen, CreateJoystickInputKey(82) },
                    { AcceleratorCommandIdentifier.ToggleMaxCurrentViewPort, CreateJoystickInputKey(68) },
                    { AcceleratorCommandIdentifier.PlaybackExportSnapshot, CreateJoystickInputKey(90) },
                    { AcceleratorCommandIdentifier.PlaybackExportArchive, CreateJoystickInputKey(76) },
                    { AcceleratorCommandIdentifier.ActivatePlaybackForeground, CreateJoystickInputKey(101) },
                    { AcceleratorCommandIdentifier.ActivateLiveForeground, CreateJoystickInputKey(100) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset01, CreateJoystickInputKey(49) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset02, CreateJoystickInputKey(50) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset03, CreateJoystickInputKey(51) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset04, CreateJoystickInputKey(52) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset05, CreateJoystickInputKey(53) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset06, CreateJoystickInputKey(54) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset07, CreateJoystickInputKey(55) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset08, CreateJoystickInputKey(56) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset09, CreateJoystickInputKey(57) },
                    { AcceleratorCommandIdentifier.ChangeChannelPtzPreset10, CreateJoystickInputKey(48) },
                    { AcceleratorCommandIdentifier.SelectPrevViewport, CreateJoystickInputKey(67) },
                    { AcceleratorCommandIdentifier.SelectNextViewport, CreateJoystickInputKey(89) },
                    { AcceleratorCommandIdentifier.SelectPrevFrame, CreateJoystickInputKey(71) },
                    { AcceleratorCommandIdentifier.SelectNextFrame, CreateJoystickInputKey(72) },
                    { AcceleratorCommandIdentifier.PlaybackStepBackFrame, CreateJoystickInputKey(203) },
                    { AcceleratorCommandIdentifier.PlaybackStepForwardFrame, CreateJoystickInputKey(204) },
                    { AcceleratorCommandIdentifier.ToggleInstantPlayback, CreateJoystickInputKey(73) },
                    { AcceleratorCommandIdentifier.TogglePtz, CreateJoystickInputKey(111) },
                    { AcceleratorCommandIdentifier.FocusNear, CreateJoystickInputKey(114) },
                    { AcceleratorCommandIdentifier.FocusFar, CreateJoystickInputKey(115) },
                    { AcceleratorCommandIdentifier.IrisOpen, CreateJoystickInputKey(113) },
                    { AcceleratorCommandIdentifier.IrisClose, CreateJoystickInputKey(112) },
                    { AcceleratorCommandIdentifier.AutoFocus, CreateJoystickInputKey(116) },
                    { AcceleratorCommandIdentifier.PlaybackTogglePlay, CreateJoystickInputKey(75) },
                    { AcceleratorCommandIdentifier.PlaybackSkipTime_1M, CreateJoystickInputKey(201) },
                    { AcceleratorCommandIdentifier.PlaybackSkipTime1M, CreateJoystickInputKey(202) },
                    { AcceleratorCommandIdentifier.AutomapViewports, CreateJoystickInputKey(85) },
                    { AcceleratorCommandIdentifier.UnmapAllViewports, CreateJoystickInputKey(78) },
                    { AcceleratorCommandIdentifier.OpenQuickSearchDialog, CreateJoystickInputKey(66) }
                };

                // Default binding for the focus modifier on this device. It is keyed by the same
                // per-device command id that SetCustomCommandBindings looks up.
                customData = new Dictionary<string, IInputKey>()
                {
                    { AcceleratorCommand.FormatCustomCommandIdentifier(Identifier, CustomCommandIdentifier.FocusModifier), CreateJoystickInputKey(117)}
                };

            }
            else if (string.Compare(Identifier, "DCZ", StringComparison.OrdinalIgnoreCase) == 0)
            {
                data = new Dictionary<AcceleratorCommandIdentifier, IInputKey>
                {
                    { AcceleratorCommandIdentifier.PlaybackStepBackFrame, new JogDialInput(QuanelinInput.JogDialDirection.CounterClockwise) },
                    { AcceleratorCommandIdentifier.PlaybackStepForwardFrame, new JogDialInput(QuanelinInput.JogDialDirection.Clockwise) }
                };
            }

            // A fresh collection is created even when no table matched, so GetDefaultBindings does
            // not return null after construction.
            _defaultBindings = new InputKeyBindingCollection();

            if (data != null)
            {
                foreach (var d in data)
                {
                    // Built-in commands are keyed by the enum member name, and custom commands by
                    // their formatted identifier string.
                    _defaultBindings.SetBinding(d.Key.ToString(), d.Value);
                }
            }

            if (customData != null)
            {
                foreach (var d in customData)
                {
                    _defaultBindings.SetBinding(d.Key, d.Value);
                }
            }
        }

        /// <summary>
        /// Device buttons by id, filled at construction and read when creating keys and event args.
        /// </summary>
        private readonly Dictionary<int, QuanelinInput.DeviceButton> _buttons;

        private readonly List<AcceleratorCommand> _customCommands;

        private InputKeyBindingCollection _defaultBindings;

        /// <summary>
        /// Buttons that must all be held for zoom to drive focus; null when the focus modifier is
        /// unbound. Guarded by _syncRoot.
        /// </summary>
        private List<int> _focusModifierList;

        /// <summary>
        /// Null after Dispose; Dispose uses that to run only once.
        /// </summary>
        private QuanelinInput.Device _device;

        /// <summary>
        /// Set by RequestKey and CancelRequestKey, and read on the dispatcher when a button change
        /// is processed.
        /// </summary>
        private bool _keyBindingMode;

        /// <summary>
        /// Ids of buttons currently held, in press order. They are changed on the dispatcher and
        /// read by OnAxisChanged for the focus modifier.
        /// </summary>
        private readonly List<int> _modifiers = new List<int>();

        /// <summary>
        /// Axis event posted but not yet raised; null when no OnAxesChangedInvoke is queued.
        /// Guarded by _syncRoot.
        /// </summary>
        private Events.InputDeviceAxisEventArgs _pendingAxisChangedEvent;

        /// <summary>
        /// Guards _focusModifierList and _pendingAxisChangedEvent between the device callbacks and
        /// the dispatcher.
        /// </summary>
        private readonly object _syncRoot = new object();
    }
}
