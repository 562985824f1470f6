/*
 * Owns the bindings created for one control and tears them down together. Each Add method builds a
 * WinForms Binding, an ActionBinding driven by PropertyChanged, a NotifyPropertyChangedBinding or
 * a command binding, registers it as an IDisposable and returns it. Unregister removes and
 * disposes a single binding. Clear disposes all of them in reverse order and runs when the owner's
 * handle is destroyed. Dispose, which is also triggered by the owner's Disposed event, runs once:
 * it clears the bindings and detaches both handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using Garvanex.Infrastructure.Bindings.Commands;
using Garvanex.Infrastructure.Misc;
using Garvanex.Infrastructure.Utililities;
using System.Linq;

namespace Garvanex.Infrastructure.Bindings
{
    public class ControlBindings : IDisposable
    {
        /// <summary>
        /// Registration order matters, because Clear disposes from the newest binding back.
        /// </summary>
        private readonly List<IDisposable> _bindings = new List<IDisposable>();

        public ControlBindings(Control owner)
        {
            Owner = owner;
            owner.Disposed += owner_Disposed;
            // Control is the same object as Owner, so both handlers are on the owner.
            Control.HandleDestroyed += owner_HandleDestroyed;
        }

        public int Count => _bindings.Count;
        public bool IsDisposed { get; private set; } //for childs

        public Control Owner { get; }

        public Control Control => Owner;

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            // Set before OnDisposing runs, so a Dispose call made during teardown returns at once.
            IsDisposed = true;
            OnDisposing();
        }

        /// <summary>
        /// The action runs once now, then again on every PropertyChanged of the view model,
        /// whatever the property name.
        /// </summary>
        public ActionBinding AddActionBinding<TControl, TViewModel>(
            TControl control,
            TViewModel viewModel,
            Action<TControl, TViewModel> action)
            where TControl : Control
            where TViewModel : INotifyPropertyChanged
        {
            PropertyChangedEventHandler handler =
                (o, e) =>
                {
                    action(control, viewModel);
                };
            // The first call brings the control in line with the current view model state before
            // any change is raised.
            action(control, viewModel);
            var actionBinding = new ActionBinding(viewModel, control, handler);
            Register(actionBinding);
            return actionBinding;
        }

        /// <summary>
        /// Same as the overload above, except the action runs only when the changed property name
        /// equals the selected property; it still gets the whole view model.
        /// </summary>
        public ActionBinding AddActionBinding<TControl, TViewModel, TViewModelProperty>(
            TControl control,
            TViewModel viewModel,
            Expression<Func<TViewModel, TViewModelProperty>> viewModelTriggerPropertySelector,
            Action<TControl, TViewModel> action)
            where TViewModel : INotifyPropertyChanged
        {
            var viewModelPropertyDescriptor = ReflectionHelpers.GetPropertyInfo(viewModelTriggerPropertySelector);
            var propertyName = viewModelPropertyDescriptor.Name;
            PropertyChangedEventHandler handlerB =
                (o, e) =>
                {
                    // A null or empty property name does not match, so a change raised that way
                    // does not run the action.
                    if (e.PropertyName == propertyName)
                    {
                        action(control, viewModel);
                    }
                };
            action(control, viewModel);
            var actionBindingB = new ActionBinding(viewModel, control, handlerB);
            Register(actionBindingB);
            return actionBindingB;
        }

        /// <summary>
        /// Hands the action the selected property's value, read through reflection now and again on
        /// each matching change.
        /// </summary>
        public ActionBinding AddActionPropertyBinding<TControl, TViewModel, TViewModelProperty>(
            TControl control,
            TViewModel viewModel,
            Expression<Func<TViewModel, TViewModelProperty>> viewModelPropertySelector,
            Action<TControl, TViewModelProperty> action)
            where TViewModel : INotifyPropertyChanged
        {
            var viewModelPropertyDescriptor = ReflectionHelpers.GetPropertyInfo(viewModelPropertySelector);
            var propertyName = viewModelPropertyDescriptor.Name;
            PropertyChangedEventHandler handler =
                (o, e) =>
                {
                    if (e.PropertyName == propertyName)
                    {
                        action(control, (TViewModelProperty) viewModelPropertyDescriptor.GetValue(viewModel));
                    }
                };
            action(control, (TViewModelProperty) viewModelPropertyDescriptor.GetValue(viewModel));
            var actionBinding = new ActionBinding(viewModel, control, handler);
            Register(actionBinding);
            return actionBinding;
        }

        /// <summary>
        /// Adds a WinForms Binding from a control property to a property path on the view model.
        /// Null maps to null in both directions and formatting is on. The optional format and parse
        /// delegates convert values through the Format and Parse events.
        /// </summary>
        public ControlBinding AddBinding<TControl, TControlProperty, TViewModel, TViewModelProperty>(
            TControl control,
            Expression<Func<TControl, TControlProperty>> controlPropertySelector,
            TViewModel viewModel, Expression<Func<TViewModel, TViewModelProperty>> viewModelPropertySelector,
            Func<TViewModelProperty, object> format = null, Func<object, TViewModelProperty> parse = null,
            DataSourceUpdateMode dataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged,
            bool refreshAfterDataSourceUpdate = false)
            where TControl : Control
        {
            var controlPropertyDescriptor = ReflectionHelpers.GetPropertyInfo(controlPropertySelector);
            // The path is given to Binding as its data member, which WinForms resolves as a
            // navigation path on the data source.
            var viewModelPropertyPath = ReflectionHelpers.GetPropertyPath(viewModelPropertySelector);
            object dataSource = viewModel;

            var binding = new Binding(controlPropertyDescriptor.Name, dataSource, viewModelPropertyPath)
            {
                DataSourceNullValue = null,
                FormattingEnabled = true,
                DataSourceUpdateMode = dataSourceUpdateMode,
                NullValue = null,
                FormatString = null,
                FormatInfo = null
            };
            var controlBinding = new ControlBinding(binding);

            if (format != null)
            {
                // The cast assumes the value arriving at Format is of the view model property's
                // type.
                binding.Format += (o, e) => { e.Value = format((TViewModelProperty) e.Value); };
            }

            if (parse != null)
            {
                binding.Parse += (o, e) => { e.Value = parse(e.Value); };
            }

            // After the control writes a value to the source, this reads it back, so the control
            // shows what the source actually stored.
            void OnBindingOnBindingComplete(object o, BindingCompleteEventArgs e)
            {
                if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate)
                {
                    e.Binding.ReadValue();
                }
            }

            if (refreshAfterDataSourceUpdate)
            {
                binding.BindingComplete += OnBindingOnBindingComplete;
            }

            control.DataBindings.Add(binding);
            Register(controlBinding);
            return controlBinding;
        }

        /// <summary>
        /// The default reaction passes the control and whether the command property is non-null to
        /// CommandBinding.UpdateControl with bindingOption. The command itself is bound with
        /// commandBindingOption.
        /// </summary>
        public ActionBinding AddCommandBinding<TControl, TViewModel, TViewModelProperty>(TControl control,
            TViewModel viewModel, Expression<Func<TViewModel, TViewModelProperty>> commandPropertySelector,
            BindingOptions bindingOption = BindingOptions.Visible,
            BindingOptions commandBindingOption = BindingOptions.Enabled)
            where TControl : Control where TViewModel : INotifyPropertyChanged
            where TViewModelProperty : ICommand
        {
            return AddCommandBinding(control, viewModel, commandPropertySelector,
                x => CommandBinding.UpdateControl(control, x != null, bindingOption), commandBindingOption);
        }

        public ActionBinding AddCommandBinding<TControl, TViewModel, TViewModelProperty>(TControl control,
            TViewModel viewModel, Expression<Func<TViewModel, TViewModelProperty>> commandPropertySelector,
            Action<TViewModelProperty> action, BindingOptions commandBindingOption = BindingOptions.Enabled)
            where TControl : Control where TViewModel : INotifyPropertyChanged
            where TViewModelProperty : ICommand
        {
            // Captured by the lambda, so each change of the command property removes the previous
            // command binding before binding the new command. A null command leaves no command
            // binding.
            BindingBase commandBinding = null;
            return AddActionPropertyBinding<TControl, TViewModel, TViewModelProperty>(control, viewModel
                , commandPropertySelector
                , (ctrl, cmd) =>
                {
                    if (commandBinding != null)
                    {
                        Unregister(commandBinding);
                        commandBinding = null;
                    }

                    action?.Invoke(cmd);
                    if (cmd != null)
                        commandBinding = AddCommandBinding(control, cmd, commandBindingOption);
                });
        }

        /// <summary>
        /// Binds property paths on two plain objects through NotifyPropertyChangedBinding. Typed
        /// format and parse delegates are wrapped as object-based ones, and an absent delegate is
        /// passed on as null.
        /// </summary>
        public NotifyPropertyChangedBinding AddNotifyPropertyChangedBinding<TTarget, TTargetProperty, TSource, TSourceProperty>(TTarget target
            , Expression<Func<TTarget, TTargetProperty>> targetPropertySelector
            , TSource source
            , Expression<Func<TSource, TSourceProperty>> sourcePropertySelector
            , Func<TSourceProperty, TTargetProperty> format = null
            , Func<TTargetProperty, TSourceProperty> parse = null
            , ControlUpdateMode targetUpdateMode = ControlUpdateMode.OnPropertyChanged
            , ControlUpdateMode sourceUpdateMode = ControlUpdateMode.OnPropertyChanged)
        {
            

            var targetProperty = ReflectionHelpers.GetPropertyPath(targetPropertySelector);
            var sourceProperty = ReflectionHelpers.GetPropertyPath(sourcePropertySelector);

            var binding = new NotifyPropertyChangedBinding(target
                , targetProperty
                , source
                , sourceProperty
                , targetUpdateMode, sourceUpdateMode
                , format == null ? (Func<object, object>)null : x => format((TSourceProperty) x)
                , parse == null ? (Func<object, object>)null : x => parse((TTargetProperty)x));
            Register(binding);
            return binding;
        }

        /// <summary>
        /// DataSourceUpdateMode.Never stops the control from writing back, so values flow only from
        /// view model to control.
        /// </summary>
        public ControlBinding AddOneWayBinding<TControl, TControlProperty, TViewModel, TViewModelProperty>(
            TControl control,
            Expression<Func<TControl, TControlProperty>> controlPropertySelector,
            TViewModel viewModel, Expression<Func<TViewModel, TViewModelProperty>> viewModelPropertySelector,
            Func<TViewModelProperty, object> format = null)
            where TControl : Control
        {
            return AddBinding(control, controlPropertySelector, viewModel, viewModelPropertySelector, format,
                dataSourceUpdateMode: DataSourceUpdateMode.Never);
        }

        public NotifyPropertyChangedBinding AddOneWayNotifyPropertyChangedBinding<TTarget, TTargetProperty, TSource, TSourceProperty>(
            TTarget target, Expression<Func<TTarget, TTargetProperty>> targetPropertySelector, TSource source,
              Expression<Func<TSource, TSourceProperty>> sourcePropertySelector,
            Func<TSourceProperty, TTargetProperty> format = null)
        {
            // sourceUpdateMode Never makes this one-way, from source to target only.
            return AddNotifyPropertyChangedBinding(target, targetPropertySelector, source, sourcePropertySelector, format: format, parse: null, targetUpdateMode:ControlUpdateMode.OnPropertyChanged, sourceUpdateMode:ControlUpdateMode.Never);
        }

     
        public void Clear()
        {
            // Walks a reversed copy, because Unregister removes from the list during the loop. For
            // example, a command-property binding registers its inner command binding first, so
            // the action binding is disposed before the command binding it created.
            foreach (var binding in _bindings.ToArray().Reverse())
            {
                Unregister(binding);
            }
        }

        public void Register(IDisposable disposable)
        {
            _bindings.Add(disposable);
        }

        public void Unregister(IDisposable disposable)
        {
            // A binding that is unknown or already removed is ignored and not disposed again.
            if (!_bindings.Remove(disposable))
            {
                return;
            }

            disposable.Dispose();
        }

        /// <summary>
        /// Adds a ready-made Binding to the control and registers it for disposal with this owner.
        /// </summary>
        private ControlBinding AddBinding(Control control, Binding binding)
        {
            control.DataBindings.Add(binding);
            var controlBinding = new ControlBinding(binding);
            Register(controlBinding);
            return controlBinding;
        }

        void owner_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }

        public ControlCommandBinding AddCommandBinding(Control control, ICommand command,
            BindingOptions bindingOption = BindingOptions.Enabled, object commandParameter = null)
        {
            // The owner is passed along with the target control, which may be a different control.
            var binding = new ControlCommandBinding(Owner, control, command, bindingOption, commandParameter);
            Register(binding);
            return binding;
        }

        public UniversalCommandBinding AddCommandBinding(ICommandBindable control, ICommand command,
            BindingOptions bindingOption = BindingOptions.Enabled, object commandParameter = null)
        {
            var binding = new UniversalCommandBinding(Owner, control, command, bindingOption, commandParameter);
            Register(binding);
            return binding;
        }

        

        /// <summary>
        /// Clears all bindings and then detaches from the owner; an override that skips base loses
        /// both.
        /// </summary>
        protected virtual void OnDisposing()
        {
            Clear();
            Owner.Disposed -= owner_Disposed;
            Control.HandleDestroyed -= owner_HandleDestroyed;
        }

        /// <summary>
        /// Destroying the handle only disposes the bindings. This instance stays in use and still
        /// listens for the owner's disposal.
        /// </summary>
        private void owner_HandleDestroyed(object sender, EventArgs e)
        {
            Clear();
        }

    }
}
