using System;
using System.Windows;

namespace Quanelin.Vca
{
	public partial class VcaObject
	{
		public int Identifier { get; set; }

		public DateTime Time { get; set; }

		public string ClassName { get; set; }

		public string Value { get; set; }

		public string Attributes { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// Copies the native object into a new managed instance, so the result does not depend on
		/// the native memory afterwards.
		/// </summary>
		public static unsafe implicit operator VcaObject(CUdpVcaVideoMetaBase.ObjectNative* obj)
		{
			VcaObject managedObject = new VcaObject();
			managedObject.FromNative(obj);
			return managedObject;
		}
	}
}
