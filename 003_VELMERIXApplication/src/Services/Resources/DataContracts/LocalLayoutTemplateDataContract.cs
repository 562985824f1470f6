/*
 * Stores a layout template in a flat serialized form with short member names and an empty
 * namespace, writing each viewport rectangle as one comma-separated string of four
 * invariant-culture numbers. The constructor that takes a LayoutDataContract copies the grid
 * fields and formats each viewport. ParseViewPort turns one such string back into a Rect.
 * ViewPorts is created both on construction and before deserialization, so it is never null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Quanelin.Serialization.Layouts;

namespace VELMERIX.Application.Services.Resources.DataContracts
{
	[DataContract(Namespace = "", Name = "Layout")]
	public class LocalLayoutTemplateDataContract
	{
		[CollectionDataContract (Namespace = "", ItemName = "Port")]
		public class ViewPortList : List<string>
		{ }

		public LocalLayoutTemplateDataContract()
		{
			Initialize();

		}

		public LocalLayoutTemplateDataContract(LayoutDataContract contract)
			: this()
		{
			Identifier = contract.Identifier;
			Title = contract.Title;
			RowCount = contract.RowCount;
			ColumnCount = contract.ColumnCount;

			foreach (var vp in contract.ViewPorts)
			{
				// Keeps at most six decimals and drops trailing zeros. For example, X=0.5, Y=0,
				// Width=0.3333333, Height=1 becomes "0.5,0,0.333333,1", so digits past the sixth
				// are lost.
				ViewPorts.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.######},{1:0.######},{2:0.######},{3:0.######}", vp.X, vp.Y, vp.Width, vp.Height));
			}
		}

		public static System.Windows.Rect ParseViewPort(string vp)
		{
			// Needs at least four comma parts: fewer throws IndexOutOfRangeException, extra parts
			// are ignored, and a non-numeric part throws FormatException. Parsing must use the
			// invariant culture that formatting used.
			var valArray = vp.Split(new char[]{','});
			return new System.Windows.Rect
			{
				X = double.Parse(valArray[0], CultureInfo.InvariantCulture),
				Y = double.Parse(valArray[1], CultureInfo.InvariantCulture),
				Width = double.Parse(valArray[2], CultureInfo.InvariantCulture),
				Height = double.Parse(valArray[3], CultureInfo.InvariantCulture),
			};
		}

		[DataMember(Name = "Id", Order = 0)]
		public	int	Identifier;

		[DataMember(Order = 1)]
		public string Title;

		[DataMember(Name = "Rows", Order = 2)]
		public int RowCount;

		[DataMember(Name = "Cols", Order = 3)]
		public int ColumnCount;

		[DataMember(Name = "Ports", Order = 4)]
		public ViewPortList ViewPorts;

		/// <summary>
		/// Deserialization does not run constructors, so this callback creates the list before
		/// members are read.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			Initialize();
		}

		private void Initialize()
		{
			ViewPorts = new ViewPortList();
		}
	}
}
