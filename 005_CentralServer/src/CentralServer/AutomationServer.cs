/*
 * Turns native VARIANT records into typed managed lists, choosing the conversion by server object
 * type, and gives one record type typed access to raw memory. The static constructor of
 * ObjectListDataParsers builds one instance of every listed parser, asks each for its
 * CSObjectTypes key and stores it in a shared dictionary; FindParser looks a parser up by that
 * key. A caller gets an empty list from a parser's CreateList and then passes that same list back
 * to the same parser's AddToList once per VARIANT. Each AddToList call builds one object from the
 * VARIANT, tags it with the database type, appends it and returns it. ResourceFolderRelation reads
 * and writes two ints at fixed offsets in its native data block.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CentralServer
{
    /// <summary>
    /// Record linking a folder to a resource; its two fields are read from and written to the
    /// native block that m_pData points to, rather than stored in managed fields.
    /// </summary>
    public class ResourceFolderRelation : VersionedResourceFolderRelationBase {
        /// <summary>
        /// The CSObjectTypes value is cast to the base's OBJECT_TYPE, so the base sees the same
        /// number; this only works while both enums give ResourceFolderRelation the same value.
        /// </summary>
        public ResourceFolderRelation()
            : base((OBJECT_TYPE)CSObjectTypes.ResourceFolderRelation)
        {
        }

            /// <summary>
            /// Four bytes at offset 12 of the native block. Reads and writes go straight through
            /// the pointer, so m_pData must point to a live block of at least 16 bytes before
            /// either accessor runs.
            /// </summary>
            public unsafe int FolderId {
                get {
                    // The byte offset is added to m_pData as a native integer, so it counts bytes,
                    // not ints; offset 12 is the fourth int slot when the block is counted in
                    // 4-byte steps.
                    return *(int*)((nint)m_pData + 12);
                }
                set {
                    *(int*)((nint)m_pData + 12) = value;
                }
            }

            /// <summary>
            /// Four bytes at offset 16, right after FolderId, so both fields together need a block
            /// of at least 20 bytes. There is no bounds check: a shorter block is read or
            /// overwritten past its end.
            /// </summary>
            public unsafe int ResourceId {
                get {
                    return *(int*)((nint)m_pData + 16);
                }
                set {
                    *(int*)((nint)m_pData + 16) = value;
                }
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Contract for one parser per object type. CreateList and AddToList use object for the list so
    /// that a single dictionary can hold parsers whose lists have different element types.
    /// </summary>
    internal abstract class IObjectListDataParser
        {
        /// <summary>
        /// Each parser's return value becomes its dictionary key in ObjectListDataParsers, so it
        /// must differ from every other registered parser's value.
        /// </summary>
        public abstract CSObjectTypes GetCSObjectType();

        /// <summary>
        /// U1 marshals the bool as a single byte when this result crosses into native code. Without
        /// it, the default marshalling for a bool return value would be used.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool HasRemoved();

        /// <summary>
        /// Returns an empty list whose element type matches this parser. AddToList casts its list
        /// argument back to that exact type.
        /// </summary>
        public abstract object CreateList();

        /// <summary>
        /// Builds one object from the VARIANT that v points to and appends it to list. The list
        /// must come from this same parser's CreateList, because any other type makes the cast fail
        /// with InvalidCastException.
        /// </summary>
        public abstract unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v);
        }
}
namespace CentralServer
{
    /// <summary>
    /// Keeps the registry that maps each object type to its parser. The registry is built once,
    /// before the class is first used, and lookups only read it afterwards.
    /// </summary>
    internal class ObjectListDataParsers
        {
            /// <summary>
            /// Static and filled only by the static constructor, so every FindParser call sees the
            /// same instances. A parser that keeps state in its fields shares that state across all
            /// callers.
            /// </summary>
            private static readonly Dictionary<CSObjectTypes, IObjectListDataParser> parserDict_;

            /// <summary>
            /// Runs once, before the first access to the class. If it throws, the class stays
            /// unusable, and every later use raises TypeInitializationException.
            /// </summary>
            static ObjectListDataParsers() {
                // The array size must equal the number of assignments below. A slot left empty
                // stays null, and then p.GetCSObjectType() in the loop throws
                // NullReferenceException.
                IObjectListDataParser[] parsers = new IObjectListDataParser[91];
                parsers[0] = new UserListParser();
                parsers[1] = new UserGroupListParser();
                parsers[2] = new UserGroupLdapListParser();
                parsers[3] = new ServerListParser();
                parsers[4] = new ServerGroupListParser();
                parsers[5] = new RelationListParser();
                parsers[6] = new PermissionListParser();
                parsers[7] = new ScheduledPermissionListParser();
                parsers[8] = new ResourceListParser();
                parsers[9] = new ConnectionListParser();
                parsers[10] = new DeviceListParser();
                parsers[11] = new DeviceGroupListParser();
                parsers[12] = new DeviceChannelListParser();
                parsers[13] = new DeviceChannelGroupListParser();
                parsers[14] = new ChannelItemListParser();
                parsers[15] = new RecordingProfileListParser();
                parsers[16] = new RecordingConfigListParser();
                parsers[17] = new UserCalendarListParser();
                parsers[18] = new RecordingScheduleListParser();
                parsers[19] = new RecordingScheduleItemListParser();
                parsers[20] = new MapGroupListParser();
                parsers[21] = new MapListParser();
                parsers[22] = new GeoMapListParser();
                parsers[23] = new MapItemListParser();
                parsers[24] = new EventListParser();
                parsers[25] = new ActionListParser();
                parsers[26] = new EventActionRuleListParser();
                parsers[27] = new GlobalEventListParser();
                parsers[28] = new SoftwareCounterListParser();
                parsers[29] = new VcaCounterListParser();
                parsers[30] = new EventConditionListParser();
                parsers[31] = new BinaryDataListParser();
                parsers[32] = new EventScheduleListParser();
                parsers[33] = new EventScheduleItemListParser();
                parsers[34] = new MailServerListParser();
                parsers[35] = new GsmModemListParser();
                parsers[36] = new MqttClientListParser();
                parsers[37] = new ModbusClientListParser();
                parsers[38] = new OnvifServerListParser();
                parsers[39] = new OnvifServerChannelListParser();
                parsers[40] = new FailoverClusterListParser();
                parsers[41] = new LayoutTemplateListParser();
                parsers[42] = new VisualGroupListParser();
                parsers[43] = new LayoutGroupListParser();
                parsers[44] = new LayoutListParser();
                parsers[45] = new NetworkListParser();
                parsers[46] = new VideoWallListParser();
                parsers[47] = new UserButtonListParser();
                parsers[48] = new VideoWallGroupListParser();
                parsers[49] = new UserButtonGroupListParser();
                parsers[50] = new ServerStorageListParser();
                parsers[51] = new ExternalServiceListParser();
                parsers[52] = new ExternalServiceGroupListParser();
                parsers[53] = new PoliciesListParser();
                parsers[54] = new SharedChannelListParser();
                parsers[55] = new DataSourceListParser();
                parsers[56] = new DataSourceProfileListParser();
                parsers[57] = new UserProfileListParser();
                parsers[58] = new ReportConfigListParser();
                parsers[59] = new AccessControlConfigListParser();
                parsers[60] = new DoorConfigListParser();
                parsers[61] = new SecurityZoneConfigListParser();
                parsers[62] = new SecurityPartitionConfigListParser();
                parsers[63] = new SecurityOutputConfigListParser();
                parsers[64] = new BolidOrionConfigListParser();
                parsers[65] = new OpcClientConfigListParser();
                parsers[66] = new HttpsCertificateListParser();
                parsers[67] = new StorageDirectoryListParser();
                parsers[68] = new DirectoryKeyListParser();
                parsers[69] = new IndicatorListParser();
                parsers[70] = new VariableListParser();
                parsers[71] = new ExternalDatabaseListParser();
                parsers[72] = new ClientUnitListParser();
                parsers[73] = new ClientUnitGroupListParser();
                parsers[74] = new TagListParser();
                parsers[75] = new SubjectFrListParser();
                parsers[76] = new SubjectLprListParser();
                parsers[77] = new AuthNotificationListParser();
                parsers[78] = new DataChannelListParser();
                parsers[79] = new DataChannelGroupListParser();
                parsers[80] = new TimeSeriesDatabaseListParser();
                parsers[81] = new OAuth2AuthProviderListParser();
                parsers[82] = new QuickAccessItemListParser();
                parsers[83] = new ResourceIconListParser();
                parsers[84] = new FolderListParser();
                parsers[85] = new UserFolderRelationListParser();
                parsers[86] = new ResourceFolderRelationListParser();
                parsers[87] = new ControlPanelListParser();
                parsers[88] = new ControlPanelItemListParser();
                parsers[89] = new ControlPanelGroupListParser();
                parsers[90] = new BookmarkEscalationRuleListParser();
                // The key is whatever each parser reports, not its array index. For example, slot
                // 12 registers under CSObjectTypes.Channel, so the index order has no effect on
                // lookups.
                parserDict_ = new Dictionary<CSObjectTypes, IObjectListDataParser>();
                // Visits the slots from 0 to 90 and adds them in array order.
                for (int i = 0; i < parsers.Length; i++)
                {
                    IObjectListDataParser p = parsers[i];
                    // A parser reports its own type, so the dictionary key comes from the parser
                    // and is not set separately here.
                    CSObjectTypes type = p.GetCSObjectType();
                    // Dictionary.Add throws ArgumentException on a repeated key. Two parsers that
                    // report the same type would therefore make the static constructor fail rather
                    // than one silently replacing the other.
                    parserDict_.Add(type, p);
                }
            }

            /// <summary>
            /// Protected and static, so only this class and classes derived from it can make
            /// lookups.
            /// </summary>
            protected static IObjectListDataParser FindParser(CSObjectTypes objectType) {
                IObjectListDataParser p = null;
                // TryGetValue sets p to null when the key is missing, so an unregistered type
                // returns null instead of throwing. Callers must check for null before they call
                // CreateList or AddToList.
                parserDict_.TryGetValue(objectType, out p);
                return p;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Parser in slot 0. It is keyed under CSObjectTypes.User and builds List&lt;User&gt;. The
    /// parsers after it follow the same pattern, with only the key and the element type changed.
    /// </summary>
    internal class UserListParser : IObjectListDataParser
        {

            /// <summary>
            /// HasRemoved returns this field. Nothing in this class assigns it after this
            /// initializer, so it reads false.
            /// </summary>
            private bool hasRemoved_ = false;

            /// <summary>
            /// This field supplies the dictionary key. Changing it moves the parser to a different
            /// key and can clash with another parser in the static constructor.
            /// </summary>
            private CSObjectTypes classObjectType_ = CSObjectTypes.User;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            /// <summary>
            /// Returns a new, empty list on every call, so separate parsing runs never share
            /// results.
            /// </summary>
            public override object CreateList() {
                return new List<User>();
            }

            /// <summary>
            /// Type goes onto every object created in this call, so all items added in one run
            /// carry the database type the caller passed in.
            /// </summary>
            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                // Throws InvalidCastException if list did not come from this parser's CreateList,
                // for example a List<UserGroup>.
                List<User> realList = (List<User>)list;

                // A fresh User for each VARIANT, so no two list entries share an object.
                User user = new User();
                // Fills the new object from the native VARIANT. This must run before DatabaseType
                // is set.
                user.SetAsVariant(v);
                // Set after SetAsVariant, so the caller's Type is the final value even if loading
                // from the VARIANT touches this property.
                user.DatabaseType = Type;

                // Objects are added in call order, so the list keeps the order in which the caller
                // passed the VARIANTs.
                realList.Add(user);
                // The same object is returned that was just added to the list, so any change the
                // caller makes through the return value also shows up in the list entry.
                return user;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 1. It is keyed under CSObjectTypes.UserGroup and fills List&lt;UserGroup&gt;; if list
    /// has any other element type, the cast in AddToList throws.
    /// </summary>
    internal class UserGroupListParser : IObjectListDataParser
        {

            /// <summary>
            /// Uses the default false, so HasRemoved behaves the same as in UserListParser.
            /// </summary>
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.UserGroup;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<UserGroup>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<UserGroup> realList = (List<UserGroup>)list;

                UserGroup userGroup = new UserGroup();
                userGroup.SetAsVariant(v);
                userGroup.DatabaseType = Type;

                realList.Add(userGroup);
                return userGroup;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 2. It is keyed under CSObjectTypes.UserGroupLdap and builds UserGroupLdap objects, as a
    /// separate list type from plain user groups.
    /// </summary>
    internal class UserGroupLdapListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.UserGroupLdap;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<UserGroupLdap>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<UserGroupLdap> realList = (List<UserGroupLdap>)list;

                UserGroupLdap userGroupLdap = new UserGroupLdap();
                userGroupLdap.SetAsVariant(v);
                userGroupLdap.DatabaseType = Type;

                realList.Add(userGroupLdap);
                return userGroupLdap;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 3. It is keyed under CSObjectTypes.Server and fills List&lt;Server&gt;.
    /// </summary>
    internal class ServerListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.Server;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Server>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Server> realList = (List<Server>)list;

                Server server = new Server();
                server.SetAsVariant(v);
                server.DatabaseType = Type;

                realList.Add(server);
                return server;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 4. It is keyed under CSObjectTypes.ServerGroup and fills List&lt;ServerGroup&gt;.
    /// </summary>
    internal class ServerGroupListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.ServerGroup;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<ServerGroup>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<ServerGroup> realList = (List<ServerGroup>)list;

                ServerGroup serverGroup = new ServerGroup();
                serverGroup.SetAsVariant(v);
                serverGroup.DatabaseType = Type;

                realList.Add(serverGroup);
                return serverGroup;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 5. It is keyed under CSObjectTypes.Relation and fills List&lt;Relation&gt;.
    /// </summary>
    internal class RelationListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.Relation;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Relation>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Relation> realList = (List<Relation>)list;

                Relation relation = new Relation();
                relation.SetAsVariant(v);
                relation.DatabaseType = Type;

                realList.Add(relation);
                return relation;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 6. It is keyed under CSObjectTypes.Permission and fills List&lt;Permission&gt;.
    /// </summary>
    internal class PermissionListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.Permission;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Permission>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Permission> realList = (List<Permission>)list;

                Permission permission = new Permission();
                permission.SetAsVariant(v);
                permission.DatabaseType = Type;

                realList.Add(permission);
                return permission;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 7. It is keyed under CSObjectTypes.ScheduledPermission, which is a separate key from
    /// Permission, so the two never share a parser.
    /// </summary>
    internal class ScheduledPermissionListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.ScheduledPermission;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<ScheduledPermission>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<ScheduledPermission> realList = (List<ScheduledPermission>)list;

                ScheduledPermission scheduledPermission = new ScheduledPermission();
                scheduledPermission.SetAsVariant(v);
                scheduledPermission.DatabaseType = Type;

                realList.Add(scheduledPermission);
                return scheduledPermission;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 8. It is keyed under CSObjectTypes.Resource and fills List&lt;Resource&gt;.
    /// </summary>
    internal class ResourceListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.Resource;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Resource>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Resource> realList = (List<Resource>)list;

                Resource resource = new Resource();
                resource.SetAsVariant(v);
                resource.DatabaseType = Type;

                realList.Add(resource);
                return resource;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 9. It is keyed under CSObjectTypes.Connection and fills List&lt;Connection&gt;.
    /// </summary>
    internal class ConnectionListParser : IObjectListDataParser
        {

            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.Connection;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Connection>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Connection> realList = (List<Connection>)list;

                Connection connection = new Connection();
                connection.SetAsVariant(v);
                connection.DatabaseType = Type;

                realList.Add(connection);
                return connection;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 10. It is keyed under CSObjectTypes.Device and fills List&lt;Device&gt;.
    /// </summary>
    internal class DeviceListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.Device;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Device>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Device> realList = (List<Device>)list;

                Device device = new Device();
                device.SetAsVariant(v);
                device.DatabaseType = Type;

                realList.Add(device);
                return device;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 11. It is keyed under CSObjectTypes.DeviceGroup and fills List&lt;DeviceGroup&gt;.
    /// </summary>
    internal class DeviceGroupListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.DeviceGroup;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<DeviceGroup>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<DeviceGroup> realList = (List<DeviceGroup>)list;

                DeviceGroup deviceGroup = new DeviceGroup();
                deviceGroup.SetAsVariant(v);
                deviceGroup.DatabaseType = Type;

                realList.Add(deviceGroup);
                return deviceGroup;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 12. The key is CSObjectTypes.Channel while the list holds DeviceChannel, so
    /// FindParser(CSObjectTypes.Channel) is the lookup that reaches this parser.
    /// </summary>
    internal class DeviceChannelListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            /// <summary>
            /// This value, not the class or element name, decides the lookup key.
            /// </summary>
            private CSObjectTypes classObjectType_ = CSObjectTypes.Channel;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<DeviceChannel>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<DeviceChannel> realList = (List<DeviceChannel>)list;

                DeviceChannel deviceChannel = new DeviceChannel();
                deviceChannel.SetAsVariant(v);
                deviceChannel.DatabaseType = Type;

                realList.Add(deviceChannel);
                return deviceChannel;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 13. It is keyed under CSObjectTypes.ChannelGroup while it builds DeviceChannelGroup, so
    /// it must be looked up by ChannelGroup.
    /// </summary>
    internal class DeviceChannelGroupListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.ChannelGroup;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<DeviceChannelGroup>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<DeviceChannelGroup> realList = (List<DeviceChannelGroup>)list;

                DeviceChannelGroup deviceChannelGroup = new DeviceChannelGroup();
                deviceChannelGroup.SetAsVariant(v);
                deviceChannelGroup.DatabaseType = Type;

                realList.Add(deviceChannelGroup);
                return deviceChannelGroup;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 14. It is keyed under CSObjectTypes.ChannelItem and fills List&lt;ChannelItem&gt;.
    /// </summary>
    internal class ChannelItemListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.ChannelItem;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<ChannelItem>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<ChannelItem> realList = (List<ChannelItem>)list;

                ChannelItem channelItem = new ChannelItem();
                channelItem.SetAsVariant(v);
                channelItem.DatabaseType = Type;

                realList.Add(channelItem);
                return channelItem;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 15. It is keyed under CSObjectTypes.RecordingProfile and fills
    /// List&lt;RecordingProfile&gt;.
    /// </summary>
    internal class RecordingProfileListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.RecordingProfile;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<RecordingProfile>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<RecordingProfile> realList = (List<RecordingProfile>)list;

                RecordingProfile recordingProfileCSO = new RecordingProfile();
                recordingProfileCSO.SetAsVariant(v);
                recordingProfileCSO.DatabaseType = Type;

                realList.Add(recordingProfileCSO);
                return recordingProfileCSO;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 16. It is keyed under CSObjectTypes.RecordingConfig and fills
    /// List&lt;RecordingConfig&gt;.
    /// </summary>
    internal class RecordingConfigListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.RecordingConfig;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<RecordingConfig>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<RecordingConfig> realList = (List<RecordingConfig>)list;

                RecordingConfig recordingConfigCSO = new RecordingConfig();
                recordingConfigCSO.SetAsVariant(v);
                recordingConfigCSO.DatabaseType = Type;

                realList.Add(recordingConfigCSO);
                return recordingConfigCSO;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 17. It is keyed under CSObjectTypes.UserCalendar and fills List&lt;UserCalendar&gt;.
    /// </summary>
    internal class UserCalendarListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.UserCalendar;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<UserCalendar>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<UserCalendar> realList = (List<UserCalendar>)list;

                UserCalendar userCalendarCSO = new UserCalendar();
                userCalendarCSO.SetAsVariant(v);
                userCalendarCSO.DatabaseType = Type;

                realList.Add(userCalendarCSO);
                return userCalendarCSO;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 18. It is keyed under CSObjectTypes.RecordingSchedule and fills
    /// List&lt;RecordingSchedule&gt;.
    /// </summary>
    internal class RecordingScheduleListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.RecordingSchedule;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<RecordingSchedule>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<RecordingSchedule> realList = (List<RecordingSchedule>)list;

                RecordingSchedule recordingScheduleCSO = new RecordingSchedule();
                recordingScheduleCSO.SetAsVariant(v);
                recordingScheduleCSO.DatabaseType = Type;

                realList.Add(recordingScheduleCSO);
                return recordingScheduleCSO;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 19. It is keyed under CSObjectTypes.RecordingScheduleItem, which is a separate key from
    /// RecordingSchedule, and fills List&lt;RecordingScheduleItem&gt;.
    /// </summary>
    internal class RecordingScheduleItemListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.RecordingScheduleItem;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<RecordingScheduleItem>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<RecordingScheduleItem> realList = (List<RecordingScheduleItem>)list;

                RecordingScheduleItem recordingScheduleItemCSO = new RecordingScheduleItem();
                recordingScheduleItemCSO.SetAsVariant(v);
                recordingScheduleItemCSO.DatabaseType = Type;

                realList.Add(recordingScheduleItemCSO);
                return recordingScheduleItemCSO;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 20. It is keyed under CSObjectTypes.MapGroup and fills List&lt;MapGroup&gt;.
    /// </summary>
    internal class MapGroupListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.MapGroup;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<MapGroup>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<MapGroup> realList = (List<MapGroup>)list;

                MapGroup mapGroup = new MapGroup();
                mapGroup.SetAsVariant(v);
                mapGroup.DatabaseType = Type;

                realList.Add(mapGroup);
                return mapGroup;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 21. It is keyed under CSObjectTypes.Map and fills List&lt;Map&gt;.
    /// </summary>
    internal class MapListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.Map;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Map>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Map> realList = (List<Map>)list;

                Map map = new Map();
                map.SetAsVariant(v);
                map.DatabaseType = Type;

                realList.Add(map);
                return map;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 22. It is keyed under CSObjectTypes.GeoMap, which is a separate key from Map, so GeoMap
    /// records get their own list type.
    /// </summary>
    internal class GeoMapListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.GeoMap;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<GeoMap>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<GeoMap> realList = (List<GeoMap>)list;

                GeoMap geoMap = new GeoMap();
                geoMap.SetAsVariant(v);
                geoMap.DatabaseType = Type;

                realList.Add(geoMap);
                return geoMap;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 23. It is keyed under CSObjectTypes.MapItem and fills List&lt;MapItem&gt;.
    /// </summary>
    internal class MapItemListParser : IObjectListDataParser
        {
            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.MapItem;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<MapItem>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<MapItem> realList = (List<MapItem>)list;

                MapItem mapItem = new MapItem();
                mapItem.SetAsVariant(v);
                mapItem.DatabaseType = Type;

                realList.Add(mapItem);
                return mapItem;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 24. It is keyed under CSObjectTypes.Event and fills List&lt;Event&gt;.
    /// </summary>
    internal class EventListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.Event;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<Event>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Event> realList = (List<Event>)list;

                Event eventJavaClass = new Event();
                eventJavaClass.SetAsVariant(v);
                eventJavaClass.DatabaseType = Type;

                realList.Add(eventJavaClass);
                return eventJavaClass;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 25. It is keyed under CSObjectTypes.Action and fills List&lt;Action&gt;.
    /// </summary>
    internal class ActionListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.Action;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                // Action resolves to the type in this namespace, because the file does not import
                // System and types in the enclosing namespace win name lookup over System.Action.
                return new List<Action>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<Action> realList = (List<Action>)list;

                Action action = new Action();
                action.SetAsVariant(v);
                action.DatabaseType = Type;

                realList.Add(action);
                return action;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 26. It is keyed under CSObjectTypes.EventActionRule and fills
    /// List&lt;EventActionRule&gt;.
    /// </summary>
    internal class EventActionRuleListParser : IObjectListDataParser
        {
            private bool hasRemoved_;
            private CSObjectTypes classObjectType_ = CSObjectTypes.EventActionRule;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<EventActionRule>();
            }

            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<EventActionRule> realList = (List<EventActionRule>)list;

                EventActionRule eventActionRule = new EventActionRule();
                eventActionRule.SetAsVariant(v);
                eventActionRule.DatabaseType = Type;

                realList.Add(eventActionRule);
                return eventActionRule;
            }
        }
}
namespace CentralServer
{
    /// <summary>
    /// Slot 27. It is keyed under CSObjectTypes.GlobalEvent, which is a separate key from Event,
    /// and fills List&lt;GlobalEvent&gt;.
    /// </summary>
    internal class GlobalEventListParser : IObjectListDataParser
        {

            private bool hasRemoved_;

            private CSObjectTypes classObjectType_ = CSObjectTypes.GlobalEvent;

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool HasRemoved() {
                return hasRemoved_;
            }

            public override CSObjectTypes GetCSObjectType() {
                return classObjectType_;
            }

            public override object CreateList() {
                return new List<GlobalEvent>();
            }

            /// <summary>
            /// Like every parser here, this call does no null check. Both list and v reach the cast
            /// and SetAsVariant unchecked, so a null list throws NullReferenceException when Add is
            /// called.
            /// </summary>
            public override unsafe ICSObject AddToList(object list, DatabaseType Type, tagVARIANT* v) {
                List<GlobalEvent> realList = (List<GlobalEvent>)list;

                GlobalEvent globalEvent = new GlobalEvent();
                globalEvent.SetAsVariant(v);
                globalEvent.DatabaseType = Type;

                realList.Add(globalEvent);
                return globalEvent;
            }
        }
}
