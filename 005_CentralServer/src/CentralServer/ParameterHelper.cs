/*
 * Exposes public typed entry points for writing parameter payloads into an Event or Action and
 * reading them back. Each Encode overload is chosen by the types of its arguments, and it and each
 * DecodeAs method forward to a matching private routine elsewhere in this partial class. Every
 * Encode overload has a DecodeAs counterpart for the same payload type, while the report,
 * access-control and external-service configuration readers are decode-only. Most methods pass the
 * Event or Action object on unchanged. The scheduled-event and configuration variants instead cast
 * it to its native base class, take the raw data pointer and hand the routine a pointer at a fixed
 * byte offset into it.
 */
using System;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public partial class ParameterHelper
    {
        /// <summary>
        /// Reads the mail payload out of an Action; Encode(MailData, Action) further down writes
        /// the same payload type.
        /// </summary>
        public static MailData DecodeAsMailData(Action action)
        {
            return DecodeMailData(action);
        }

        /// <summary>
        /// Encode overloads are resolved at compile time from the static types of both arguments,
        /// so data must be typed as the exact payload class and the target as Event or Action. Each
        /// returns nothing and just hands both arguments to its routine.
        /// </summary>
        public static void Encode(SmsMessageReceivedEvent data, Event @event)
        {
            EncodeSmsMessageReceivedEvent(data, @event);
        }

        /// <summary>
        /// From here the overloads alternate between Action targets and Event targets; the target
        /// type decides which family of decoders reads the payload back.
        /// </summary>
        public static void Encode(AuditLogAction data, Action action)
        {
            EncodeAuditLogAction(data, action);
        }

        public static void Encode(ModbusClientAction data, Action action)
        {
            EncodeModbusClientAction(data, action);
        }

        public static void Encode(ModbusClientEvent data, Event @event)
        {
            EncodeModbusClientEvent(data, @event);
        }

        public static void Encode(MqttClientAction data, Action action)
        {
            EncodeMqttClientAction(data, action);
        }

        public static void Encode(MqttClientEvent data, Event @event)
        {
            EncodeMqttClientEvent(data, @event);
        }

        public static void Encode(TagsMatched data, Event @event)
        {
            EncodeTagsMatched(data, @event);
        }

        /// <summary>
        /// PtzTour and ChannelAction are read back by DecodeAsPtzTourData and
        /// DecodeAsChannelActionData.
        /// </summary>
        public static void Encode(PtzTour data, Action action)
        {
            EncodePtzTour(data, action);
        }

        public static void Encode(ChannelAction data, Action action)
        {
            EncodeChannelAction(data, action);
        }

        public static void Encode(OpcClientActionData data, Action action)
        {
            EncodeOpcClientActionData(data, action);
        }

        /// <summary>
        /// Access-control events and access-control system actions are separate payload types with
        /// separate encoders and decoders.
        /// </summary>
        public static void Encode(AccessControlEventData data, Event @event)
        {
            EncodeAccessControlEventData(data, @event);
        }

        public static void Encode(AccessControlSystemActionData data, Action action)
        {
            EncodeAccessControlSystemActionData(data, action);
        }

        /// <summary>
        /// BolidOrionData has two overloads told apart only by the target type. An Event goes to
        /// the event encoder and an Action to the action encoder, and DecodeAsBolidOrionData is
        /// split the same way.
        /// </summary>
        public static void Encode(BolidOrionData data, Event @event)
        {
            EncodeBolidOrionEventData(data, @event);
        }

        public static void Encode(BolidOrionData data, Action action)
        {
            EncodeBolidOrionActionData(data, action);
        }

        /// <summary>
        /// Stop and start audio output are distinct payload types, each with its own encoder and
        /// decoder.
        /// </summary>
        public static void Encode(StopAudioOutput data, Action action)
        {
            EncodeStopAudioOutput(data, action);
        }

        public static void Encode(StartAudioOutput data, Action action)
        {
            EncodeStartAudioOutput(data, action);
        }

        public static void Encode(ConditionData data, Event @event)
        {
            EncodeConditionData(data, @event);
        }

        /// <summary>
        /// ExportSnapshot is written into an Action and read back by DecodeAsExportSnapshotData.
        /// </summary>
        public static void Encode(ExportSnapshot data, Action action)
        {
            EncodeExportSnapshot(data, action);
        }

        public static void Encode(ExternalServiceActionData data, Action action)
        {
            EncodeExternalServiceActionData(data, action);
        }

        public static void Encode(SendEventToClientData data, Action action)
        {
            EncodeSendEventToClientData(data, action);
        }

        public static void Encode(CreateBookmarkData data, Action action)
        {
            EncodeCreateBookmarkData(data, action);
        }

        /// <summary>
        /// Unlike its neighbours, this encoder works on the native block behind the Event. The
        /// explicit cast throws InvalidCastException unless the Event is an EventDataWrapper, and
        /// the routine receives a pointer 36 bytes past the start of GetData().
        /// </summary>
        public static void Encode(ScheduledEventData data, Event @event)
        {
            unsafe
            {
                EncodeScheduledEventData(data, (ElementHandle*)((IntPtr)((EventDataWrapper)@event).GetData() + 36));
            }
        }

        /// <summary>
        /// The event encoders from here to VcaRuleData pass the Event object as is, unlike the
        /// scheduled-event overload just above.
        /// </summary>
        public static void Encode(VideoWallEventData data, Event @event)
        {
            EncodeVideoWallEventData(data, @event);
        }

        public static void Encode(RecordingServerConnectionEventData data, Event @event)
        {
            EncodeRecordingServerConnectionEventData(data, @event);
        }

        public static void Encode(DataSourceEventData data, Event @event)
        {
            EncodeDataSourceEventData(data, @event);
        }

        public static void Encode(ExternalEventData data, Event @event)
        {
            EncodeExternalEventData(data, @event);
        }

        public static void Encode(ExternalServiceEventData data, Event @event)
        {
            EncodeExternalServiceEventData(data, @event);
        }

        public static void Encode(DigitalInputData data, Event @event)
        {
            EncodeDigitalInputData(data, @event);
        }
        
        public static void Encode(ChannelEventData data, Event @event)
        {
            EncodeChannelEventData(data, @event);
        }

        public static void Encode(VcaRuleData data, Event @event)
        {
            EncodeVcaRuleData(data, @event);
        }

        /// <summary>
        /// The remaining Action encoders; the mail overload at the end pairs with DecodeAsMailData
        /// at the top of the class.
        /// </summary>
        public static void Encode(DigitalOutputData data, Action action)
        {
            EncodeDigitalOutputData(data, action);
        }

        public static void Encode(PTZPresetData data, Action action)
        {
            EncodePTZPresetData(data, action);
        }

        public static void Encode(PopupObjectData data, Action action)
        {
            EncodePopupObjectData(data, action);
        }

        public static void Encode(SnmpTrapData data, Action action)
        {
            EncodeSnmpTrapData(data, action);
        }

        public static void Encode(HttpRequestData data, Action action)
        {
            EncodeHttpRequestData(data, action);
        }

        public static void Encode(RunProgramData data, Action action)
        {
            EncodeRunProgramData(data, action);
        }

        public static void Encode(SmsData data, Action action)
        {
            EncodeSmsData(data, action);
        }

        public static void Encode(MailData data, Action action)
        {
            EncodeMailData(data, action);
        }

        /// <summary>
        /// Action decoders return the payload read from the Action, the inverse of the matching
        /// Encode overload above.
        /// </summary>
        public static SmsData DecodeAsSmsData(Action action)
        {
            return DecodeSmsData(action);
        }

        public static RunProgramData DecodeAsRunProgramData(Action action)
        {
            return DecodeRunProgramData(action);
        }

        public static HttpRequestData DecodeAsHttpRequestData(Action action)
        {
            return DecodeHttpRequestData(action);
        }

        public static SnmpTrapData DecodeAsSnmpTrapData(Action action)
        {
            return DecodeSnmpTrapData(action);
        }

        public static PopupObjectData DecodeAsPopupObjectData(Action action)
        {
            return DecodePopupObjectData(action);
        }

        public static PTZPresetData DecodeAsPTZPresetData(Action action)
        {
            return DecodePTZPresetData(action);
        }

        public static DigitalOutputData DecodeAsDigitalOutputData(Action action)
        {
            return DecodeDigitalOutputData(action);
        }

        /// <summary>
        /// Event decoders start here; like most others, they take the Event object itself rather
        /// than its native data.
        /// </summary>
        public static VcaRuleData DecodeAsVcaRuleData(Event @event)
        {
            return DecodeVcaRuleData(@event);
        }

        public static ChannelEventData DecodeAsChannelEventData(Event @event)
        {
            return DecodeChannelEventData(@event);
        }

        public static DigitalInputData DecodeAsDigitalInputData(Event @event)
        {
            return DecodeDigitalInputData(@event);
        }

        public static ExternalServiceEventData DecodeAsExternalServiceEventData(Event @event)
        {
            return DecodeExternalServiceEventData(@event);
        }

        public static ExternalEventData DecodeAsExternalEventData(Event @event)
        {
            return DecodeExternalEventData(@event);
        }

        public static DataSourceEventData DecodeAsDataSourceEventData(Event @event)
        {
            return DecodeDataSourceEventData(@event);
        }

        public static RecordingServerConnectionEventData DecodeAsRecordingServerConnectionEventData(Event @event)
        {
            return DecodeRecordingServerConnectionEventData(@event);
        }

        public static VideoWallEventData DecodeAsVideoWallEventData(Event @event)
        {
            return DecodeVideoWallEventData(@event);
        }

        /// <summary>
        /// Reads from the same 36-byte offset that Encode(ScheduledEventData, Event) writes to, so
        /// the two must change together.
        /// </summary>
        public static ScheduledEventData DecodeAsScheduledEventData(Event @event)
        {
            unsafe
            {
                return DecodeScheduledEventData((ElementHandle*)((IntPtr)((EventDataWrapper)@event).GetData() + 36));
            }
        }

        public static CreateBookmarkData DecodeAsCreateBookmarkData(Action action)
        {
            return DecodeCreateBookmarkData(action);
        }

        public static SendEventToClientData DecodeAsSendEventToClientData(Action action)
        {
            return DecodeSendEventToClientData(action);
        }

        public static ExternalServiceActionData DecodeAsExternalServiceActionData(Action action)
        {
            return DecodeExternalServiceActionData(action);
        }

        /// <summary>
        /// Several decoder names gain a Data suffix that the payload types lack, as with
        /// ExportSnapshot, StartAudioOutput and StopAudioOutput. The returned types still match the
        /// Encode overloads.
        /// </summary>
        public static ExportSnapshot DecodeAsExportSnapshotData(Action action)
        {
            return DecodeExportSnapshotData(action);
        }

        public static ConditionData DecodeAsConditionData(Event @event)
        {
            return DecodeConditionData(@event);
        }

        public static StartAudioOutput DecodeAsStartAudioOutputData(Action action)
        {
            return DecodeStartAudioOutputData(action);
        }

        public static StopAudioOutput DecodeAsStopAudioOutputData(Action action)
        {
            return DecodeStopAudioOutputData(action);
        }

        /// <summary>
        /// Both report-config readers cast to ReportConfigNativeBase and point 52 bytes into its
        /// data; the cast throws if the config does not derive from that class.
        /// </summary>
        public static CounterReportConfig DecodeAsCounterReportConfig(ReportConfig config)
        {
            unsafe
            {
                // GetData() is converted to IntPtr so the 52 is added in bytes, and the sum is
                // then reinterpreted as ElementHandle*.
                return DecodeCounterReportConfig((ElementHandle*)((IntPtr)((ReportConfigNativeBase)config).GetData() + 52));
            }
        }

        /// <summary>
        /// Reads the same location as the counter reader. Nothing here checks which kind is stored,
        /// so the decoder called decides how those bytes are read.
        /// </summary>
        public static ExternalServiceReportConfig DecodeAsExternalServiceReportConfig(ReportConfig config)
        {
            unsafe
            {
                return DecodeExternalServiceReportConfig((ElementHandle*)((IntPtr)((ReportConfigNativeBase)config).GetData() + 52));
            }
        }


        public static BolidOrionData DecodeAsBolidOrionData(Event @event)
        {
            return DecodeBolidOrionEventData(@event);
        }

        /// <summary>
        /// Action variant of the Bolid Orion decoder; the overload is chosen only by the parameter
        /// type.
        /// </summary>
        public static BolidOrionData DecodeAsBolidOrionData(Action action)
        {
            return DecodeBolidOrionActionData(action);
        }

        /// <summary>
        /// The access-control action and event decoders return different types, despite the shared
        /// prefix.
        /// </summary>
        public static AccessControlSystemActionData DecodeAsAccessControlSystemActionData(Action action)
        {
            return DecodeAccessControlSystemActionData(action);
        }

        public static AccessControlEventData DecodeAsAccessControlEventData(Event @event) 
        {
            return DecodeAccessControlEventData(@event);
        }

        public static OpcClientActionData DecodeAsOpcClientActionData(Action action)
        {
            return DecodeOpcClientActionData(action);
        }

        public static ChannelAction DecodeAsChannelActionData(Action action)
        {
            return DecodeChannelActionData(action);
        }

        public static PtzTour DecodeAsPtzTourData(Action action)
        {
            return DecodePtzTourData(action);
        }

        /// <summary>
        /// Reads back the payload written by Encode(TagsMatched, Event); the method name uses
        /// TagMatched.
        /// </summary>
        public static TagsMatched DecodeAsTagMatchedEventData(Event @event)
        {
            return DecodeTagMatchedEventData(@event);
        }

        /// <summary>
        /// Every access-control config reader casts to NativeResourceBase and reads at byte offset
        /// 60 of GetData(). The readers differ only in the routine that interprets that location,
        /// so the caller must pick the one matching the config's kind.
        /// </summary>
        public static AccessControlFeenicsConfig DecodeAsAccessControlFeenicsConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlFeenicsConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlGallagherConfig DecodeAsAccessControlGallagherConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlGallagherConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlGsfConfig DecodeAsAccessControlGsfConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlGsfConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        /// <summary>
        /// External-service readers use NativeServiceObjectBase and byte offset 92 instead of the
        /// resource offset.
        /// </summary>
        public static CamioServiceConfiguration DecodeAsCamioServiceConfiguration(ExternalService service)
        {
            unsafe
            {
                return DecodeCamioServiceConfiguration((ElementHandle*)((IntPtr)((NativeServiceObjectBase)service).GetData() + 92));
            }
        }

        /// <summary>
        /// Shares offset 92 with the Camio reader, so the stored service kind decides which of the
        /// two reads the data correctly.
        /// </summary>
        public static ActiveGuardServiceConfiguration DecodeAsActiveGuardServiceConfiguration(ExternalService service)
        {
            unsafe
            {
                return DecodeActiveGuardServiceConfiguration((ElementHandle*)((IntPtr)((NativeServiceObjectBase)service).GetData() + 92));
            }
        }

        public static AccessControlPaxtonConfig DecodeAsAccessControlPaxtonConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlPaxtonConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlNedapConfig DecodeAsAccessControlNedapConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlNedapConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlInnerRangeConfig DecodeAsAccessControlInnerRangeConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlInnerRangeConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlEntraPassConfig DecodeAsAccessControlEntraPassConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlEntraPassConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlGenericAdapterConfig DecodeAsAccessControlGenericAdapterConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlGenericAdapterConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlRiscoLightSysConfig DecodeAsAccessControlRiscoLightSysConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlRiscoLightSysConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        /// <summary>
        /// The method name says Satel, but the result type is AccessControlSatelIntegraConfig.
        /// </summary>
        public static AccessControlSatelIntegraConfig DecodeAsAccessControlSatelConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlSatelConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        public static AccessControlAxisDoorControllerConfig DecodeAsAccessControllAxisDoorControllerConfig(AccessControlConfig config)
        {
            unsafe
            {
                return DecodeAccessControlAxisDoorControllerConfig((ElementHandle*)((IntPtr)((NativeResourceBase)config).GetData() + 60));
            }
        }

        /// <summary>
        /// The MQTT, Modbus, audit-log and SMS-received decoders mirror the first Encode overloads
        /// at the top of the class.
        /// </summary>
        public static MqttClientEvent DecodeAsMqttClientEvent(Event @event)
        {
            return DecodeMqttClientEvent(@event);
        }

        public static MqttClientAction DecodeAsMqttClientAction(Action action)
        {
            return DecodeMqttClientAction(action);
        }

        public static ModbusClientEvent DecodeAsModbusClientEvent(Event @event)
        {
            return DecodeModbusClientEvent(@event);
        }

        public static ModbusClientAction DecodeAsModbusClientAction(Action action)
        {
            return DecodeModbusClientAction(action);
        }

        public static AuditLogAction DecodeAsAuditLogAction(Action action)
        {
            return DecodeAuditLogAction(action);
        }

        public static SmsMessageReceivedEvent DecodeAsSmsMessageReceivedEvent(Event @event)
        {
            return DecodeSmsMessageReceivedEvent(@event);
        }
    }
}
