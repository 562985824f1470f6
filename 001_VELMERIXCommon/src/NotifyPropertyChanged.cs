using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace VELMERIX.Common
{
  /// <summary>
  /// Base of objects that tell bindings about changed properties.
  /// </summary>
  public abstract class NotifyPropertyChanged : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Stores the value and raises PropertyChanged when it differs from the field. Returns whether
    /// the value changed.
    /// </summary>
    protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
      if (EqualityComparer<T>.Default.Equals(field, value))
      {
        return false;
      }

      field = value;
      RaisePropertyChanged(propertyName);
      return true;
    }

    protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
      OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Raises PropertyChanged for the property whose setter calls it.
    /// </summary>
    protected void RaiseCurrentPropertyChanged([CallerMemberName] string propertyName = null)
    {
      RaisePropertyChanged(propertyName);
    }

    /// <summary>
    /// Raises PropertyChanged for the property the expression reads (() => Name).
    /// </summary>
    protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
    {
      RaisePropertyChanged(ReflectionHelpers.GetPropertyName(property));
    }

    /// <summary>
    /// Listens to the source's property changes through a weak event, so that the source does
    /// not keep this object alive.
    /// </summary>
    protected void AddPropertyChangedWeakHandler(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler)
    {
      PropertyChangedEventManager.AddHandler(source, handler, string.Empty);
    }

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      PropertyChanged?.Invoke(this, e);
    }
  }
}
