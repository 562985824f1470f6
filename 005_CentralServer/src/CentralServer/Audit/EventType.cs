/*
 * Lists every audit event kind as an int-backed enum, with an explicit number on each member.
 * Because each number is explicit, the number identifies a kind and the declaration order does
 * not. Most members carry a Display attribute naming a ResourceId entry, and a subset also carry
 * Event(Severity.Critical). Members are grouped by regions and by numeric bands such as 200xx,
 * 201xx, 203xx, 207xx–209xx, 21xxx, 22xxx, 24xxx and 25xxx. The bands and the source order do not
 * line up, so a new member's number has to be checked against the whole list rather than against
 * its neighbours.
 */
using Quanelin.Localization;

namespace CentralServer.Audit
{
    /// <summary>
    /// No underlying type is given, so the enum is backed by int, and every listed value fits
    /// easily in that range. A cast from any int compiles and yields an EventType even when no
    /// member has that number. For example, (EventType)20004 gives a value that matches no member,
    /// because 20004 is not assigned here. Enum.IsDefined separates such values from declared ones.
    /// C# also accepts two members with the same number without complaint, so a copied number would
    /// make two names compare equal.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Zero is what default(EventType) and an unassigned EventType field hold, so any value
        /// that was never set reads as Unknown. It is the only member here with neither a Display
        /// nor an Event attribute.
        /// </summary>
        Unknown = 0,

		#region Server Life cycle

        /// <summary>
        /// UserLogin takes 20001 and UserLogout takes 20002, but the unsuccessful login takes
        /// 20009. The numbers in between go to members declared much further down: 20003 is
        /// UserAdministerDevice, 20005 UserNavigateDevice, 20006 UserReceiveDataFromDevice, 20007
        /// UserPasswordChanged and 20008 UserButtonActivated.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_0)]
        UserLogin = 20001, [Display(ResourceId.InfoPanel_Event_Type_1)]
        UserLogout = 20002, [Display(ResourceId.InfoPanel_Event_Type_2)]
        UserUnsuccessfulLogin = 20009,

		#endregion

        #region System

        /// <summary>
        /// CentralServerConnected and CentralServerDisconnected use 20116 and 20117 in the 201xx
        /// band. The other 201xx members, such as the watchdog restart, recording server and
        /// failover events, are declared far below this region.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_101)] 
        CentralServerConnected = 20116,
        [Display(ResourceId.InfoPanel_Event_Type_102)] 
        CentralServerDisconnected = 20117,
        /// <summary>
        /// The identifier is spelled as it stands, and that spelling is part of the member.
        /// Renaming it changes the result of ToString and of Enum.Parse on the old text, as well as
        /// every reference in code. Its number, 20303, is declared ahead of 20301 and 20302.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_131)]
        SyncronizationCompleted = 20303,

        /// <summary>
        /// ServerConfigurationLoaded opens the 2030x/2031x run. Every number from 20301 to 20313 is
        /// assigned somewhere in this enum, so the next free number in that run is 20314. For
        /// example, 20312 is the loading failure just below, and 20313 is UserDefinedCritical in
        /// the Misc region.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_115)]
        ServerConfigurationLoaded = 20301,
        /// <summary>
        /// Event(Severity.Critical) tags a member as critical. The order of attributes, whether
        /// inside one bracket pair or across several, carries no meaning in C#, so [Event][Display]
        /// here and [Display][Event] elsewhere attach the same two attributes. Members without
        /// Event carry no severity attribute in this enum.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_323)] ServerConfigurationLoadingFailed = 20312,
        
        /// <summary>
        /// DiskExcluding takes 20114 from the 201xx band even though it is declared among 203xx and
        /// 2025x members.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_324)][Event(Severity.Critical)]
        DiskExcluding = 20114,
        /// <summary>
        /// The 2025x run has three members: DiskRestored (20250) carries only Display, while
        /// EraserFailure (20251) and SystemDriveLowSpace (20252) are also marked critical.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_415)]
        DiskRestored = 20250,
        [Display(ResourceId.InfoPanel_Event_Type_422)][Event(Severity.Critical)]
        EraserFailure = 20251,
        [Display(ResourceId.InfoPanel_Event_Type_470)][Event(Severity.Critical)]
        SystemDriveLowSpace = 20252,
        
        /// <summary>
        /// The number 20302 falls between the loaded (20301) and synchronization (20303) members
        /// declared above.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_116)]
        ServerFailoverStatusChanged = 20302,

        #endregion

        #region Devices

        /// <summary>
        /// The device data events use 20006 and 20011–20013, which interleave with the login
        /// numbers 20001–20009. The remote update request at 20010 sits in the middle of that span.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_117)]
        UserReceiveDataFromDevice = 20006,
        [Display(ResourceId.InfoPanel_Event_Type_238)]
        UserVcaDataReceived = 20011,
        [Display(ResourceId.InfoPanel_Event_Type_239)]
        UserMotionDataReceived = 20012,
        [Display(ResourceId.InfoPanel_Event_Type_240)]
        UserExternalDataReceived = 20013,
        
        /// <summary>
        /// UserNavigateDevice takes 20005 and UserAdministerDevice takes 20003, so these two are
        /// listed in reverse numeric order.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_118)]
        UserNavigateDevice = 20005,
        [Display(ResourceId.InfoPanel_Event_Type_119)]
        UserAdministerDevice = 20003,

        #endregion

        #region Configuration

        /// <summary>
        /// The number 20304 continues the 2030x run begun in the System region.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_132)]
        UpdatedConfigurationSaved = 20304,

        /// <summary>
        /// The external user members take 20401–20404. The only other 204xx member is
        /// UserLockedAfterMaxRetryLogin at 20405, declared much later.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_133)] ExternalUsersAdded = 20401,
        [Display(ResourceId.InfoPanel_Event_Type_134)] ExternalUsersRemoved = 20402,
        [Display(ResourceId.InfoPanel_Event_Type_135)] ExternalUsersUpdated = 20403,
        /// <summary>
        /// Of the four external user members, only the exceeded case carries the critical
        /// attribute.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_137)] ExternalUsersExceeded = 20404,

        #endregion

        #region Misc

        /// <summary>
        /// The request and the initiation of a remote update sit in different bands: the request
        /// takes 20010 and the initiation takes 20305.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_145)]
        RemoteUpdateRequested = 20010,
        [Display(ResourceId.InfoPanel_Event_Type_146)]
        RemoteUpdateInitiated = 20305,

        /// <summary>
        /// UserDefined (20306) and UserDefinedCritical (20313) have the same name stem, and only
        /// the latter carries Event(Severity.Critical).
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_147)]
        UserDefined = 20306, 

        /// <summary>
        /// The number 20313 is the highest value taken in the 2030x/2031x run.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_405)]
        UserDefinedCritical = 20313,

        #endregion     
        
        /// <summary>
        /// The 2050x run covers 20501–20507, but it is split across the file. 20503
        /// (ServerConfigRestored) and 20507 (ServerConfigBackedUp) are declared further down, next
        /// to the watchdog and recording server members.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_152)] AutoBackupSucceeded = 20501,
        /// <summary>
        /// Among the backup and reset members, only the two failure cases are marked critical.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_153)][Event(Severity.Critical)] AutoBackupFailed = 20502,
        [Display(ResourceId.InfoPanel_Event_Type_182)] ConfigResetSucceeded = 20504,
        [Display(ResourceId.InfoPanel_Event_Type_183)][Event(Severity.Critical)] ConfigResetFailed = 20505,
        /// <summary>
        /// ConfigResetRequested takes 20506, which is one above the failure at 20505, even though a
        /// request would come before success or failure.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_184)] ConfigResetRequested = 20506,
        
        /// <summary>
        /// The number 20601 is the only member in the 206xx band.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_216)] OpenVcaNotificationReceived = 20601,

        #region Configuration Changes

        /// <summary>
        /// The configuration change members mostly come in Added, Updated, Removed triples with
        /// consecutive numbers, starting at 20701. For example, the server triple is 20701–20703,
        /// and the device triple is 20704–20706.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_223)] UserServerAdded = 20701,
        [Display(ResourceId.InfoPanel_Event_Type_224)] UserServerUpdated = 20702,
        [Display(ResourceId.InfoPanel_Event_Type_225)] UserServerRemoved = 20703,

        [Display(ResourceId.InfoPanel_Event_Type_226)] UserDeviceAdded = 20704,
        [Display(ResourceId.InfoPanel_Event_Type_227)] UserDeviceUpdated = 20705,
        [Display(ResourceId.InfoPanel_Event_Type_228)] UserDeviceRemoved = 20706,

        /// <summary>
        /// The channel set has seven members, 20707 through 20713, adding enable, disable, attach
        /// and detach to the usual triple.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_229)] UserChannelAdded = 20707,
        [Display(ResourceId.InfoPanel_Event_Type_230)] UserChannelUpdated = 20708,
        [Display(ResourceId.InfoPanel_Event_Type_231)] UserChannelRemoved = 20709,
        [Display(ResourceId.InfoPanel_Event_Type_232)] UserChannelEnabled = 20710,
        [Display(ResourceId.InfoPanel_Event_Type_233)] UserChannelDisabled = 20711,
        [Display(ResourceId.InfoPanel_Event_Type_234)] UserChannelAttached = 20712,
        [Display(ResourceId.InfoPanel_Event_Type_235)] UserChannelDetached = 20713,

        /// <summary>
        /// The network triple, 20714–20716, follows directly after the channel block's last number,
        /// 20713.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_236)] UserNetworkAdded = 20714,
        [Display(ResourceId.InfoPanel_Event_Type_237)] UserNetworkUpdated = 20715,
        [Display(ResourceId.InfoPanel_Event_Type_238)] UserNetworkRemoved = 20716,

        [Display(ResourceId.InfoPanel_Event_Type_239)] UserFolderAdded = 20717,
        [Display(ResourceId.InfoPanel_Event_Type_240)] UserFolderUpdated = 20718,
        [Display(ResourceId.InfoPanel_Event_Type_241)] UserFolderRemoved = 20719,

        [Display(ResourceId.InfoPanel_Event_Type_242)] UserUserAdded = 20720,
        [Display(ResourceId.InfoPanel_Event_Type_243)] UserUserUpdated = 20721,
        [Display(ResourceId.InfoPanel_Event_Type_244)] UserUserRemoved = 20722,

        [Display(ResourceId.InfoPanel_Event_Type_245)] UserUserGroupAdded = 20723,
        [Display(ResourceId.InfoPanel_Event_Type_246)] UserUserGroupUpdated = 20724,
        [Display(ResourceId.InfoPanel_Event_Type_247)] UserUserGroupRemoved = 20725,

        [Display(ResourceId.InfoPanel_Event_Type_248)] UserUserGroupLdapAdded = 20726,
        [Display(ResourceId.InfoPanel_Event_Type_249)] UserUserGroupLdapUpdated = 20727,
        [Display(ResourceId.InfoPanel_Event_Type_250)] UserUserGroupLdapRemoved = 20728,

        [Display(ResourceId.InfoPanel_Event_Type_251)] UserServerGroupAdded = 20729,
        [Display(ResourceId.InfoPanel_Event_Type_252)] UserServerGroupUpdated = 20730,
        [Display(ResourceId.InfoPanel_Event_Type_253)] UserServerGroupRemoved = 20731,

        [Display(ResourceId.InfoPanel_Event_Type_254)] UserDeviceGroupAdded = 20732,
        [Display(ResourceId.InfoPanel_Event_Type_255)] UserDeviceGroupUpdated = 20733,
        [Display(ResourceId.InfoPanel_Event_Type_256)] UserDeviceGroupRemoved = 20734,

        [Display(ResourceId.InfoPanel_Event_Type_257)] UserDeviceChannelGroupAdded = 20735,
        [Display(ResourceId.InfoPanel_Event_Type_258)] UserDeviceChannelGroupUpdated = 20736,
        [Display(ResourceId.InfoPanel_Event_Type_259)] UserDeviceChannelGroupRemoved = 20737,

        /// <summary>
        /// UserConnectionUpdated stands alone at 20739. Neither 20738 nor 20740 is assigned in this
        /// enum.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_261)] UserConnectionUpdated = 20739,

        /// <summary>
        /// The recording group, profile, schedule and schedule item triples run consecutively from
        /// 20741 to 20752.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_263)] UserRecordingGroupAdded = 20741,
        [Display(ResourceId.InfoPanel_Event_Type_264)] UserRecordingGroupUpdated = 20742,
        [Display(ResourceId.InfoPanel_Event_Type_265)] UserRecordingGroupRemoved = 20743,

        [Display(ResourceId.InfoPanel_Event_Type_266)] UserRecordingProfileAdded = 20744,
        [Display(ResourceId.InfoPanel_Event_Type_267)] UserRecordingProfileUpdated = 20745,
        [Display(ResourceId.InfoPanel_Event_Type_268)] UserRecordingProfileRemoved = 20746,

        [Display(ResourceId.InfoPanel_Event_Type_269)] UserRecordingScheduleAdded = 20747,
        [Display(ResourceId.InfoPanel_Event_Type_270)] UserRecordingScheduleUpdated = 20748,
        [Display(ResourceId.InfoPanel_Event_Type_271)] UserRecordingScheduleRemoved = 20749,

        [Display(ResourceId.InfoPanel_Event_Type_272)] UserRecordingScheduleItemAdded = 20750,
        [Display(ResourceId.InfoPanel_Event_Type_273)] UserRecordingScheduleItemUpdated = 20751,
        [Display(ResourceId.InfoPanel_Event_Type_274)] UserRecordingScheduleItemRemoved = 20752,

        [Display(ResourceId.InfoPanel_Event_Type_275)] UserMapGroupAdded = 20753,
        [Display(ResourceId.InfoPanel_Event_Type_276)] UserMapGroupUpdated = 20754,
        [Display(ResourceId.InfoPanel_Event_Type_277)] UserMapGroupRemoved = 20755,

        /// <summary>
        /// The layout group triple takes 20756–20758. The video wall group triple declared next
        /// takes 20762–20764, and the visual group after it takes 20759–20761, so these blocks are
        /// out of numeric order.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_282)] UserLayoutGroupAdded = 20756,
        [Display(ResourceId.InfoPanel_Event_Type_283)] UserLayoutGroupUpdated = 20757,
        [Display(ResourceId.InfoPanel_Event_Type_284)] UserLayoutGroupRemoved = 20758,

        [Display(ResourceId.InfoPanel_Event_Type_278)] UserVideoWallGroupAdded = 20762,
        [Display(ResourceId.InfoPanel_Event_Type_279)] UserVideoWallGroupUpdated = 20763,
        [Display(ResourceId.InfoPanel_Event_Type_280)] UserVideoWallGroupRemoved = 20764,

        [Display(ResourceId.InfoPanel_Event_Type_286)] UserVisualGroupAdded = 20759,
        [Display(ResourceId.InfoPanel_Event_Type_287)] UserVisualGroupUpdated = 20760,
        [Display(ResourceId.InfoPanel_Event_Type_288)] UserVisualGroupRemoved = 20761,

        [Display(ResourceId.InfoPanel_Event_Type_289)] UserUserButtonGroupAdded = 20765,
        [Display(ResourceId.InfoPanel_Event_Type_290)] UserUserButtonGroupUpdated = 20766,
        [Display(ResourceId.InfoPanel_Event_Type_291)] UserUserButtonGroupRemoved = 20767,

        /// <summary>
        /// From 20765 through 20808, the triples declared in this stretch use consecutive numbers
        /// with no gaps, for example layouts 20768–20770 and maps 20780–20782.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_292)] UserLayoutAdded = 20768,
        [Display(ResourceId.InfoPanel_Event_Type_293)] UserLayoutUpdated = 20769,
        [Display(ResourceId.InfoPanel_Event_Type_294)] UserLayoutRemoved = 20770,

        [Display(ResourceId.InfoPanel_Event_Type_295)] UserLayoutTemplateAdded = 20771,
        [Display(ResourceId.InfoPanel_Event_Type_296)] UserLayoutTemplateUpdated = 20772,
        [Display(ResourceId.InfoPanel_Event_Type_297)] UserLayoutTemplateRemoved = 20773,

        [Display(ResourceId.InfoPanel_Event_Type_298)] UserVideoWallAdded = 20774,
        [Display(ResourceId.InfoPanel_Event_Type_299)] UserVideoWallUpdated = 20775,
        [Display(ResourceId.InfoPanel_Event_Type_300)] UserVideoWallRemoved = 20776,

        [Display(ResourceId.InfoPanel_Event_Type_301)] UserUserButtonAdded = 20777,
        [Display(ResourceId.InfoPanel_Event_Type_302)] UserUserButtonUpdated = 20778,
        [Display(ResourceId.InfoPanel_Event_Type_303)] UserUserButtonRemoved = 20779,

        [Display(ResourceId.InfoPanel_Event_Type_304)] UserMapAdded = 20780,
        [Display(ResourceId.InfoPanel_Event_Type_305)] UserMapUpdated = 20781,
        [Display(ResourceId.InfoPanel_Event_Type_306)] UserMapRemoved = 20782,

        [Display(ResourceId.InfoPanel_Event_Type_307)] UserMapItemAdded = 20783,
        [Display(ResourceId.InfoPanel_Event_Type_308)] UserMapItemUpdated = 20784,
        [Display(ResourceId.InfoPanel_Event_Type_309)] UserMapItemRemoved = 20785,

        [Display(ResourceId.InfoPanel_Event_Type_310)] UserExternalServiceGroupAdded = 20786,
        [Display(ResourceId.InfoPanel_Event_Type_311)] UserExternalServiceGroupUpdated = 20787,
        [Display(ResourceId.InfoPanel_Event_Type_312)] UserExternalServiceGroupRemoved = 20788,

        [Display(ResourceId.InfoPanel_Event_Type_313)] UserExternalServiceAdded = 20789,
        [Display(ResourceId.InfoPanel_Event_Type_314)] UserExternalServiceUpdated = 20790,
        [Display(ResourceId.InfoPanel_Event_Type_315)] UserExternalServiceRemoved = 20791,

        /// <summary>
        /// The shared channel set has five members, 20792–20796, with enable and disable after the
        /// triple.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_316)] UserSharedChannelAdded = 20792,
        [Display(ResourceId.InfoPanel_Event_Type_317)] UserSharedChannelUpdated = 20793,
        [Display(ResourceId.InfoPanel_Event_Type_318)] UserSharedChannelRemoved = 20794,
        [Display(ResourceId.InfoPanel_Event_Type_319)] UserSharedChannelEnabled = 20795,
        [Display(ResourceId.InfoPanel_Event_Type_320)] UserSharedChannelDisabled = 20796,

        [Display(ResourceId.InfoPanel_Event_Type_321)] UserGeoMapAdded = 20797,
        [Display(ResourceId.InfoPanel_Event_Type_322)] UserGeoMapUpdated = 20798,
        [Display(ResourceId.InfoPanel_Event_Type_323)] UserGeoMapRemoved = 20799,

        [Display(ResourceId.InfoPanel_Event_Type_324)] UserDataSourceAdded = 20800,
        [Display(ResourceId.InfoPanel_Event_Type_325)] UserDataSourceUpdated = 20801,
        [Display(ResourceId.InfoPanel_Event_Type_326)] UserDataSourceRemoved = 20802,

        [Display(ResourceId.InfoPanel_Event_Type_327)] UserDataSourceProfileAdded = 20803,
        [Display(ResourceId.InfoPanel_Event_Type_328)] UserDataSourceProfileUpdated = 20804,
        [Display(ResourceId.InfoPanel_Event_Type_329)] UserDataSourceProfileRemoved = 20805,

        [Display(ResourceId.InfoPanel_Event_Type_330)] UserPoliciesAdded = 20806,
        [Display(ResourceId.InfoPanel_Event_Type_331)] UserPoliciesUpdated = 20807,
        [Display(ResourceId.InfoPanel_Event_Type_332)] UserPoliciesRemoved = 20808,
        
        /// <summary>
        /// The failover cluster triple takes 20809–20811, between the policies triple (20806–20808)
        /// and the event triple (20812–20814).
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_737)]
        UserFailoverClusterAdded = 20809,
        [Display(ResourceId.InfoPanel_Event_Type_738)]
        UserFailoverClusterUpdated = 20810,
        [Display(ResourceId.InfoPanel_Event_Type_739)]
        UserFailoverClusterRemoved = 20811,

        /// <summary>
        /// The event rule blocks do not follow their numbers in source order. The global event
        /// triple (20824–20826) is declared before the action triple (20815–20817), and the action
        /// rule triple (20827–20829) comes after the schedule triple (20821–20823).
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_333)] UserEventAdded = 20812,
        [Display(ResourceId.InfoPanel_Event_Type_334)] UserEventUpdated = 20813,
        [Display(ResourceId.InfoPanel_Event_Type_335)] UserEventRemoved = 20814,

        [Display(ResourceId.InfoPanel_Event_Type_338)] UserGlobalEventAdded = 20824,
        [Display(ResourceId.InfoPanel_Event_Type_339)] UserGlobalEventUpdated = 20825,
        [Display(ResourceId.InfoPanel_Event_Type_340)] UserGlobalEventRemoved = 20826,

        [Display(ResourceId.InfoPanel_Event_Type_336)] UserActionAdded = 20815,
        [Display(ResourceId.InfoPanel_Event_Type_337)] UserActionUpdated = 20816,
        [Display(ResourceId.InfoPanel_Event_Type_338)] UserActionRemoved = 20817,

        [Display(ResourceId.InfoPanel_Event_Type_341)] UserEventConditionAdded = 20818,
        [Display(ResourceId.InfoPanel_Event_Type_342)] UserEventConditionUpdated = 20819,
        [Display(ResourceId.InfoPanel_Event_Type_343)] UserEventConditionRemoved = 20820,

        [Display(ResourceId.InfoPanel_Event_Type_347)] UserEventScheduleAdded = 20821,
        [Display(ResourceId.InfoPanel_Event_Type_348)] UserEventScheduleUpdated = 20822,
        [Display(ResourceId.InfoPanel_Event_Type_349)] UserEventScheduleRemoved = 20823,

        /// <summary>
        /// The missing space before "=" on two of these members has no effect on parsing.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_344)] UserEventActionRuleAdded = 20827,
        [Display(ResourceId.InfoPanel_Event_Type_345)] UserEventActionRuleUpdated= 20828,
        [Display(ResourceId.InfoPanel_Event_Type_346)] UserEventActionRuleRemoved= 20829,

        [Display(ResourceId.InfoPanel_Event_Type_350)] UserEventScheduleItemAdded = 20830,
        [Display(ResourceId.InfoPanel_Event_Type_351)] UserEventScheduleItemUpdated = 20831,
        [Display(ResourceId.InfoPanel_Event_Type_352)] UserEventScheduleItemRemoved = 20832,

        /// <summary>
        /// The mail server triple takes 20833–20835.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_353)] UserMailServerAdded = 20833,
        [Display(ResourceId.InfoPanel_Event_Type_354)] UserMailServerUpdated = 20834,
        [Display(ResourceId.InfoPanel_Event_Type_355)] UserMailServerRemoved = 20835,

        /// <summary>
        /// Relations have only Added (20836) and Removed (20837) members, with no Updated member.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_356)] UserRelationAdded = 20836,
        [Display(ResourceId.InfoPanel_Event_Type_358)] UserRelationRemoved = 20837,

        /// <summary>
        /// Permissions take 20838 for Added and 20840 for Removed. The number 20839 is not assigned
        /// in this enum.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_359)] UserPermissionsAdded = 20838,
        [Display(ResourceId.InfoPanel_Event_Type_361)] UserPermissionsRemoved = 20840,

        /// <summary>
        /// PTZ presets use Saved, Activated and Removed members numbered 20841–20843, and tours add
        /// a Deactivated member for 20844–20847.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_380)] UserPtzPresetSaved = 20841,
        [Display(ResourceId.InfoPanel_Event_Type_381)] UserPtzPresetActivated = 20842,
        [Display(ResourceId.InfoPanel_Event_Type_382)] UserPtzPresetRemoved = 20843,

        [Display(ResourceId.InfoPanel_Event_Type_383)] UserPtzTourSaved = 20844,
        [Display(ResourceId.InfoPanel_Event_Type_384)] UserPtzTourActivated = 20845,
        [Display(ResourceId.InfoPanel_Event_Type_385)] UserPtzTourDeactivated = 20846,
        [Display(ResourceId.InfoPanel_Event_Type_386)] UserPtzTourRemoved = 20847,

        [Display(ResourceId.InfoPanel_Event_Type_387)] UserAudioInputReceived = 20848,
        [Display(ResourceId.InfoPanel_Event_Type_388)] UserAudioOutputSent = 20849,

        [Display(ResourceId.InfoPanel_Event_Type_389)] UserArchiveDataDisplayAccessed = 20850,
        [Display(ResourceId.InfoPanel_Event_Type_390)] UserArchiveDataExportAccessed = 20851,

        /// <summary>
        /// Bookmark Added and Removed take 20852 and 20853, but Updated takes 20930. That is the
        /// top of the zone-selector run, so searching by the neighbouring numbers will not find it.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_391)] UserBookmarkAdded = 20852,
        [Display(ResourceId.InfoPanel_Event_Type_392)] UserBookmarkRemoved = 20853,
        [Display(ResourceId.InfoPanel_Event_Type_585)] UserBookmarkUpdated = 20930,

        [Display(ResourceId.InfoPanel_Event_Type_393)] UserAuditLogAccessed = 20854,

        [Display(ResourceId.InfoPanel_Event_Type_394)] UserMonitoringDataAccessed = 20855,

        /// <summary>
        /// The manual PTZ controls come in Started/Stopped pairs numbered consecutively from 20856
        /// to 20863. The two auto activations follow at 20864 and 20865.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_395)] UserPtzPanTiltStarted = 20856,
        [Display(ResourceId.InfoPanel_Event_Type_396)] UserPtzPanTiltStopped = 20857,

        [Display(ResourceId.InfoPanel_Event_Type_397)] UserPtzZoomStarted = 20858,
        [Display(ResourceId.InfoPanel_Event_Type_398)] UserPtzZoomStopped = 20859,

        [Display(ResourceId.InfoPanel_Event_Type_399)] UserPtzFocusStarted = 20860,
        [Display(ResourceId.InfoPanel_Event_Type_400)] UserPtzFocusStopped = 20861,

        [Display(ResourceId.InfoPanel_Event_Type_401)] UserPtzIrisStarted = 20862,
        [Display(ResourceId.InfoPanel_Event_Type_402)] UserPtzIrisStopped = 20863,

        [Display(ResourceId.InfoPanel_Event_Type_403)] UserPtzAutoFocusActivated = 20864,
        [Display(ResourceId.InfoPanel_Event_Type_404)] UserPtzAutoIrisActivated = 20865,

        /// <summary>
        /// The number 20868 is skipped after the search member (20867), and 20873 is skipped after
        /// the paused sequence member (20872).
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_405)] UserArchiveDataReplicationAccessed = 20866,
        [Display(ResourceId.InfoPanel_Event_Type_406)] UserArchiveDataSearchAccessed = 20867,

        [Display(ResourceId.InfoPanel_Event_Type_408)] UserVideoWallLayoutSequenceSet = 20869,
        [Display(ResourceId.InfoPanel_Event_Type_409)] UserVideoWallLayoutSequenceSaved = 20870,
        [Display(ResourceId.InfoPanel_Event_Type_410)] UserVideoWallLayoutSequenceCurrentSaved = 20871,
        [Display(ResourceId.InfoPanel_Event_Type_411)] UserVideoWallLayoutSequencePaused = 20872,
        /// <summary>
        /// UserButtonActivated reuses the low 200xx band (20008) even though it is declared among
        /// 2087x members.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_641)] UserButtonActivated = 20008,
        
        /// <summary>
        /// The Display resource for this member comes from a CctvMonitoringTool resource name
        /// rather than the InfoPanel_Event_Type series. Its number, 20014, extends the low 200xx
        /// band just past UserExternalDataReceived (20013).
        /// </summary>
        [Display(ResourceId.CctvMonitoringTool_ControlAction_RecordingOn)]
        ControlPanelActionExecuted = 20014,


        [Display(ResourceId.InfoPanel_Event_Type_413)] UserVideoWallLayoutSet = 20874,
        [Display(ResourceId.InfoPanel_Event_Type_414)] UserVideoWallObjectPoppedUp = 20875,
        [Display(ResourceId.InfoPanel_Event_Type_415)] UserVideoWallViewportUpdated = 20876,

        [Display(ResourceId.InfoPanel_Event_Type_416)] UserBookmarkPopupConfirmed = 20877,
        [Display(ResourceId.InfoPanel_Event_Type_420)] UserBookmarkSearch = 20878,

        [Display(ResourceId.InfoPanel_Event_Type_419)] UserArchiveDataExportSnapshotAccessed = 20879,
        [Display(ResourceId.InfoPanel_Event_Type_94)] UserExternalServiceSearch = 20880,
        /// <summary>
        /// With 20883 and 20884 declared further down, the numbers from 20874 to 20888 are all
        /// assigned.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_440)] UserCopiedExportedItems = 20881,
        [Display(ResourceId.InfoPanel_Event_Type_441)] UserConfirmedServerWarningNotification = 20882,
        [Display(ResourceId.InfoPanel_Event_Type_443)] UserVcaSearch = 20885,
        [Display(ResourceId.InfoPanel_Event_Type_444)] UserExternalDataSearch = 20886,
        
        [Display(ResourceId.InfoPanel_Event_Type_460)] UserLiveExportSnapshot = 20887,
        
        /// <summary>
        /// The watchdog restart at 20121 is marked critical, while the maintenance restart at 20100
        /// is not.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_121)] ServerRestartedByWatchdog = 20121,
        [Display(ResourceId.InfoPanel_Event_Type_827)] ServerMaintenanceRestartByWatchdog = 20100,
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_534)] NotEnoughMemoryToProcessFrames = 20131,
        [Display(ResourceId.InfoPanel_Event_Type_120)] UserPasswordChanged = 20007,

        [Display(ResourceId.InfoPanel_Event_Type_160)] ServerConfigRestored = 20503,
        [Display(ResourceId.InfoPanel_Event_Type_161)] ServerConfigBackedUp = 20507,

        /// <summary>
        /// Every number from 20120 through 20132 is assigned somewhere in the file. These include
        /// FailoverActivating (20120), RecordingRecovered (20130), NotEnoughMemoryToProcessFrames
        /// (20131) and ServerSuspensionDetected (20132).
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_180)] RecordingServerConnected = 20122,
        [Display(ResourceId.InfoPanel_Event_Type_181)] RecordingServerDisconnected = 20123,
        /// <summary>
        /// The initialization failure (20108) is critical, and the success case (20109) is not.
        /// Both sit below the connect and disconnect numbers just above.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_819)] RecordingServerInitializationFailed = 20108,
        [Display(ResourceId.InfoPanel_Event_Type_820)] RecordingServerInitialized = 20109,

		/// <summary>
		/// The failover and recovery numbers 20120, 20128 and 20129 are interleaved with the mirror
		/// server numbers (20124–20125) and the action numbers (20126–20127) declared nearby.
		/// </summary>
		[Display(ResourceId.InfoPanel_Event_Type_182)] FailoverActivating = 20120,
        [Display(ResourceId.InfoPanel_Event_Type_277)] ServerRecovering = 20128,
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_278)] FailoverServerUnavailable = 20129,

		[Display(ResourceId.InfoPanel_Event_Type_183)] MirrorServerConnected = 20124,
        [Display(ResourceId.InfoPanel_Event_Type_184)] MirrorServerDisconnected = 20125,

        [Display(ResourceId.InfoPanel_Event_Type_185)] ServerStarted = 20307,
        [Display(ResourceId.InfoPanel_Event_Type_186)] ServerStopped = 20308,

        [Display(ResourceId.InfoPanel_Event_Type_190)] ServerActionSucceeded = 20126,
        /// <summary>
        /// Only the failed server action is critical; the succeeded case at 20126 carries Display
        /// alone.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_191)] ServerActionFailed = 20127,

        [Display(ResourceId.InfoPanel_Event_Type_451)] UserProfileAdminPermissionsUpdated = 20883,
        [Display(ResourceId.InfoPanel_Event_Type_452)] UserProfileGlobalUserPermissionsUpdated = 20884,
        
        [Display(ResourceId.InfoPanel_Event_Type_499)] ServerAudioOutputActionCompleted = 20309,
        /// <summary>
        /// ServerMetadataQueueOverflow (20310) and PushNotificationDeliveryFailed (20311) fill two
        /// more places in the 2031x run, and both carry the critical attribute.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_629)] ServerMetadataQueueOverflow = 20310,
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_639)] PushNotificationDeliveryFailed = 20311,
        [Display(ResourceId.InfoPanel_Event_Type_502)] ServerBookmarkAdded = 20888,
        /// <summary>
        /// ServerBookmarkEscalated takes 24330, far from ServerBookmarkAdded at 20888. It shares
        /// the 243xx band with the data channel members.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_1028)] ServerBookmarkEscalated = 24330,

        /// <summary>
        /// From 20889 through 20918, the software counter, access control, door, OPC client,
        /// certificate, storage directory, directory key, generic and server storage members fill
        /// every number.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_506)] UserSoftwareCounterAdded = 20889,
        [Display(ResourceId.InfoPanel_Event_Type_507)] UserSoftwareCounterUpdated = 20890,
        [Display(ResourceId.InfoPanel_Event_Type_508)] UserSoftwareCounterRemoved = 20891,

        [Display(ResourceId.InfoPanel_Event_Type_525)] UserAccessControlAdded = 20892,
        [Display(ResourceId.InfoPanel_Event_Type_526)] UserAccessControlUpdated = 20893,
        [Display(ResourceId.InfoPanel_Event_Type_527)] UserAccessControlRemoved = 20894,
        [Display(ResourceId.InfoPanel_Event_Type_528)] UserAccessControlEnabled = 20895,
        [Display(ResourceId.InfoPanel_Event_Type_529)] UserAccessControlDisabled = 20896,

        [Display(ResourceId.InfoPanel_Event_Type_530)] UserDoorAdded = 20897,
        [Display(ResourceId.InfoPanel_Event_Type_531)] UserDoorUpdated = 20898,
        [Display(ResourceId.InfoPanel_Event_Type_532)] UserDoorRemoved = 20899,

        [Display(ResourceId.InfoPanel_Event_Type_533)] UserOpcClientAdded = 20900,
        [Display(ResourceId.InfoPanel_Event_Type_534)] UserOpcClientUpdated = 20901,
        [Display(ResourceId.InfoPanel_Event_Type_535)] UserOpcClientRemoved = 20902,
        [Display(ResourceId.InfoPanel_Event_Type_536)] UserOpcClientEnabled = 20903,
        [Display(ResourceId.InfoPanel_Event_Type_537)] UserOpcClientDisabled = 20904,

        [Display(ResourceId.InfoPanel_Event_Type_544)] HttpsCertAdded = 20905,
        [Display(ResourceId.InfoPanel_Event_Type_545)] HttpsCertUpdated = 20906,
        [Display(ResourceId.InfoPanel_Event_Type_546)] HttpsCertRemoved = 20907,

        [Display(ResourceId.InfoPanel_Event_Type_547)] StorageDirectoryAdded = 20908,
        [Display(ResourceId.InfoPanel_Event_Type_548)] StorageDirectoryUpdated = 20909,
        [Display(ResourceId.InfoPanel_Event_Type_549)] StorageDirectoryRemoved = 20910,

        /// <summary>
        /// Directory keys have only Added and Removed (20911–20912). The server storage triple
        /// (20916–20918) is declared before the generic triple (20913–20915).
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_556)] DirectoryKeyAdded = 20911,
        [Display(ResourceId.InfoPanel_Event_Type_557)] DirectoryKeyRemoved = 20912,

        [Display(ResourceId.InfoPanel_Event_Type_550)] ServerStorageAdded = 20916,
        [Display(ResourceId.InfoPanel_Event_Type_551)] ServerStorageUpdated = 20917,
        [Display(ResourceId.InfoPanel_Event_Type_552)] ServerStorageRemoved = 20918,

        [Display(ResourceId.InfoPanel_Event_Type_553)] GenericAdded = 20913,
        [Display(ResourceId.InfoPanel_Event_Type_554)] GenericUpdated = 20914,
        [Display(ResourceId.InfoPanel_Event_Type_555)] GenericRemoved = 20915,

        #endregion

        #region Archive Request

        /// <summary>
        /// Archive requests take 22001–22007, the only values in the 22xxx band. Protect, delete
        /// and unprotect each have a Started/Finished pair, and Cancel sits at 22005 between the
        /// delete and unprotect pairs.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_1560)] ArchiveRequestProtectStarted = 22001,
        [Display(ResourceId.InfoPanel_Event_Type_1561)] ArchiveRequestProtectFinished = 22002,
        [Display(ResourceId.InfoPanel_Event_Type_1562)] ArchiveRequestDeleteStarted = 22003,
        [Display(ResourceId.InfoPanel_Event_Type_1563)] ArchiveRequestDeleteFinished = 22004,
        [Display(ResourceId.InfoPanel_Event_Type_1564)] ArchiveRequestCancel = 22005,
        [Display(ResourceId.InfoPanel_Event_Type_1565)] ArchiveRequestUnprotectStarted = 22006,
        [Display(ResourceId.InfoPanel_Event_Type_1566)] ArchiveRequestUnprotectFinished = 22007,

        #endregion

        #region Mobile Server
        /// <summary>
        /// The mobile server members take 24001–24003, and of these only the delivery failure is
        /// marked critical.
        /// </summary>
        [Display(ResourceId.EventLog_LoginReasonProvided)]
        LoginReasonProvided = 24001,

        [Display(ResourceId.EventLog_WrongAuthCodeSubmitted)]
        WrongAuthCodeSubmitted = 24002,

        [Display(ResourceId.EventLog_AuthCodeDeliveryFailed)]
        [Event(Severity.Critical)]
        AuthCodeDeliveryFailed = 24003,
        #endregion

        /// <summary>
        /// CounterHistoryRemoved takes 20919, right after the server storage triple's 20918.
        /// </summary>
        [Display(ResourceId.EventLog_CounterHistoryRemoved)]
        CounterHistoryRemoved = 20919,

        #region Access Control
        /// <summary>
        /// Access Control Item Command Submitted
        /// </summary>
        [Display(ResourceId.EventLog_AccessControlCommandSubmitted)]
        UserAccessControlItemCommandSubmitted = 24101,

        /// <summary>
        /// Access Control System Command Submitted
        /// </summary>
        [Display(ResourceId.EventLog_AccessControlSystemCommandSubmitted)]
        UserAccessControlSystemCommandSubmitted = 24105,
        #endregion

        /// <summary>
        /// The number 20132 completes the run 20120–20132 described above.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.EventLog_ServerSuspensionDetected)] ServerSuspensionDetected = 20132,

        #region GSM Modem

        /// <summary>
        /// The GSM modem members take 20136–20140. The numbers 20133–20135 are not assigned in this
        /// enum.
        /// </summary>
        [Display(ResourceId.EventLog_UserGsmModemAdded)] UserGsmModemAdded = 20136,
        [Display(ResourceId.EventLog_UserGsmModemUpdated)] UserGsmModemUpdated = 20137,
        [Display(ResourceId.EventLog_UserGsmModemRemoved)] UserGsmModemRemoved = 20138,
        [Display(ResourceId.EventLog_GsmModemConnected)] GsmModemConnected = 20139,
        [Display(ResourceId.EventLog_GsmModemDisconnected)] GsmModemDisconnected = 20140,

        #endregion

        #region VMS Data Sources

        /// <summary>
        /// The data source connection members use 20160–20161. The scheduled permission removal
        /// below takes 20180, while its three user-initiated siblings use 24451–24453.
        /// </summary>
        [Display(ResourceId.EventLog_DataSourceConnected)] DataSourceConnected = 20160,
        [Display(ResourceId.EventLog_DataSourceDisconnected)] DataSourceDisconnected = 20161,

        #endregion
        [Display(ResourceId.EventLog_ScheduledPermissionRemoved)]
        ScheduledPermissionRemoved = 20180,

        [Display(ResourceId.EventLog_UserScheduledPermissionAdded)]
        UserScheduledPermissionAdded = 24451,

        [Display(ResourceId.EventLog_UserScheduledPermissionUpdated)]
        UserScheduledPermissionUpdated = 24452,

        [Display(ResourceId.EventLog_UserScheduledPermissionRemoved)]
        UserScheduledPermissionRemoved = 24453,

        #region MQTT Clients

        /// <summary>
        /// The MQTT client members take 20150–20154, with the add/update/remove triple first and
        /// connect/disconnect after it.
        /// </summary>
        [Display(ResourceId.EventLog_UserMqttClientAdded)] UserMqttClientAdded = 20150,
        [Display(ResourceId.EventLog_UserMqttClientUpdated)] UserMqttClientUpdated = 20151,
        [Display(ResourceId.EventLog_UserMqttClientRemoved)] UserMqttClientRemoved = 20152,
        [Display(ResourceId.EventLog_MqttClientConnected)] MqttClientConnected = 20153,
        [Display(ResourceId.EventLog_MqttClientDisconnected)] MqttClientDisconnected = 20154,

        #endregion

        #region Modbus Clients
        /// <summary>
        /// The Modbus client members are listed triple first, but numbered the other way: the
        /// triple takes 24923–24925, and connect/disconnect take 24920–24921. The number 24922 is
        /// not assigned in this enum.
        /// </summary>
        [Display(ResourceId.EventLog_UserModbusClientAdded)] UserModbusClientAdded = 24923,
        [Display(ResourceId.EventLog_UserModbusClientUpdated)] UserModbusClientUpdated = 24924,
        [Display(ResourceId.EventLog_UserModbusClientRemoved)] UserModbusClientRemoved = 24925,
        [Display(ResourceId.EventLog_ModbusClientConnected)] ModbusClientConnected = 24920,
        [Display(ResourceId.EventLog_ModbusClientDisconnected)] ModbusClientDisconnected = 24921,
        #endregion

        #region External Audit Database
        /// <summary>
        /// The external database members take 21001–21007. The VA history reinitialization is
        /// declared last but takes 21005, below its connect (21006) and disconnect (21007)
        /// siblings.
        /// </summary>
        [Display(ResourceId.EventLog_ExternalAuditDatabaseServerConnected)]
        ExternalAuditDatabaseServerConnected = 21001,
        [Display(ResourceId.EventLog_ExternalAuditDatabaseServerDisconnected)]
        ExternalAuditDatabaseServerDisconnected = 21002,
        /// <summary>
        /// Of the seven members in this region, only the desynchronization member carries the
        /// critical attribute.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.EventLog_ExternalAuditDatabaseDesynchronization)]
        ExternalAuditDatabaseDesynchronization = 21003,
        [Display(ResourceId.EventLog_ExternalAuditDatabaseReinitialized)]
        ExternalAuditDatabaseReinitialized = 21004,
        [Display(ResourceId.EventLog_ExternalVAHistoryDatabaseServerConnected)]
        ExternalVAHistoryDatabaseServerConnected = 21006,
        [Display(ResourceId.EventLog_ExternalVAHistoryDatabaseServerDisconnected)]
        ExternalVAHistoryDatabaseServerDisconnected = 21007,
        [Display(ResourceId.EventLog_ExternalVAHistoryDatabaseReinitialized)]
        ExternalVAHistoryDatabaseReinitialized = 21005,
        #endregion

        /// <summary>
        /// The 20920 value follows CounterHistoryRemoved (20919) and precedes the zone selectors
        /// (20921–20929).
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.EventLog_VmsMaxVideoAnalyticsChannelsExceeded)]
        VAChannelCountExceeded = 20920,

        /// <summary>
        /// UserLockedAfterMaxRetryLogin takes 20405, directly after the external users limit member
        /// (20404) declared in the Configuration region.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_720)]
        UserLockedAfterMaxRetryLogin = 20405,

        #region Desktop Input
        /// <summary>
        /// Desktop input start and stop take 24201 and 24202.
        /// </summary>
        [Display(ResourceId.EventLog_UserDesktopInputStarted)]
        UserDesktopInputStarted = 24201,

        [Display(ResourceId.EventLog_UserDesktopInputStopped)]
        UserDesktopInputStopped = 24202,
        #endregion

        #region Data Channels
        /// <summary>
        /// The data channel and data channel group triples take 24301–24306.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_775)]
        UserDataChannelAdded = 24301,

        [Display(ResourceId.InfoPanel_Event_Type_776)]
        UserDataChannelUpdated = 24302,

        [Display(ResourceId.InfoPanel_Event_Type_777)]
        UserDataChannelRemoved = 24303,

        [Display(ResourceId.InfoPanel_Event_Type_778)]
        UserDataChannelGroupAdded = 24304,

        [Display(ResourceId.InfoPanel_Event_Type_779)]
        UserDataChannelGroupUpdated = 24305,

        [Display(ResourceId.InfoPanel_Event_Type_780)]
        UserDataChannelGroupRemoved = 24306,
        #endregion

        #region Time Series Database
        /// <summary>
        /// The time series database triple takes 24401–24403. The two error members that follow
        /// (24404–24405) are marked critical.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_781)]
        UserTimeSeriesDatabaseAdded = 24401,

        [Display(ResourceId.InfoPanel_Event_Type_782)]
        UserTimeSeriesDatabaseUpdated = 24402,

        [Display(ResourceId.InfoPanel_Event_Type_783)]
        UserTimeSeriesDatabaseRemoved = 24403,

        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_843)]
        TimeSeriesDatabaseWriteError = 24404,

        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_844)]
        TimeSeriesDatabaseError = 24405,
        #endregion

        /// <summary>
        /// Account expiry and activation take 24501 and 24502. AccessControlLicenseRequired below
        /// takes 24601.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_842)]
        UserAccountExpired = 24501,

        [Display(ResourceId.InfoPanel_Event_Type_883)]
        UserAccountActivated = 24502,

        [Display(ResourceId.InfoPanel_Event_Type_847)]
        [Event(Severity.Critical)]
        AccessControlLicenseRequired = 24601,

        /// <summary>
        /// The number 20940 sits ten above the bookmark update at 20930, with nothing in between in
        /// this enum.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_849)] UnableToTriggerUnknownExternalEvent = 20940,

        /// <summary>
        /// The OAuth2 account linking outcome members take 24701 and 24702.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_853)]
        UserSuccessfulOAuth2AccountLinking = 24701,

        [Display(ResourceId.InfoPanel_Event_Type_854)]
        UserUnsuccessfulOAuth2AccountLinking = 24702,

        #region Personal Calendar

        /// <summary>
        /// The personal calendar triple takes 24801–24803.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_863)] UserUserCalendarAdded = 24801,
        [Display(ResourceId.InfoPanel_Event_Type_864)] UserUserCalendarUpdated = 24802,
        [Display(ResourceId.InfoPanel_Event_Type_865)] UserUserCalendarRemoved = 24803,
        #endregion

        /// <summary>
        /// RecordingError (20115) and RecordingRecovered (20130) are a pair, but only the error is
        /// critical, and their numbers are not adjacent.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_940)]
        RecordingError = 20115,
        
        [Display(ResourceId.InfoPanel_Event_Type_939)]
        RecordingRecovered = 20130,
		
		/// <summary>
		/// The service members take 24900–24902, sharing the 249xx band with the Modbus members at
		/// 24920–24925.
		/// </summary>
		[Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_945)]
        ServiceError = 24900,
        
        [Display(ResourceId.InfoPanel_Event_Type_946)]
        ServiceConnected = 24901,

        [Display(ResourceId.InfoPanel_Event_Type_947)]
        ServiceDisconnected = 24902,
        
        /// <summary>
        /// The streaming server failures take 25000–25001, and both are critical.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_956)]
        StreamingServerInitFailed = 25000,
        
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_957)]
        StreamingServerDeadlocked = 25001,

        /// <summary>
        /// ServerTimeChangeDetected takes 20144, between the GSM modem run (ending 20140) and the
        /// MQTT run (starting 20150).
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_958)]
        ServerTimeChangeDetected = 20144,

        /// <summary>
        /// Both replication members, 25100 and 25101, are critical.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.EventLog_ReplicationAlertEventDropped)]
        ReplicationAlertEventDropped = 25100,

        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_982)]
        ReplicationDataSkipped = 25101,

        #region Zone selectors

        /// <summary>
        /// The zone, partition and output triples fill 20921–20929.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_997)] UserZoneAdded = 20921,
        [Display(ResourceId.InfoPanel_Event_Type_998)] UserZoneUpdated = 20922,
        [Display(ResourceId.InfoPanel_Event_Type_999)] UserZoneRemoved = 20923,
        [Display(ResourceId.InfoPanel_Event_Type_1000)] UserPartitionAdded = 20924,
        [Display(ResourceId.InfoPanel_Event_Type_1001)] UserPartitionUpdated = 20925,
        [Display(ResourceId.InfoPanel_Event_Type_1002)] UserPartitionRemoved = 20926,
        [Display(ResourceId.InfoPanel_Event_Type_1003)] UserOutputAdded = 20927,
        [Display(ResourceId.InfoPanel_Event_Type_1004)] UserOutputUpdated = 20928,
        [Display(ResourceId.InfoPanel_Event_Type_1005)] UserOutputRemoved = 20929,
        #endregion

        /// <summary>
        /// The archive read error (25300) is critical, while the write lag (25301) is not.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_1020)] ServerArchiveFileReadingError = 25300,

        [Display(ResourceId.InfoPanel_Event_Type_1021)] ServerArchiveWriteLag = 25301,

        /// <summary>
        /// The shared video members take 25290–25294 and are declared after the 25300 members, so
        /// source order again differs from numeric order.
        /// </summary>
        [Display(ResourceId.InfoPanel_Event_Type_1018)]
        UserVideoShared = 25290,

        [Display(ResourceId.InfoPanel_Event_Type_1022)]
        UserSharedVideoAccessed = 25291,

        [Display(ResourceId.InfoPanel_Event_Type_1023)]
        UserSharedVideoAccessFailed = 25292,

        [Display(ResourceId.InfoPanel_Event_Type_1025)]
        UserSharedVideoRemoved = 25293,

        [Display(ResourceId.InfoPanel_Event_Type_1026)]
        ServerSharedVideoRemoved = 25294,

        /// <summary>
        /// Of the three members numbered 25400–25402, the time change and suspension members are
        /// critical, and the resume member is not.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_1031)] ServerCriticalTimeChangeDetected = 25400,
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_1032)] ServerSystemSuspended = 25401,
        [Display(ResourceId.InfoPanel_Event_Type_1033)] ServerSystemResumed = 25402,
        /// <summary>
        /// VideoLost and VideoRestored take 20102 and 20103 in the 201xx band. The comma after the
        /// last member is legal C# and adds no member.
        /// </summary>
        [Event(Severity.Critical)][Display(ResourceId.InfoPanel_Event_Type_1005)] VideoLost = 20102,
        [Display(ResourceId.InfoPanel_Event_Type_1006)] VideoRestored = 20103,
    }
}
