/*
 * Holds one OPC item's properties and maps a numeric OPC data type to a VariableValueTypes
 * category through OpcTypeToVmsType.
 */
namespace CentralServer
{
	using System;

	public class OpcItemProperties
	{
		private string _itemId;
		private string _description;
		/// <summary>
		/// Raw OPC type number, in the form OpcTypeToVmsType accepts.
		/// </summary>
		private int _dataType;
		/// <summary>
		/// Untyped; nothing here ties it to DataType.
		/// </summary>
		private object _value;
		private OpcItemValueQuality _quality;
		private DateTime _timestamp;
		private OpcItemAccessRightsFlags _accessRights;
		private string _units;

		public string ItemId
		{
			get
			{
				return this._itemId;
			}
			set
			{
				this._itemId = value;
			}
		}
		
		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}
		
		public int DataType
		{
			get
			{
				return this._dataType;
			}
			set
			{
				this._dataType = value;
			}
		}
		
		public object Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		
		public OpcItemValueQuality Quality
		{
			get
			{
				return this._quality;
			}
			set
			{
				this._quality = value;
			}
		}
		
		public DateTime Timestamp
		{
			get
			{
				return this._timestamp;
			}
			set
			{
				this._timestamp = value;
			}
		}
		
		public OpcItemAccessRightsFlags AccessRights
		{
			get
			{
				return this._accessRights;
			}
			set
			{
				this._accessRights = value;
			}
		}
		
		public string Units
		{
			get
			{
				return this._units;
			}
			set
			{
				this._units = value;
			}
		}

		/// <summary>
		/// Switches on the low 16 bits only: the cast makes 65539 compare as 3, which returns Int.
		/// </summary>
		public static VariableValueTypes OpcTypeToVmsType(int nOpcDataType)
		{
			switch ((ushort)nOpcDataType)
			{
				case 2:
				case 3:
				case 16:
				case 17:
				case 18:
				case 19:
					return VariableValueTypes.Int;
				case 4:
				case 5:
					return VariableValueTypes.FloatingPoint;
				case 8:
					return VariableValueTypes.Text;
				case 11:
					return VariableValueTypes.Bool;
				// Any code not listed, including 0, yields None rather than an error.
				default:
					return VariableValueTypes.None;
			}
		}

		public OpcItemProperties()
		{
		}
	}
}
