/*
 * Reads MqttClient objects from native VARIANT records into the List<MqttClient> that CreateList
 * returns. AddToList fills each new client through SetAsVariant, sets its DatabaseType, appends it
 * and returns it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer;

/// <summary>
/// Reader for mqtt client records; AddToList needs the list returned by CreateList.
/// </summary>
internal class MqttClientListParser : IObjectListDataParser
{
	private bool hasRemoved_;

	private CSObjectTypes classObjectType_ = CSObjectTypes.MqttClient;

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
		return new List<MqttClient>();
	}

	public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v)
	{
		// Throws InvalidCastException for a list not made by this CreateList.
		List<MqttClient> list2 = (List<MqttClient>)list;
		MqttClient mqttClient = new MqttClient();
		mqttClient.SetAsVariant(v);
		mqttClient.DatabaseType = Type;
		list2.Add(mqttClient);
		return mqttClient;
	}
}
