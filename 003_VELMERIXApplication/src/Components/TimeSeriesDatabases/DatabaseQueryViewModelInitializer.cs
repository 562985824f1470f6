using System.Collections.Generic;
using System.Linq;
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Components.TimeSeriesDatabases
{
	/// <summary>
	/// Fills a query's criteria from a provider's schema and from a saved query tree.
	/// </summary>
	public static class DatabaseQueryViewModelInitializer
	{
		/// <summary>
		/// One criterion per user field of the named table, in the schema's order. A field
		/// without an id, or with an id an earlier field has, gets none and is named in
		/// invalidFields. A missing table leaves the query empty.
		/// </summary>
		public static void InitializeColumns(DatabaseQueryViewModel vm, ClientConfig config, string tableName, out List<string> invalidFields)
		{
			invalidFields = new List<string>();
			vm.ClearDefinitions();

			var table = config?.DataSchema?.Tables.FirstOrDefault(x => x.Name == tableName);
			if (table == null)
				return;

			vm.Title = string.IsNullOrEmpty(table.DisplayName) ? table.Name : table.DisplayName;

			var ids = new HashSet<string>();
			foreach (var field in table.Fields.Where(x => !x.IsSystem))
			{
				if (string.IsNullOrEmpty(field.Id) || !ids.Add(field.Id))
				{
					invalidFields.Add(field.DisplayName ?? field.Id);
					continue;
				}

				vm.Root.Items.Add(new DatabaseQueryFieldViewModel(field.Id, string.IsNullOrEmpty(field.DisplayName) ? field.Id : field.DisplayName));
			}
		}

		/// <summary>
		/// Sets the criteria of the query's fields from the text nodes of a saved tree (groups are
		/// walked through) and returns how many nodes were taken.
		/// </summary>
		public static int InitializeItems(DatabaseQueryViewModel vm, Node root)
		{
			var loaded = 0;
			foreach (var node in GetFieldNodes(root).OfType<TextNode>())
			{
				var item = vm.Root.Items.FirstOrDefault(x => x.FieldId == node.FieldId);
				if (item == null)
					continue;

				item.Value = node.Value;
				loaded++;
			}

			return loaded;
		}

		public static int GetFieldNodeCount(Node root)
		{
			return GetFieldNodes(root).Count();
		}

		private static IEnumerable<FieldNode> GetFieldNodes(Node node)
		{
			switch (node)
			{
				case GroupNode group:
					return group.Operands.SelectMany(GetFieldNodes);
				case FieldNode field:
					return new[] { field };
				default:
					return Enumerable.Empty<FieldNode>();
			}
		}
	}
}
