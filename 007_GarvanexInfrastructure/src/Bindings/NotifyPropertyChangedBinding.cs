using System;
using System.ComponentModel;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Binds a property of one object to a property of another, both found by a dotted path.
    /// The target takes the source value at once and, with OnPropertyChanged, whenever the source
    /// raises PropertyChanged for the first member of its path; the source takes the target value
    /// the same way. format converts source to target values, parse target to source values.
    /// </summary>
    public class NotifyPropertyChangedBinding : BindingBase
    {
        private readonly object _target;
        private readonly string _targetProperty;
        private readonly object _source;
        private readonly string _sourceProperty;
        private readonly Func<object, object> _format;
        private readonly Func<object, object> _parse;
        private readonly INotifyPropertyChanged _observedSource;
        private readonly INotifyPropertyChanged _observedTarget;
        private bool _isUpdating;

        public NotifyPropertyChangedBinding(object target, string targetProperty, object source, string sourceProperty,
            ControlUpdateMode targetUpdateMode, ControlUpdateMode sourceUpdateMode,
            Func<object, object> format, Func<object, object> parse)
        {
            _target = target;
            _targetProperty = targetProperty;
            _source = source;
            _sourceProperty = sourceProperty;
            _format = format;
            _parse = parse;

            if (targetUpdateMode == ControlUpdateMode.OnPropertyChanged)
            {
                _observedSource = source as INotifyPropertyChanged;
            }

            if (sourceUpdateMode == ControlUpdateMode.OnPropertyChanged)
            {
                _observedTarget = target as INotifyPropertyChanged;
            }

            if (_observedSource != null)
            {
                _observedSource.PropertyChanged += Source_PropertyChanged;
            }

            if (_observedTarget != null)
            {
                _observedTarget.PropertyChanged += Target_PropertyChanged;
            }

            UpdateTarget();
        }

        protected override void OnDisposing()
        {
            if (_observedSource != null)
            {
                _observedSource.PropertyChanged -= Source_PropertyChanged;
            }

            if (_observedTarget != null)
            {
                _observedTarget.PropertyChanged -= Target_PropertyChanged;
            }
        }

        private void Source_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Concerns(e, _sourceProperty))
            {
                UpdateTarget();
            }
        }

        private void Target_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Concerns(e, _targetProperty))
            {
                Transfer(_target, _targetProperty, _source, _sourceProperty, _parse);
            }
        }

        private void UpdateTarget()
        {
            Transfer(_source, _sourceProperty, _target, _targetProperty, _format);
        }

        private void Transfer(object from, string fromPath, object to, string toPath, Func<object, object> convert)
        {
            // The write below raises PropertyChanged on the other side; that echo is ignored.
            if (_isUpdating)
            {
                return;
            }

            _isUpdating = true;

            try
            {
                var value = GetValue(from, fromPath);
                SetValue(to, toPath, convert == null ? value : convert(value));
            }
            finally
            {
                _isUpdating = false;
            }
        }

        private static bool Concerns(PropertyChangedEventArgs e, string path)
        {
            // An empty name means that all properties changed.
            return string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == path.Split('.')[0];
        }

        private static object GetValue(object instance, string path)
        {
            foreach (var name in path.Split('.'))
            {
                if (instance == null)
                {
                    return null;
                }

                instance = instance.GetType().GetProperty(name).GetValue(instance);
            }

            return instance;
        }

        private static void SetValue(object instance, string path, object value)
        {
            var lastDot = path.LastIndexOf('.');
            var owner = lastDot < 0 ? instance : GetValue(instance, path.Substring(0, lastDot));

            // A null object along the path leaves nothing to set.
            owner?.GetType().GetProperty(path.Substring(lastDot + 1)).SetValue(owner, value);
        }
    }
}
