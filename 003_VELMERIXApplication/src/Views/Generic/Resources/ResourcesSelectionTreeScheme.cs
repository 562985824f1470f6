/*
 * Maps an object's runtime type to an accessor for its children or its title, so the selection
 * tree can walk arbitrary object graphs. Accessors for interfaces and for classes are kept apart.
 * A lookup tries the exact type, then each implemented interface, then each base class in turn,
 * and it caches any hit under the concrete type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Markup;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Generic.Resources
{
	public class ResourcesSelectionTreeChildrenScheme : ResourcesSelectionTreeTypeScheme<IEnumerable>
	{
		private static readonly IEnumerable EmptyEnumerable = Array.Empty<object>();

		public IEnumerable GetChildren(object obj)
		{
			// Objects with no accessor, or whose accessor returns null, become leaves.
			return TryGet(obj) ?? EmptyEnumerable;
		}
	}

	public class ResourcesSelectionTreeObjectTitlesScheme : ResourcesSelectionTreeTypeScheme<string>
	{

	}

	public class ResourcesSelectionTreeTypeScheme<TResult> where TResult : class
	{
		private class ChildrenAccessorCollection : Dictionary<Type, Func<object, TResult>>
		{

		}

		private readonly ChildrenAccessorCollection _baseTypeChildrenAccessors = new ChildrenAccessorCollection();
		private readonly ChildrenAccessorCollection _interfaceTypeChildrenAccessors = new ChildrenAccessorCollection();
		private readonly ChildrenAccessorCollection _actualTypeChildrenAccessors = new ChildrenAccessorCollection();

		/// <summary>
		/// Counts only class registrations, so a scheme holding only interface accessors reports
		/// empty.
		/// </summary>
		public bool IsEmpty => _baseTypeChildrenAccessors.Count == 0;

		/// <summary>
		/// Registering the same type twice throws, as Dictionary.Add does. The stored lambda casts,
		/// so it must receive only objects of type T.
		/// </summary>
		public void Add<T>(Func<T, TResult> children)
		{
			(typeof(T).IsInterface ? _interfaceTypeChildrenAccessors : _baseTypeChildrenAccessors).Add(typeof(T), obj => children((T) obj));
		}

		public Func<object, TResult> TryGet(Type type)
		{
			var accessor = _actualTypeChildrenAccessors.TryGetOrNull(type);
			if (accessor != null)
			{
				return accessor;
			}

			accessor = InternalTryGet(type);
			if (accessor != null)
			{
				// Only hits are cached, so a type with no accessor is searched again on every
				// call.
				_actualTypeChildrenAccessors[type] = accessor;
			}
			return accessor;
		}

		public TResult TryGet(object obj)
		{
			var accessor = TryGet(obj.GetType());
			return accessor?.Invoke(obj);
		}

		private Func<object, TResult> InternalTryGet(Type type)
		{
			var children = _baseTypeChildrenAccessors.TryGetOrNull(type);
			if (children != null)
			{
				return children;
			}

			// Example: with only IResource registered for titles, a class implementing it misses
			// the class map, matches here, and the accessor is cached for that class.
			foreach (var ifaceType in type.GetInterfaces())
			{
				children = _interfaceTypeChildrenAccessors.TryGetOrNull(ifaceType);
				if (children != null)
				{
					return children;
				}
			}

			do
			{
				type = type.BaseType;
				if (type == null)
				{
					break;
				}

				children = _baseTypeChildrenAccessors.TryGetOrNull(type);
			} while (children == null);

			return children;
		}
	}

	public class ResourcesSelectionTreeScheme
	{
		public ResourcesSelectionTreeChildrenScheme Children { get; set; } = new ResourcesSelectionTreeChildrenScheme();
		public ResourcesSelectionTreeObjectTitlesScheme Titles { get; set; } = new ResourcesSelectionTreeObjectTitlesScheme();
	}
}
