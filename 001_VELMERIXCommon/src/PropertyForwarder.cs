using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace VELMERIX.Common
{
  /// <summary>
  /// Copies the value of a property of a source object to a property of a target object, at once
  /// and then on each PropertyChanged of that source property, until Release.
  /// </summary>
  public class PropertyForwarder
  {
    private readonly INotifyPropertyChanged _source;
    private readonly PropertyInfo _sourceProperty;
    private readonly object _target;
    private readonly PropertyInfo _targetProperty;

    private PropertyForwarder(INotifyPropertyChanged source, PropertyInfo sourceProperty, object target, PropertyInfo targetProperty)
    {
      _source = source;
      _sourceProperty = sourceProperty;
      _target = target;
      _targetProperty = targetProperty;
      _source.PropertyChanged += OnSourcePropertyChanged;
      Forward();
    }

    public static PropertyForwarder Create<TSource, TSourceValue, TTargetValue>(TSource source, Expression<Func<TSource, TSourceValue>> sourceProperty, object target, Expression<Func<TTargetValue>> targetProperty)
      where TSource : class, INotifyPropertyChanged
    {
      if (source == null) throw new ArgumentNullException(nameof(source));
      if (target == null) throw new ArgumentNullException(nameof(target));
      return new PropertyForwarder(source, GetProperty(sourceProperty.Body), target, GetProperty(targetProperty.Body));
    }

    /// <summary>
    /// Stops following the source; the target keeps the last value.
    /// </summary>
    public void Release()
    {
      _source.PropertyChanged -= OnSourcePropertyChanged;
    }

    private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // An empty name means that all properties changed.
      if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _sourceProperty.Name)
        Forward();
    }

    private void Forward()
    {
      _targetProperty.SetValue(_target, _sourceProperty.GetValue(_source, null), null);
    }

    private static PropertyInfo GetProperty(Expression body)
    {
      if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
        body = unary.Operand;
      var property = (body as MemberExpression)?.Member as PropertyInfo;
      if (property == null)
        throw new ArgumentException("The expression must name a property.");
      return property;
    }
  }
}
