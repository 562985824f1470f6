/*
 * Serializable form of a tree of visual groups whose children are nested VisualGroupDataContract
 * objects or arbitrary items. CreateVisualGroup rebuilds the runtime VisualGroup tree recursively,
 * letting an optional resolver substitute the non-group children. Initialize sets Title to empty
 * and Children to an empty list, both on construction and before deserialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Resources.DataContracts
{
	[DataContract(Namespace = "http://schemas.cynotec.example/garvanex/velmerix/20160123")]
	public class VisualGroupDataContract
	{
		[CollectionDataContract(Namespace = "", ItemName = "Item")]
		public class ChildrenList : List<object> { }

		public VisualGroupDataContract()
		{
			Initialize();
		}

		public VisualGroup CreateVisualGroup(IVisualGroupChildContractResolver resolver = null)
		{
			// Type is kept as an int and goes through TryCast with VisualGroupType.Default as the
			// fallback argument.
			var group = new VisualGroup(Identifier, Title, Type.TryCast(VisualGroupType.Default), false)
			{
				IsNodeExpanded = IsNodeExpanded
			};

			var newChildren = new BindingCollection<object>();

			foreach (var child in Children)
			{
				var childGroup = child as VisualGroupDataContract;

				// Nested groups recurse with the same resolver, so the whole subtree is converted.
				if (childGroup != null)
					newChildren.Add(childGroup.CreateVisualGroup(resolver));
				else
				{
					object newChild = null;

					if (resolver != null)
						newChild = resolver.Resolve(child);

					// With no resolver, or when the resolver returns null, the deserialized child
					// is kept unchanged.
					newChildren.Add(newChild ?? child);
				}
			}

			group.Children = newChildren;

			return group;
		}

		[DataMember(Order = 0)]
		public int Identifier;

		[DataMember(Order = 1)]
		public string Title;

		[DataMember(Order = 2)]
		public int Type;

		[DataMember(Order = 3)]
		public bool IsNodeExpanded;

		[DataMember(Order = 4)]
		public ChildrenList Children;

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			Initialize();
		}

		private void Initialize()
		{
			Title = string.Empty;
			Children = new ChildrenList();
		}
	}
}
