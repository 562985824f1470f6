using System;
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Components.TimeSeriesDatabases
{
	/// <summary>
	/// Turns a criteria group into the query tree a request sends.
	/// </summary>
	public static class DatabaseQueryGroupToNodeConverter
	{
		[Flags]
		public enum ConversionOptions
		{
			None = 0,

			/// <summary>
			/// Criteria with an empty value become operands too (a saved query keeps its fields).
			/// </summary>
			ConvertEmptyValuesToOperands = 1
		}

		/// <summary>
		/// A group node with a text node per criterion, or null when no criterion gives one.
		/// </summary>
		public static Node Convert(DatabaseQueryGroupViewModel group, ConversionOptions options)
		{
			var node = new GroupNode { LogicalOperator = group.LogicalOperator };
			foreach (var item in group.Items)
			{
				if (item.Value.Length == 0 && (options & ConversionOptions.ConvertEmptyValuesToOperands) == 0)
					continue;

				node.Operands.Add(new TextNode { FieldId = item.FieldId, Value = item.Value });
			}

			return node.Operands.Count > 0 ? node : null;
		}
	}
}
