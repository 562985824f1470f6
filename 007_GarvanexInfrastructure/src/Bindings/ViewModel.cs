/*
 * Keeps a view model's change notifications: the SetProperty overloads store a value and raise
 * PropertyChanged only when it differs, and NotifyProperties scans properties by reflection
 * against the cache in _notifiedValues. Both paths end in the overridable OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Garvanex.Infrastructure.Annotations;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// Base of the view models. Setters raise PropertyChanged; NotifyProperties raises it for each
    /// property marked [NotifyPropertyChanged] whose value differs from the one last announced.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Last value NotifyProperties announced, per property name. SetProperty does not update
        /// it, so a setter's change is announced again by the next NotifyProperties call.
        /// </summary>
        private readonly Dictionary<string, object> _notifiedValues = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With force, or for properties marked AlwaysNotify, the event is raised even when the
        /// value is unchanged.
        /// </summary>
        protected virtual void NotifyProperties(bool force = false)
        {
            // Private and protected marked properties are included, and the attribute lookup also
            // finds inherited attributes.
            foreach (var property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var attribute = property.GetCustomAttribute<NotifyPropertyChangedAttribute>(true);

                // Write-only and indexed properties are skipped because GetValue needs a getter
                // and no index.
                if (attribute == null || !property.CanRead || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                var value = property.GetValue(this);

                // On the first call nothing is cached, so every marked property is announced once.
                // object.Equals compares boxed values by value.
                if (!force && !attribute.AlwaysNotify
                    && _notifiedValues.TryGetValue(property.Name, out var notifiedValue) && Equals(notifiedValue, value))
                {
                    continue;
                }

                _notifiedValues[property.Name] = value;
                OnPropertyChanged(property.Name);
            }
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [NotifyPropertyChangedInvocator]
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!PropertyChangedNotifier.SetField(ref field, value))
            {
                return false;
            }

            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// For values kept outside a field; the getter runs once, before the setter.
        /// </summary>
        protected bool SetProperty<T>(Func<T> getter, Action<T> setter, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(getter(), value))
            {
                return false;
            }

            setter(value);
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
