/*
 * Copies a native VCA object record into a managed object. FromNative fills the identifier, the
 * time and four text fields, and the implicit operator wraps it for a native pointer.
 */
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

		internal unsafe void FromNative(CUdpVcaVideoMetaBase.ObjectNative* obj)
		{
			Identifier = obj->Identifier;
			// OLE Automation date, as for counters and events.
			Time = DateTime.FromOADate(obj->Time);
			ClassName = new string(obj->ClassName);
			Value = new string(obj->Value);
			Attributes = new string(obj->Attributes);
			Description = new string(obj->Description);
		}

		/// <summary>
		/// Each conversion creates a new object, so converting one pointer twice gives two separate
		/// instances.
		/// </summary>
		public static unsafe implicit operator VcaObject(CUdpVcaVideoMetaBase.ObjectNative* obj)
		{
			VcaObject managedObject = new VcaObject();
			managedObject.FromNative(obj);
			return managedObject;
		}
	}
}
