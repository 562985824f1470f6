using System;

namespace Garvanex.Infrastructure.Annotations
{
    /// <summary>
    /// Marks a method that raises PropertyChanged for the property it is given, so code analysis
    /// treats calls to it as change notifications.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
