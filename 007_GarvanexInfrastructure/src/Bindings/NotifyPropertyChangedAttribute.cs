/*
 * Attribute for properties only, with one AlwaysNotify flag that is false unless passed in.
 */
using System;

namespace Garvanex.Infrastructure.Bindings
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NotifyPropertyChangedAttribute : Attribute
    {
        public NotifyPropertyChangedAttribute(bool alwaysNotify = false)
        {
            AlwaysNotify = alwaysNotify;
        }

        public bool AlwaysNotify { get; }
    }
}
