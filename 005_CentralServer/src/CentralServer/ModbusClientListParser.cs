/*
 * Loads ModbusClient objects from native VARIANT records. The list from CreateList is passed to
 * AddToList once per record, which fills a new client, sets its DatabaseType and appends it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for modbus client records; AddToList needs the list returned by CreateList.
/// </summary>
internal class ModbusClientListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.ModbusClient;

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool HasRemoved()
	{
		return hasRemoved_;
	}

	public override CSObjectTypes GetCSObjectType()
	{
		return classObjectType_;
	}

	public override object CreateList()
	{
		return new List<ModbusClient>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// A list of any other element type throws InvalidCastException.
		List<ModbusClient> list2 = (List<ModbusClient>)list;
		ModbusClient modbusClient = new ModbusClient();
		modbusClient.SetAsVariant(v);
		modbusClient.DatabaseType = Type;
		list2.Add(modbusClient);
		return modbusClient;
	}
}
