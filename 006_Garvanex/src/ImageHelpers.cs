/*
 * Supplies the application's icon bitmaps and the descriptive data behind its icon picker, with
 * each icon addressed by a string id. An ImageType becomes an id made of an underscore and the
 * enum's number, while embedded map-icon resources keep their file names in the "mapicon_16_..."
 * form. LoadImages16 and LoadImages32 fill an ImageType-to-Bitmap table from generated resources,
 * and the LoadBitmaps methods copy that table into a caller-supplied cache under string ids and
 * then add map icons found among the assembly's manifest resources. A private loader builds the
 * id-to-IconInfo table once, at type initialization, and GetIconDescription and IsUiSelectable
 * read it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Utils.Drawing;
using Garvanex.Infrastructure.Utililities;
using System.Resources;

namespace Garvanex
{
    /// <summary>
    /// The class is static, so its only shared state is the read-only description table. Every
    /// bitmap cache is owned by the caller and passed in, which means two callers can hold separate
    /// caches built from the same resources.
    /// </summary>
    public static class ImageHelpers
    {
        /// <summary>
        /// Forwards to ImageColorizer unchanged. Callers outside this class get the same tinting
        /// that LoadImages16 and LoadImages32 use to derive the black, orange and error variants.
        /// </summary>
        public static Image GetColoredImage(Image image, Color color)
        {
            return ImageColorizer.GetColoredImage(image, color);
        }

        /// <summary>
        /// Built by the static initializer the first time any member of ImageHelpers is used. The
        /// ImageInfoLoader instance is dropped right away, so its Dictionary is reachable only
        /// through this read-only view and is never written to after construction.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IconInfo> IconsDescriptions = new ImageInfoLoader().IconDescriptions;

        /// <summary>
        /// Returns the registered IconInfo for an id, or null when the id was never registered. The
        /// id must use the same form the caches use: "_" plus the enum number for an ImageType, or
        /// the full "mapicon_16_..." name for a map icon.
        /// </summary>
        public static IconInfo GetIconDescription(string id)
        {
            // TryGetValue on a Dictionary throws ArgumentNullException for a null key, so a null
            // id fails here instead of returning null.
            return IconsDescriptions.TryGetValue(id, out var iconInfo) ? iconInfo : null;
        }

        /// <summary>
        /// Converts an ImageType into the string key shared by the description table and by every
        /// bitmap cache. The cast gives the enum's underlying number, so a member whose value is 12
        /// yields "_12". Renumbering an ImageType member changes its id, and any stored id that
        /// points to the old number then stops matching.
        /// </summary>
        public static string GetId(ImageType imageType)
        {
            // The leading underscore keeps these ids apart from the map-icon ids, which all begin
            // with "mapicon", so the two groups cannot collide inside one cache.
            return "_" + (int)imageType;
        }

        /// <summary>
        /// Tells the icon picker whether an id may be offered. A null id fails at StartsWith with a
        /// NullReferenceException before any lookup is made.
        /// </summary>
        public static bool IsUiSelectable(string id)
        {
            // mapicons are all selectable in the UI
            if (id.StartsWith("mapicon"))
                return true;

            // For other ids the registered flag decides. An id missing from the table gives false,
            // and so do the ImageType entries registered with false, such as Separator or Refresh.
            return IconsDescriptions.TryGetValue(id, out var iconInfo) && iconInfo.IsSelectable;
        }

        /// <summary>
        /// Fills a caller-owned cache with the 16-pixel icon set: first every ImageType bitmap
        /// under its "_n" id, then every embedded "mapicon_16" resource under its file name. The
        /// ImageType keys go in with Add and no guard, so a cache that already holds one of them,
        /// for example from an earlier call, makes a Dictionary cache throw ArgumentException.
        /// </summary>
        public static void LoadBitmaps16(IDictionary<string, Image> bitmapCache)
        {
            // A temporary table. It exists only so the loop below can turn ImageType keys into
            // string ids and release each source bitmap once it has been copied.
            var imageStore = new Dictionary<ImageType, Bitmap>();
            // LoadImages16 also creates the colorized and transparent bitmaps, so every one of
            // them passes through the clone-and-dispose loop below.
            LoadImages16(imageStore);
            //fill in bitmapCash
            foreach (var pair in imageStore)
            {
                // A resource property that returns null is skipped, and its ImageType then has no
                // cache entry.
                if (pair.Value != null)
                {
                    // For example, ImageType.Server is stored under "_" followed by its enum
                    // number.
                    var key = GetId(pair.Key);
                    var bitmap = (Bitmap)pair.Value.Clone(); //Clone in required because we dispose imageStore immediately after
                    // The clone is stored as an Image, because the cache's value type is Image
                    // even though a Bitmap is put in.
                    bitmapCache.Add(key, bitmap);

                    // Only the source bitmap is released. The cache keeps the clone made two lines
                    // above, so entries in the cache stay usable after this call.
                    pair.Value.Dispose();
                }
            }

            // Load bitmaps directly from embedded image resources
            // Generated resource icons are considered preferred in general, therefore if there are resources with the same name, those have priority over the resource ones.
            foreach (var imageResource in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                // Manifest names carry the default namespace and folder as a dot-separated prefix,
                // so only resources embedded under that folder are treated as map icons.
                if (imageResource.StartsWith("Garvanex.MapIcons."))
                {
                    // For example, "Garvanex.MapIcons.mapicon_16_camera_1.png" becomes
                    // "mapicon_16_camera_1.png".
                    string resource = imageResource.Substring("Garvanex.MapIcons.".Length);
                    // Only the 16-pixel variants go into this cache. A "mapicon_32_..." resource
                    // is ignored here; LoadBitmaps32 and LoadBitmaps1632 pick those up instead.
                    if (resource.StartsWith("mapicon_16"))
                    {
                        // Removing the extension leaves exactly the id form that ImageInfoLoader
                        // registers, for example "mapicon_16_camera_1".
                        var name = Path.GetFileNameWithoutExtension(resource);

                        // The ImageType ids start with "_", so this guard never meets them. It
                        // skips a name already in the cache, which covers two resources whose
                        // names differ only by extension, or a cache that already held the name
                        // before the call.
                        if (!bitmapCache.ContainsKey(name))
                        {
                            // The name comes from GetManifestResourceNames of the same assembly. A
                            // null stream, which is what GetManifestResourceStream returns when no
                            // resource matches, simply leaves the icon out.
                            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(imageResource);
                            if (stream != null)
                            {
                                // The decoded bitmap is stored at whatever pixel size the resource
                                // file has. No resize is applied in this method.
                                var bitmap = new Bitmap(stream);
                                bitmapCache.Add(name, bitmap);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds 16-pixel icons by downscaling the 32-pixel set. ImageType ids come from
        /// LoadImages32 through ResizeImage(16, 16), and map icons come from "mapicon_32" resources
        /// renamed to their "mapicon_16" ids. As a result, a caller can swap this cache for one
        /// from LoadBitmaps16 and keep using the same keys.
        /// </summary>
        public static void LoadBitmaps1632(IDictionary<string, Bitmap> bitmapCache)
        {
            var imageStore = new Dictionary<ImageType, Bitmap>();
            // The 32-pixel table is used even though this cache holds 16-pixel images; each entry
            // is shrunk in the loop below.
            LoadImages32(imageStore);
            //fill in bitmapCash
            foreach (var pair in imageStore)
            {
                // A null resource gives no entry, just as in LoadBitmaps16.
                if (pair.Value != null)
                {
                    var key = GetId(pair.Key);
                    // The cache receives the ResizeImage result rather than a clone. Unlike
                    // LoadBitmaps16, this loop does not dispose the bitmaps in imageStore.
                    var bitmap = pair.Value.ResizeImage(16, 16);
                    bitmapCache.Add(key, bitmap);
                }
            }

            // Load bitmaps directly from embedded image resources
            // Generated resource icons are considered preferred in general, therefore if there are resources with the same name, those have priority over the resource ones.
            foreach (var imageResource in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                // The same namespace prefix filter as in LoadBitmaps16 selects which manifest
                // resources count as map icons.
                if (imageResource.StartsWith("Garvanex.MapIcons."))
                {
                    string resource = imageResource.Substring("Garvanex.MapIcons.".Length);
                    // Only the 32-pixel resources are read here; they are downscaled below.
                    if (resource.StartsWith("mapicon_32"))
                    {
                        // The extension is removed first, so the rename below works on the bare
                        // name, for example "mapicon_32_camera_1".
                        var name = Path.GetFileNameWithoutExtension(resource);

                        // "mapicon_32" is ten characters long, so Substring(10) keeps the
                        // remainder with its leading underscore. For "mapicon_32_camera_1" the
                        // remainder is "_camera_1", and the result is "mapicon_16_camera_1", the
                        // id ImageInfoLoader registers. Because of this, a resource name that does
                        // not have "mapicon_32" as its first ten characters cannot reach this
                        // line, which the StartsWith check above ensures.
                        name = "mapicon_16" + name.Substring(10);

                        // A missing stream leaves the icon out rather than failing the whole load.
                        var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(imageResource);
                        if (stream != null)
                        {
                            // The bitmap is decoded at full size and then shrunk to 16 by 16. Only
                            // the resized result is stored; the full-size bitmap is not kept.
                            var bitmap = new Bitmap(stream).ResizeImage(16, 16);

                            // This method has no ContainsKey check before Add. With a Dictionary
                            // cache, a name that is already present, including two resources that
                            // map to the same id, makes this line throw ArgumentException.
                            bitmapCache.Add(name, bitmap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a caller-owned cache with full-size 32-pixel icons. The map icons are stored under
        /// their "mapicon_16" ids, not their "mapicon_32" names, so the same id finds an icon in
        /// any of the three caches whatever size it was loaded at.
        /// </summary>
        public static void LoadBitmaps32(IDictionary<string, Image> bitmapCache)
        {
            var imageStore = new Dictionary<ImageType, Bitmap>();
            // The bitmaps in this table are cloned into the cache and then disposed, following the
            // same pattern as LoadBitmaps16.
            LoadImages32(imageStore);

            //fill in bitmapCash

            foreach (var pair in imageStore)
            {
                // A null resource gives no entry for that ImageType.
                if (pair.Value != null)
                {
                    // Keys have the form "_n", matching the ids used by GetIconDescription and
                    // IsUiSelectable.
                    var key = GetId(pair.Key);
                    var bitmap = (Bitmap)pair.Value.Clone(); //Clone in required because we dispose imageStore immediately after

                    bitmapCache.Add(key, bitmap);

                    // The cache holds the clone, so disposing the source bitmap here does not
                    // affect what the caller receives.
                    pair.Value.Dispose();
                }
            }

            // Load bitmaps directly from embedded image resources
            // Generated resource icons are considered preferred in general, therefore if there are resources with the same name, those have priority over the resource ones.
            foreach (var imageResource in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                // The same namespace prefix filter decides which manifest resources are treated as
                // map icons.
                if (imageResource.StartsWith("Garvanex.MapIcons."))
                {
                    string resource = imageResource.Substring("Garvanex.MapIcons.".Length);
                    // Only the 32-pixel variants are read, and they are kept at full size below.
                    if (resource.StartsWith("mapicon_32"))
                    {
                        // The extension is removed first, leaving a bare name such as
                        // "mapicon_32_map_pin_1".
                        var name = Path.GetFileNameWithoutExtension(resource);

                        // The rename works as in LoadBitmaps1632: "mapicon_32_map_pin_1" becomes
                        // "mapicon_16_map_pin_1", which matches the id registered for its
                        // description.
                        name = "mapicon_16" + name.Substring(10);

                        // Because of the rename, this check compares against "mapicon_16" ids. A
                        // name already in the cache is skipped rather than overwritten or
                        // rejected.
                        if (!bitmapCache.ContainsKey(name))
                        {
                            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(imageResource);
                            if (stream != null)
                            {
                                // Stored without resizing. The image therefore has the resource's
                                // own dimensions, even though its key names the 16-pixel variant.
                                var bitmap = new Bitmap(stream);

                                bitmapCache.Add(name, bitmap);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps every known ImageType to its 16-pixel bitmap. Each Add throws ArgumentException if
        /// the key is already present, so the store passed in must not contain any of these types,
        /// and no type may be listed twice. Some entries are built from earlier ones and must stay
        /// after them, as noted at those lines.
        /// </summary>
        public static void LoadImages16(IDictionary<ImageType, Bitmap> imageStore)
        {
            // Most values come straight from the generated Images resource class. Whether each
            // property access returns a fresh Bitmap depends on that class, which matters because
            // LoadBitmaps16 disposes every value after cloning it.
            imageStore.Add(ImageType.Organization, Images.icon_16_organizations);
            imageStore.Add(ImageType.Server, Images.icon_16_servers);
            imageStore.Add(ImageType.CentralServer, Images.icon_16_central_server);
            imageStore.Add(ImageType.FailoverServer, Images.icon_16_failover_server);
            imageStore.Add(ImageType.ServerGroup, Images.icon_16_server_group);
            imageStore.Add(ImageType.ServerConnctions, Images.icon_16_server_connections);
            imageStore.Add(ImageType.User, Images.icon_16_users);
            imageStore.Add(ImageType.UserGroup, Images.icon_16_user_group);
            imageStore.Add(ImageType.Device, Images.icon_16_devices);
            imageStore.Add(ImageType.DeviceGroup, Images.icon_16_device_group);
            imageStore.Add(ImageType.Channel, Images.icon_16_channels);
            imageStore.Add(ImageType.ChannelGroup, Images.icon_16_channel_group);
            imageStore.Add(ImageType.RecordingConfig, Images.icon_16_recording_settings);
            imageStore.Add(ImageType.RecordingProfile, Images.icon_16_recording_profile);
            imageStore.Add(ImageType.RecordingSchedule, Images.icon_16_recording_schedule);
            imageStore.Add(ImageType.Map, Images.icon_16_maps);
            imageStore.Add(ImageType.MapGroup, Images.icon_16_map_group);
            imageStore.Add(ImageType.EventActionRule, Images.icon_16_rules);
            imageStore.Add(ImageType.GlobalEvent, Images.icon_16_global_event);
            imageStore.Add(ImageType.EventCondition, Images.icon_16_event_condition);
            imageStore.Add(ImageType.EventSchedule, Images.icon_16_event_schedule);
            // Event and EventsActions, added further down, both use icon_16_events, so the two ids
            // show the same picture.
            imageStore.Add(ImageType.Event, Images.icon_16_events);
            imageStore.Add(ImageType.Action, Images.icon_16_action);
            imageStore.Add(ImageType.Timer, Images.icon_16_timer);
            imageStore.Add(ImageType.MailServer, Images.icon_16_mail_server);
            // The property with the "_2" suffix is the one used for FailoverCluster; LoadImages32
            // uses the matching "_2" resource at 32 pixels.
            imageStore.Add(ImageType.FailoverCluster, Images.icon_16_failover_cluster_2);
            imageStore.Add(ImageType.LayoutTemplate, Images.icon_16_layout_templates);
            imageStore.Add(ImageType.VisualGroup, Images.icon_16_visual_group);
            imageStore.Add(ImageType.Configuration, Images.icon_16_configuration);
            imageStore.Add(ImageType.Monitoring, Images.icon_16_monitoring);
            imageStore.Add(ImageType.EventsActions, Images.icon_16_events);
            imageStore.Add(ImageType.Resources, Images.icon_16_resources);
            imageStore.Add(ImageType.Permissions, Images.icon_16_permissions);
            imageStore.Add(ImageType.Mememers, Images.icon_16_members);
            imageStore.Add(ImageType.Membership, Images.icon_16_membership);
            imageStore.Add(ImageType.Network, Images.icon_16_network);
            imageStore.Add(ImageType.MotionDetector, Images.icon_16_motion_detector);
            imageStore.Add(ImageType.MapMarking, Images.icon_16_map_marking);
            imageStore.Add(ImageType.Audit, Images.icon_16_audit_journal);
            imageStore.Add(ImageType.Assign, Images.icon_16_assign);
            imageStore.Add(ImageType.Add, Images.icon_16_add);
            imageStore.Add(ImageType.Delete, Images.icon_16_delete);
            imageStore.Add(ImageType.Details, Images.icon_16_details);
            imageStore.Add(ImageType.Discovery, Images.icon_16_discovery);
            imageStore.Add(ImageType.Wizard, Images.icon_16_wizard);
            imageStore.Add(ImageType.Info, Images.icon_16_info);
            imageStore.Add(ImageType.Question, Images.icon_16_question);
            imageStore.Add(ImageType.Watchdog, Images.icon_16_watchdog);
            imageStore.Add(ImageType.Storage, Images.icon_16_storage);
            imageStore.Add(ImageType.YellowAlert, Images.icon_16_yellow_alert);
            // Directory shares icon_16_directory with DataChannelGroup, added further down.
            imageStore.Add(ImageType.Directory, Images.icon_16_directory);
            imageStore.Add(ImageType.Retention, Images.icon_16_retention);
            imageStore.Add(ImageType.Statistics, Images.icon_16_statistics);
            imageStore.Add(ImageType.Calendar, Images.icon_16_calendar);
            imageStore.Add(ImageType.Key, Images.icon_16_key);
            imageStore.Add(ImageType.Alert, Images.icon_16_alert);
            imageStore.Add(ImageType.Layout, Images.icon_16_layouts);
            imageStore.Add(ImageType.LayoutGroup, Images.icon_16_layouts_group);
            imageStore.Add(ImageType.VideoWall, Images.icon_16_video_walls);
            imageStore.Add(ImageType.VideoWallGroup, Images.icon_16_video_walls_group);
            imageStore.Add(ImageType.UserButton, Images.icon_16_user_button);
            imageStore.Add(ImageType.UserButtonGroup, Images.icon_16_user_button_group);
            imageStore.Add(ImageType.UserGroupLdap, Images.icon_16_user_group_ldap);
            imageStore.Add(ImageType.ExternalService, Images.icon_16_external_service);
            imageStore.Add(ImageType.ExternalServiceGroup, Images.icon_16_external_service_group);
            imageStore.Add(ImageType.Fallback, Images.icon_16_fallback);
            imageStore.Add(ImageType.Track, Images.icon_16_track);
            // SecurityPolicy, AdministrationProfile and UserProfile are all backed by
            // icon_16_security_policy.
            imageStore.Add(ImageType.SecurityPolicy, Images.icon_16_security_policy);
            imageStore.Add(ImageType.SharedChannel, Images.icon_16_shared_channel);
            imageStore.Add(ImageType.Bookmark, Images.icon_16_bookmark);
            imageStore.Add(ImageType.Snapshot, Images.icon_16_snapshot);
            imageStore.Add(ImageType.ClientNotification, Images.icon_16_client_notification);
            imageStore.Add(ImageType.Audio, Images.icon_16_audio_settings);
            imageStore.Add(ImageType.DataSource, Images.icon_16_data_source);
            imageStore.Add(ImageType.DataSourceProfile, Images.icon_16_data_source_profile);
            imageStore.Add(ImageType.Dewarp, Images.icon_16_dewarp);
            imageStore.Add(ImageType.GeoMap, Images.icon_16_geomaps);
            // Both profile types reuse the security-policy picture. The description table
            // registers them as not selectable, so only SecurityPolicy appears in the picker.
            imageStore.Add(ImageType.AdministrationProfile, Images.icon_16_security_policy);
            imageStore.Add(ImageType.UserProfile, Images.icon_16_security_policy);
            imageStore.Add(ImageType.Stream, Images.icon_16_stream);
            imageStore.Add(ImageType.File, Images.icon_16_file);
            imageStore.Add(ImageType.Counter, Images.icon_16_counter);
            imageStore.Add(ImageType.Report, Images.icon_16_report);
            imageStore.Add(ImageType.AccessControl, Images.icon_16_access_control);
            imageStore.Add(ImageType.Door, Images.icon_16_door);
            imageStore.Add(ImageType.AccessControlConfig, Images.icon_16_access_control_config);
            imageStore.Add(ImageType.DoorClosed, Images.icon_16_door_closed);
            imageStore.Add(ImageType.DoorOpen, Images.icon_16_door_opened);
            imageStore.Add(ImageType.DoorUnknown, Images.icon_16_door_unknown);
            imageStore.Add(ImageType.LockLocked, Images.icon_16_lock_locked);
            imageStore.Add(ImageType.LockUnlocked, Images.icon_16_lock_unlocked);
            imageStore.Add(ImageType.LockUnknown, Images.icon_16_lock_unknown);
            imageStore.Add(ImageType.Opc, Images.icon_16_opc);
            imageStore.Add(ImageType.OpcClient, Images.icon_16_opc_client);
            imageStore.Add(ImageType.DigitalCertificate, Images.icon_16_digital_certificate);
            // Pos and DataChannel, added further down, both use icon_16_pos.
            imageStore.Add(ImageType.Pos, Images.icon_16_pos);
            imageStore.Add(ImageType.Disconnected, Images.icon_16_disconnected);
            imageStore.Add(ImageType.Indicator, Images.icon_16_indicator_flag);
            imageStore.Add(ImageType.Inputs, Images.icon_16_input);
            imageStore.Add(ImageType.Outputs, Images.icon_16_output);
            imageStore.Add(ImageType.ShevronDown, Images.icon_16_shevron_down);
            imageStore.Add(ImageType.ShevronLeft, Images.icon_16_shevron_left);
            imageStore.Add(ImageType.ShevronRight, Images.icon_16_shevron_right);
            imageStore.Add(ImageType.ShevronUp, Images.icon_16_shevron_up);
            imageStore.Add(ImageType.ColumnFreezeOn, Images.icon_16_column_freeze_on);
            imageStore.Add(ImageType.ColumnFreezeOff, Images.icon_16_column_freeze_off);
            imageStore.Add(ImageType.TableSettings, Images.icon_16_table_settings);
            imageStore.Add(ImageType.VcaCounter, Images.icon_16_vca_counter);
            imageStore.Add(ImageType.Variable, Images.icon_16_variable);
            imageStore.Add(ImageType.NtpServer, Images.icon_16_server_NTP);
            imageStore.Add(ImageType.ExternalDatabase, Images.icon_16_external_database);
            imageStore.Add(ImageType.ExternalAudit, Images.icon_16_external_audit);
            imageStore.Add(ImageType.Vca, Images.icon_16_vca);
            imageStore.Add(ImageType.Database, Images.icon_16_database);
            imageStore.Add(ImageType.Polyline, Images.icon_16_analytics_polyline);
            imageStore.Add(ImageType.Polygon, Images.icon_16_analytics_polygon);
            imageStore.Add(ImageType.VerticalLine, Images.icon_16_analytics_vline);
            imageStore.Add(ImageType.WebPage, Images.icon_16_web_object);
            imageStore.Add(ImageType.HtmlSource, Images.icon_16_htmlSource);
            imageStore.Add(ImageType.Vnc, Images.icon_16_vnc);
            imageStore.Add(ImageType.Tag, Images.icon_16_tag);
            imageStore.Add(ImageType.Subject, Images.icon_16_subjects);
            imageStore.Add(ImageType.LprSubject, Images.icon_16_lpr);
            imageStore.Add(ImageType.FrSubject, Images.icon_16_fr);
            imageStore.Add(ImageType.BlackSquare, Images.icon_16_blacksquare);
            // A derived icon: the yellow alert tinted black. It is wrapped in new Bitmap(...)
            // because the store holds Bitmap values while GetColoredImage returns an Image, so the
            // result is a separate bitmap from the resource.
            imageStore.Add(ImageType.BlackAlert, new Bitmap(ImageColorizer.GetColoredImage(Images.icon_16_yellow_alert, Color.Black)));
            // This line tints the black alert made just above, reading it back through
            // imageStore[ImageType.BlackAlert]. It must therefore stay after the BlackAlert line;
            // moving it earlier makes the indexer throw KeyNotFoundException.
            imageStore.Add(ImageType.OrangeAlert, new Bitmap(ImageColorizer.GetColoredImage(imageStore[ImageType.BlackAlert], Color.DarkOrange)));
            // Shield must be added before OrangeShield, because the next line reads it back from
            // the store.
            imageStore.Add(ImageType.Shield, Images.icon_16_cyber_security);
            // Tints the Shield entry already in the store rather than the resource property
            // directly. The resulting bitmap is separate from the one stored for Shield.
            imageStore.Add(ImageType.OrangeShield, new Bitmap(ImageColorizer.GetColoredImage(imageStore[ImageType.Shield], Color.DarkOrange)));
            imageStore.Add(ImageType.Cloud, Images.icon_16_cloud);
            // The error icon is stored only in its tinted form, using the colour with red 202,
            // green 80 and blue 57. No untinted error entry exists in the store.
            imageStore.Add(ImageType.Error, new Bitmap(ImageColorizer.GetColoredImage(Images.icon_16_error, Color.FromArgb(202, 80, 57))));
            imageStore.Add(ImageType.Refresh, Images.icon_16_refresh);
            imageStore.Add(ImageType.Authentication, Images.icon_16_lock);
            imageStore.Add(ImageType.GsmModem, Images.icon_16_gsm_modem);
            imageStore.Add(ImageType.MqttClient, Images.icon_16_mqtt);
            imageStore.Add(ImageType.PushNotification, Images.icon_16_push_notification);
            // DataChannel reuses the point-of-sale picture and DataChannelGroup the directory
            // picture. Both are registered as not selectable, so the picker offers only Pos and
            // Directory.
            imageStore.Add(ImageType.DataChannel, Images.icon_16_pos);
            imageStore.Add(ImageType.DataChannelGroup, Images.icon_16_directory);
            imageStore.Add(ImageType.Shortcut, Images.icon_16_shortcut);
            imageStore.Add(ImageType.ExternalUser, Images.icon_16_external_user);
            imageStore.Add(ImageType.QuickAccess, Images.icon_16_quick_access);
            imageStore.Add(ImageType.Upgrade, Images.icon_16_upgrade);
            imageStore.Add(ImageType.Hotfix, Images.icon_16_hotfix);
            imageStore.Add(ImageType.Rectangle, Images.icon_16_analytics_rectangle);
            imageStore.Add(ImageType.Clone, Images.icon_16_clone);
            imageStore.Add(ImageType.Filter, Images.icon_16_filter);
            // Replication reuses the clone picture. It is registered as not selectable, so only
            // Clone is offered in the picker.
            imageStore.Add(ImageType.Replication, Images.icon_16_clone);
            imageStore.Add(ImageType.Modbus, Images.icon_16_modbus);
            imageStore.Add(ImageType.Onvif, Images.icon_16_onvif);
            imageStore.Add(ImageType.VideoSharing, Images.icon_16_video_sharing);
            imageStore.Add(ImageType.SecurityZone, Images.icon_16_security_zone);
            imageStore.Add(ImageType.SecurityPartition, Images.icon_16_security_partition);
            imageStore.Add(ImageType.SecurityOutput, Images.icon_16_security_output);
            imageStore.Add(ImageType.Folder, Images.icon_16_folder);
            imageStore.Add(ImageType.Folders, Images.icon_16_folders);
            imageStore.Add(ImageType.FolderTree, Images.icon_16_folder_tree);
            imageStore.Add(ImageType.DefaultFolder, Images.icon_16_folder_default);
            imageStore.Add(ImageType.FolderOutline, Images.icon_16_folder_outline);
            // The separator is a blank 16 by 16 bitmap made at run time; no resource file backs
            // it.
            imageStore.Add(ImageType.Separator, CreateTransparentBitmap(new Size(16, 16)));
            imageStore.Add(ImageType.ScheduledPermission, Images.icon_16_scheduled_permission);
            imageStore.Add(ImageType.ControlPanel, Images.icon_16_control_panel);
            imageStore.Add(ImageType.ControlPanelGroup, Images.icon_16_control_panel_group);
            imageStore.Add(ImageType.CrosslinkGroup, Images.icon_16_crosslink_group);
            imageStore.Add(ImageType.Pin, Images.icon_16_pin);
            imageStore.Add(ImageType.PinFilled, Images.icon_16_pin_filled);
            imageStore.Add(ImageType.Roi, Images.icon_16_roi);
            imageStore.Add(ImageType.Escalation, Images.icon_16_escalation);
            imageStore.Add(ImageType.QrCode, Images.icon_16_qr_code);
        }

        /// <summary>
        /// The 32-pixel counterpart of LoadImages16. It lists the same ImageTypes in the same
        /// order, with the same shared pictures and the same order rules for the derived entries.
        /// It is also the source for LoadBitmaps1632, which shrinks every entry to 16 pixels.
        /// </summary>
        public static void LoadImages32(IDictionary<ImageType, Bitmap> imageStore)
        {
            imageStore.Add(ImageType.Organization, Images.icon_32_organizations);
            imageStore.Add(ImageType.Server, Images.icon_32_servers);
            imageStore.Add(ImageType.CentralServer, Images.icon_32_central_server);
            imageStore.Add(ImageType.FailoverServer, Images.icon_32_failover_server);
            imageStore.Add(ImageType.ServerGroup, Images.icon_32_server_group);
            imageStore.Add(ImageType.ServerConnctions, Images.icon_32_server_connections);
            imageStore.Add(ImageType.User, Images.icon_32_users);
            imageStore.Add(ImageType.UserGroup, Images.icon_32_user_group);
            imageStore.Add(ImageType.Device, Images.icon_32_devices);
            imageStore.Add(ImageType.DeviceGroup, Images.icon_32_device_group);
            imageStore.Add(ImageType.Channel, Images.icon_32_channels);
            imageStore.Add(ImageType.ChannelGroup, Images.icon_32_channel_group);
            imageStore.Add(ImageType.RecordingConfig, Images.icon_32_recording_settings);
            imageStore.Add(ImageType.RecordingProfile, Images.icon_32_recording_profile);
            imageStore.Add(ImageType.RecordingSchedule, Images.icon_32_recording_schedule);
            imageStore.Add(ImageType.Map, Images.icon_32_maps);
            imageStore.Add(ImageType.MapGroup, Images.icon_32_map_group);
            imageStore.Add(ImageType.EventActionRule, Images.icon_32_rules);
            imageStore.Add(ImageType.GlobalEvent, Images.icon_32_global_event);
            imageStore.Add(ImageType.EventCondition, Images.icon_32_event_condition);
            imageStore.Add(ImageType.EventSchedule, Images.icon_32_event_schedule);
            imageStore.Add(ImageType.Event, Images.icon_32_events);
            imageStore.Add(ImageType.Action, Images.icon_32_action);
            imageStore.Add(ImageType.Timer, Images.icon_32_timer);
            imageStore.Add(ImageType.MailServer, Images.icon_32_mail_server);
            imageStore.Add(ImageType.FailoverCluster, Images.icon_32_failover_cluster_2);
            imageStore.Add(ImageType.LayoutTemplate, Images.icon_32_layout_templates);
            imageStore.Add(ImageType.VisualGroup, Images.icon_32_visual_group);
            imageStore.Add(ImageType.Configuration, Images.icon_32_configuration);
            imageStore.Add(ImageType.Monitoring, Images.icon_32_monitoring);
            imageStore.Add(ImageType.EventsActions, Images.icon_32_events);
            imageStore.Add(ImageType.Resources, Images.icon_32_resources);
            imageStore.Add(ImageType.Permissions, Images.icon_32_permissions);
            imageStore.Add(ImageType.Mememers, Images.icon_32_members);
            imageStore.Add(ImageType.Membership, Images.icon_32_membership);
            imageStore.Add(ImageType.Network, Images.icon_32_network);
            imageStore.Add(ImageType.MotionDetector, Images.icon_32_motion_detector);
            imageStore.Add(ImageType.MapMarking, Images.icon_32_map_marking);
            imageStore.Add(ImageType.Audit, Images.icon_32_audit_journal);
            imageStore.Add(ImageType.Assign, Images.icon_32_assign);
            imageStore.Add(ImageType.Add, Images.icon_32_add);
            imageStore.Add(ImageType.Delete, Images.icon_32_delete);
            imageStore.Add(ImageType.Details, Images.icon_32_details);
            imageStore.Add(ImageType.Discovery, Images.icon_32_discovery);
            imageStore.Add(ImageType.Wizard, Images.icon_32_wizard);
            imageStore.Add(ImageType.Info, Images.icon_32_info);
            imageStore.Add(ImageType.Question, Images.icon_32_question);
            imageStore.Add(ImageType.Watchdog, Images.icon_32_watchdog);
            imageStore.Add(ImageType.Storage, Images.icon_32_storage);
            imageStore.Add(ImageType.YellowAlert, Images.icon_32_yellow_alert);
            imageStore.Add(ImageType.Directory, Images.icon_32_directory);
            imageStore.Add(ImageType.Retention, Images.icon_32_retention);
            imageStore.Add(ImageType.Statistics, Images.icon_32_statistics);
            imageStore.Add(ImageType.Calendar, Images.icon_32_calendar);
            imageStore.Add(ImageType.Key, Images.icon_32_key);
            imageStore.Add(ImageType.Alert, Images.icon_32_alert);
            imageStore.Add(ImageType.Layout, Images.icon_32_layouts);
            imageStore.Add(ImageType.LayoutGroup, Images.icon_32_layouts_group);
            imageStore.Add(ImageType.VideoWall, Images.icon_32_video_walls);
            imageStore.Add(ImageType.VideoWallGroup, Images.icon_32_video_walls_group);
            imageStore.Add(ImageType.UserButton, Images.icon_32_user_button);
            imageStore.Add(ImageType.UserButtonGroup, Images.icon_32_user_button_group);
            imageStore.Add(ImageType.UserGroupLdap, Images.icon_32_user_group_ldap);
            imageStore.Add(ImageType.ExternalService, Images.icon_32_external_service);
            imageStore.Add(ImageType.ExternalServiceGroup, Images.icon_32_external_service_group);
            imageStore.Add(ImageType.Fallback, Images.icon_32_fallback);
            imageStore.Add(ImageType.Track, Images.icon_32_track);
            imageStore.Add(ImageType.SecurityPolicy, Images.icon_32_security_policy);
            imageStore.Add(ImageType.SharedChannel, Images.icon_32_shared_channel);
            imageStore.Add(ImageType.Bookmark, Images.icon_32_bookmark);
            imageStore.Add(ImageType.Snapshot, Images.icon_32_snapshot);
            imageStore.Add(ImageType.ClientNotification, Images.icon_32_client_notification);
            imageStore.Add(ImageType.Audio, Images.icon_32_audio_settings);
            imageStore.Add(ImageType.DataSource, Images.icon_32_data_source);
            imageStore.Add(ImageType.DataSourceProfile, Images.icon_32_data_source_profile);
            imageStore.Add(ImageType.Dewarp, Images.icon_32_dewarp);
            imageStore.Add(ImageType.GeoMap, Images.icon_32_geomaps);
            imageStore.Add(ImageType.AdministrationProfile, Images.icon_32_security_policy);
            imageStore.Add(ImageType.UserProfile, Images.icon_32_security_policy);
            imageStore.Add(ImageType.Stream, Images.icon_32_stream);
            imageStore.Add(ImageType.File, Images.icon_32_file);
            imageStore.Add(ImageType.Counter, Images.icon_32_counter);
            imageStore.Add(ImageType.Report, Images.icon_32_report);
            imageStore.Add(ImageType.AccessControl, Images.icon_32_access_control);
            imageStore.Add(ImageType.Door, Images.icon_32_door);
            imageStore.Add(ImageType.AccessControlConfig, Images.icon_32_access_control_config);
            imageStore.Add(ImageType.DoorClosed, Images.icon_32_door_closed);
            imageStore.Add(ImageType.DoorOpen, Images.icon_32_door_opened);
            imageStore.Add(ImageType.DoorUnknown, Images.icon_32_door_unknown);
            imageStore.Add(ImageType.LockLocked, Images.icon_32_lock_locked);
            imageStore.Add(ImageType.LockUnlocked, Images.icon_32_lock_unlocked);
            imageStore.Add(ImageType.LockUnknown, Images.icon_32_lock_unknown);
            imageStore.Add(ImageType.Opc, Images.icon_32_opc);
            imageStore.Add(ImageType.OpcClient, Images.icon_32_opc_client);
            imageStore.Add(ImageType.DigitalCertificate, Images.icon_32_digital_certificate);
            imageStore.Add(ImageType.Pos, Images.icon_32_pos);
            imageStore.Add(ImageType.Disconnected, Images.icon_32_disconnected);
            imageStore.Add(ImageType.Indicator, Images.icon_32_indicator_flag);
            imageStore.Add(ImageType.Inputs, Images.icon_32_input);
            imageStore.Add(ImageType.Outputs, Images.icon_32_output);
            imageStore.Add(ImageType.ShevronDown, Images.icon_32_shevron_down);
            imageStore.Add(ImageType.ShevronLeft, Images.icon_32_shevron_left);
            imageStore.Add(ImageType.ShevronRight, Images.icon_32_shevron_right);
            imageStore.Add(ImageType.ShevronUp, Images.icon_32_shevron_up);
            imageStore.Add(ImageType.ColumnFreezeOn, Images.icon_32_column_freeze_on);
            imageStore.Add(ImageType.ColumnFreezeOff, Images.icon_32_column_freeze_off);
            imageStore.Add(ImageType.TableSettings, Images.icon_32_table_settings);
            imageStore.Add(ImageType.VcaCounter, Images.icon_32_vca_counter);
            imageStore.Add(ImageType.Variable, Images.icon_32_variable);
            imageStore.Add(ImageType.NtpServer, Images.icon_32_server_NTP);
            imageStore.Add(ImageType.ExternalDatabase, Images.icon_32_external_database);
            imageStore.Add(ImageType.ExternalAudit, Images.icon_32_external_audit);
            imageStore.Add(ImageType.Vca, Images.icon_32_vca);
            imageStore.Add(ImageType.Database, Images.icon_32_database);
            imageStore.Add(ImageType.Polyline, Images.icon_32_analytics_polyline);
            imageStore.Add(ImageType.Polygon, Images.icon_32_analytics_polygon);
            imageStore.Add(ImageType.VerticalLine, Images.icon_32_analytics_vline);
            imageStore.Add(ImageType.WebPage, Images.icon_32_web_object);
            imageStore.Add(ImageType.HtmlSource, Images.icon_32_htmlSource);
            imageStore.Add(ImageType.Vnc, Images.icon_32_vnc);
            imageStore.Add(ImageType.Tag, Images.icon_32_tag);
            imageStore.Add(ImageType.Subject, Images.icon_32_subjects);
            imageStore.Add(ImageType.LprSubject, Images.icon_32_lpr);
            imageStore.Add(ImageType.FrSubject, Images.icon_32_fr);
            imageStore.Add(ImageType.BlackSquare, Images.icon_32_blacksquare);
            // The black alert is tinted from the 32-pixel yellow alert, not from the 16-pixel one.
            imageStore.Add(ImageType.BlackAlert, new Bitmap(ImageColorizer.GetColoredImage(Images.icon_32_yellow_alert, Color.Black)));
            // This line reads BlackAlert back from the store, so it must stay after the line
            // above, as in LoadImages16.
            imageStore.Add(ImageType.OrangeAlert, new Bitmap(ImageColorizer.GetColoredImage(imageStore[ImageType.BlackAlert], Color.DarkOrange)));
            imageStore.Add(ImageType.Shield, Images.icon_32_cyber_security);
            // Needs Shield, added on the previous line, to be in the store already.
            imageStore.Add(ImageType.OrangeShield, new Bitmap(ImageColorizer.GetColoredImage(imageStore[ImageType.Shield], Color.DarkOrange)));
            imageStore.Add(ImageType.Cloud, Images.icon_32_cloud);
            // Uses the same colour, red 202, green 80 and blue 57, as the 16-pixel error icon.
            imageStore.Add(ImageType.Error, new Bitmap(ImageColorizer.GetColoredImage(Images.icon_32_error, Color.FromArgb(202, 80, 57))));
            // Refresh is the only entry built by enlarging a 16-pixel resource to 32 by 32 instead
            // of using a 32-pixel resource. When LoadBitmaps1632 later shrinks it back, the result
            // comes from an upscaled picture, not from the original 16-pixel file.
            imageStore.Add(ImageType.Refresh, Images.icon_16_refresh.ResizeImage(32, 32));
            imageStore.Add(ImageType.Authentication, Images.icon_32_lock);
            imageStore.Add(ImageType.GsmModem, Images.icon_32_gsm_modem);
            imageStore.Add(ImageType.MqttClient, Images.icon_32_mqtt);
            imageStore.Add(ImageType.PushNotification, Images.icon_32_push_notification);
            imageStore.Add(ImageType.DataChannel, Images.icon_32_pos);
            imageStore.Add(ImageType.DataChannelGroup, Images.icon_32_directory);
            imageStore.Add(ImageType.Shortcut, Images.icon_32_shortcut);
            imageStore.Add(ImageType.ExternalUser, Images.icon_32_external_user);
            imageStore.Add(ImageType.QuickAccess, Images.icon_32_quick_access);
            imageStore.Add(ImageType.Upgrade, Images.icon_32_upgrade);
            imageStore.Add(ImageType.Hotfix, Images.icon_32_hotfix);
            imageStore.Add(ImageType.Rectangle, Images.icon_32_analytics_rectangle);
            imageStore.Add(ImageType.Clone, Images.icon_32_clone);
            imageStore.Add(ImageType.Filter, Images.icon_32_filter);
            imageStore.Add(ImageType.Replication, Images.icon_32_clone);
            imageStore.Add(ImageType.Modbus, Images.icon_32_modbus);
            imageStore.Add(ImageType.Onvif, Images.icon_32_onvif);
            imageStore.Add(ImageType.VideoSharing, Images.icon_32_video_sharing);
            imageStore.Add(ImageType.SecurityZone, Images.icon_32_security_zone);
            imageStore.Add(ImageType.SecurityPartition, Images.icon_32_security_partition);
            imageStore.Add(ImageType.SecurityOutput, Images.icon_32_security_output);
            imageStore.Add(ImageType.Folder, Images.icon_32_folder);
            imageStore.Add(ImageType.Folders, Images.icon_32_folders);
            imageStore.Add(ImageType.FolderTree, Images.icon_32_folder_tree);
            imageStore.Add(ImageType.DefaultFolder, Images.icon_32_folder_default);
            imageStore.Add(ImageType.FolderOutline, Images.icon_32_folder_outline);
            // A blank 32 by 32 bitmap, the same as the 16-pixel separator apart from its size.
            imageStore.Add(ImageType.Separator, CreateTransparentBitmap(new Size(32, 32)));
            imageStore.Add(ImageType.ScheduledPermission, Images.icon_32_scheduled_permission);
            imageStore.Add(ImageType.ControlPanel, Images.icon_32_control_panel);
            imageStore.Add(ImageType.ControlPanelGroup, Images.icon_32_control_panel_group);
            imageStore.Add(ImageType.CrosslinkGroup, Images.icon_32_crosslink_group);
            imageStore.Add(ImageType.Pin, Images.icon_32_pin);
            imageStore.Add(ImageType.PinFilled, Images.icon_32_pin_filled);
            imageStore.Add(ImageType.Roi, Images.icon_32_roi);
            imageStore.Add(ImageType.Escalation, Images.icon_32_escalation);
            imageStore.Add(ImageType.QrCode, Images.icon_32_qr_code);
        }

        /// <summary>
        /// Produces a fully transparent bitmap of the given size, used only for the Separator
        /// entries. The caller owns the result; in the LoadBitmaps paths it is cloned into the
        /// cache and then disposed.
        /// </summary>
        private static Bitmap CreateTransparentBitmap(Size size)
        {
            Bitmap result = new Bitmap(size.Width, size.Height);
            // The Graphics object is disposed when the using block ends, before the bitmap is
            // returned. The bitmap keeps the cleared pixels after that.
            using (Graphics g = Graphics.FromImage(result))
            {
                // Sets every pixel to Color.Transparent, so the bitmap takes up layout space
                // without drawing anything visible.
                g.Clear(Color.Transparent);
            }
            return result;
        }

        /// <summary>
        /// Builds the id-to-description table once. Each entry records the display name, the search
        /// keywords and whether the icon may be picked in the interface. Only the first Add for an
        /// id takes effect, because Add skips an id already present.
        /// </summary>
        private class ImageInfoLoader
        {
            /// <summary>
            /// Filled only by the constructor and read only through the static IconsDescriptions
            /// view. The string keys are the same ids used by the bitmap caches, so a description
            /// and its image are found with one id.
            /// </summary>
            public readonly Dictionary<string, IconInfo> IconDescriptions = new();

            /// <summary>
            /// Registers every ImageType first and then the map icons by name. All registration
            /// happens in this constructor, which runs once because the only instance is created by
            /// the static field initializer. Each call here also calls ImageHelpers.GetId while
            /// ImageHelpers is still being initialized; this works because GetId reads no static
            /// fields.
            /// </summary>
            public ImageInfoLoader()
            {
                // this list is based on what is currently used in UI, where icons are picked from a preset list anytime we select an icon
                Add(ImageType.Organization, true, "Building", "Organization", "Facility");
                // The first string after the flag becomes Name and the rest become Keywords. Here
                // Name is "Server" and Keywords is the array ["Recording server", "Storage"].
                Add(ImageType.Server, true, "Server", "Recording server", "Storage");
                Add(ImageType.CentralServer, true, "Central server", "Management server");
                Add(ImageType.FailoverServer, true, "Failover server", "Storage", "Recording");
                Add(ImageType.ServerGroup, true, "Server group", "Storage", "Recording server");
                Add(ImageType.ServerConnctions, true, "Server connections", "Network", "LAN");
                Add(ImageType.User, true, "Person", "User", "Detection");
                Add(ImageType.UserGroup, true, "Users", "Group");
                Add(ImageType.Device, true, "Devices", "Camera");
                Add(ImageType.DeviceGroup, true, "Device group", "Camera");
                Add(ImageType.Channel, true, "Channels", "Video streaming", "Recording");
                Add(ImageType.ChannelGroup, true, "Channel group", "Video streaming", "Recording");
                Add(ImageType.RecordingConfig, true, "Recording settings");
                Add(ImageType.RecordingProfile, true, "Recording profile");
                Add(ImageType.RecordingSchedule, true, "Recording schedule", "Timetable", "Clock");
                Add(ImageType.Map, true, "Map", "Geomap", "Internet");
                Add(ImageType.MapGroup, true, "Map group", "Maps");
                Add(ImageType.EventActionRule, true, "Event rules", "Automation");
                Add(ImageType.GlobalEvent, true, "Global event", "Notification", "Horn");
                Add(ImageType.EventCondition, true, "Power ", "Condition");
                Add(ImageType.EventSchedule, true, "Event schedule", "Timetable");
                Add(ImageType.Event, true, "Event");
                Add(ImageType.Action, true, "Action", "Arrow", "Right");
                Add(ImageType.Timer, true, "Timer");
                Add(ImageType.MailServer, true, "Mail server", "Email");
                Add(ImageType.FailoverCluster, true, "Failover cluster", "Server", "Recording");
                Add(ImageType.LayoutTemplate, true, "Layout template", "Empty layout");
                Add(ImageType.VisualGroup, true, "Visual group", "Eye");
                Add(ImageType.Configuration, true, "Control panel", "Configuration");
                Add(ImageType.Monitoring, true, "Monitoring", "Report");
                // A false flag with a null name and no keywords. Params then yields an empty
                // array, not null, so Keywords is never null. IsUiSelectable returns false for
                // this id.
                Add(ImageType.EventsActions, false, null);
                Add(ImageType.Resources, true, "Resources", "Package");
                Add(ImageType.Permissions, true, "Permissions", "Extensions");
                Add(ImageType.Mememers, true, "Tree structure", "Members", "Group");
                Add(ImageType.Membership, true, "Tree structure", "Membership", "Group");
                Add(ImageType.Network, true, "Global network", "Cloud", "WAN");
                Add(ImageType.MotionDetector, true, "Motion detector", "Detection", "Analytics");
                Add(ImageType.MapMarking, true, "Map marker", "Placeholder", "Pin");
                Add(ImageType.Audit, true, "Audit journal", "Book", "Report");
                Add(ImageType.Assign, true, "Assign", "Arrow", "Right");
                Add(ImageType.Add, true, "Add", "Plus", "Cross");
                Add(ImageType.Delete, true, "Recycle bin", "Delete", "Remove");
                Add(ImageType.Details, true, "Details", "Edit", "Pencil");
                Add(ImageType.Discovery, true, "Target", "Object detection", "Discovery");
                Add(ImageType.Wizard, true, "Wizard");
                Add(ImageType.Info, true, "Information", "Note");
                Add(ImageType.Question, true, "Question", "Help", "Unknown");
                Add(ImageType.Watchdog, true, "Watchdog");
                Add(ImageType.Storage, true, "Storage", "Disk ", "Recording");
                Add(ImageType.YellowAlert, true, "Alert", "Alarm", "Warning");
                Add(ImageType.Directory, true, "Folder", "Directory", "Storage");
                Add(ImageType.Retention, true, "Retention", "Recycling", "Cycle");
                Add(ImageType.Statistics, true, "Statistics", "Report", "Diagram");
                Add(ImageType.Calendar, true, "Calendar", "Schedule");
                Add(ImageType.Key, true, "Key", "Lock", "Access control");
                Add(ImageType.Alert, true, "Alert notification", "Alarm", "Warning");
                Add(ImageType.Layout, true, "Layout", "Channel group", "Camera group");
                Add(ImageType.LayoutGroup, true, "Layout", "Channel group", "Camera group");
                Add(ImageType.VideoWall, true, "Video wall", "Control room", "Displays");
                Add(ImageType.VideoWallGroup, true, "Video wall ", "Group", "Displays");
                Add(ImageType.UserButton, true, "User button", "Action", "Click");
                Add(ImageType.UserButtonGroup, true, "User buttons", "Group", "Action");
                Add(ImageType.UserGroupLdap, true, "External users", "Group", "AD/LDAP");
                Add(ImageType.ExternalService, true, "External service", "Analytics", "Data exchange");
                Add(ImageType.ExternalServiceGroup, true, "Service group", "Analytics");
                Add(ImageType.Fallback, true, "Fallback", "Recovery");
                Add(ImageType.Track, true, "Video track", "Clip", "Playback");
                Add(ImageType.SecurityPolicy, true, "Security policy", "Access control", "Physical security");
                Add(ImageType.SharedChannel, true, "Shared channel", "Video", "Camera");
                Add(ImageType.Bookmark, true, "Bookmark", "Recording");
                Add(ImageType.Snapshot, true, "Snapshot", "Camera", "Image");
                Add(ImageType.ClientNotification, true, "Alarm notification", "Alert", "Bell");
                Add(ImageType.Audio, true, "Speaker", "Audio ", "Sound");
                Add(ImageType.DataSource, true, "Data source");
                Add(ImageType.DataSourceProfile, true, "Data source ");
                Add(ImageType.Dewarp, true, "Fisheye camera", "Dewarp", "Spacetime warp");
                Add(ImageType.GeoMap, true, "Geo map", "Globe", "Internet");
                // Both profile types are registered as hidden. They stay in the table so
                // GetIconDescription returns an entry instead of null.
                Add(ImageType.AdministrationProfile, false, null);
                Add(ImageType.UserProfile, false, null);
                Add(ImageType.Stream, true, "Streams");
                Add(ImageType.File, true, "File", "Report");
                Add(ImageType.Counter, false, null);
                Add(ImageType.Report, true, "Report", "Diagram", "Forensics");
                // Params takes any number of keywords, so this entry has four while most have one
                // to three.
                Add(ImageType.AccessControl, true, "Access control", "Security item", "Intruder alarm system", "Fire alarm system");
                Add(ImageType.Door, true, "Door", "Access control");
                Add(ImageType.AccessControlConfig, true, "Access control server", "Configuration");
                // The closed door is hidden from the picker, while the opened and unknown door
                // states below remain selectable.
                Add(ImageType.DoorClosed, false, null);
                Add(ImageType.DoorOpen, true, "Opened door", "Access control");
                Add(ImageType.DoorUnknown, true, "Door with unknown status", "Access control");
                Add(ImageType.LockLocked, true, "Locked", "Access control", "Closed");
                Add(ImageType.LockUnlocked, true, "Lock state unlocked", "Access control");
                Add(ImageType.LockUnknown, true, "Lock state unknown", "Access control");
                Add(ImageType.Opc, true, "OPC", "IoT");
                Add(ImageType.OpcClient, true, "OPC client", "IoT");
                Add(ImageType.DigitalCertificate, true, "Digital certificate", "Star");
                Add(ImageType.Pos, true, "POS terminal", "Point-of-sale", "Data source");
                Add(ImageType.Disconnected, true, "Alert notification", "Alarm", "Trouble");
                Add(ImageType.Indicator, true, "Indicator flag", "Marker");
                Add(ImageType.Inputs, true, "Digital input", "Arrow", "Right");
                Add(ImageType.Outputs, true, "Digital output", "Arrow", "Right");
                Add(ImageType.ShevronDown, true, "Arrow", "Down");
                Add(ImageType.ShevronLeft, true, "Arrow ", "Left");
                Add(ImageType.ShevronRight, true, "Arrow", "Right");
                Add(ImageType.ShevronUp, true, "Arrow ", "Up");
                Add(ImageType.ColumnFreezeOn, true, "Grid", "Column freeze");
                Add(ImageType.ColumnFreezeOff, true, "Grid", "Columns");
                Add(ImageType.TableSettings, true, "Table settings", "Grid");
                Add(ImageType.VcaCounter, false, null);
                Add(ImageType.Variable, true, "Variable", "Digital data", "Counter");
                Add(ImageType.NtpServer, true, "NTP server");
                Add(ImageType.ExternalDatabase, true, "External database", "Storage", "Recording server");
                Add(ImageType.ExternalAudit, true, "Report", "Audit");
                Add(ImageType.Vca, true, "VCA", "Detection", "Analytics");
                Add(ImageType.Database, true, "Database", "Storage", "Recording");
                Add(ImageType.Polyline, true, "Detection line", "Analytics", "Polyline");
                Add(ImageType.Polygon, true, "Detection zone", "Analytics ", "Polygon");
                Add(ImageType.VerticalLine, true, "Line", "Analytics", "Detection");
                Add(ImageType.WebPage, true, "Internet", "Web object", "Cloud");
                Add(ImageType.HtmlSource, true, "Camera", "Video channel");
                Add(ImageType.Vnc, true, "Camera", "Video channel");
                Add(ImageType.Tag, true, "Tag");
                Add(ImageType.Subject, true, "Aim", "Detection", "Subject");
                Add(ImageType.LprSubject, true, "Car", "Detection", "LPR", "ANPR");
                Add(ImageType.FrSubject, true, "Person", "Face recognition", "Human detection");
                Add(ImageType.BlackSquare, true, "Black square");
                Add(ImageType.BlackAlert, true, "Alert notification", "Alarm", "Warning", "Black");
                Add(ImageType.OrangeAlert, true, "Alert notification", "Alarm", "Warning", "Orange");
                Add(ImageType.Shield, true, "Security", "Access control", "Shield");
                Add(ImageType.OrangeShield, true, "Security", "Access control", "Shield", "Orange");
                Add(ImageType.Cloud, true, "Cloud");
                Add(ImageType.Error, true, "Error", "Close", "Cross");
                // Refresh has an image in both stores but is registered as not selectable, so the
                // picker never offers it.
                Add(ImageType.Refresh, false, null);
                Add(ImageType.Authentication, true, "Lock", "Access control", "Closed");
                Add(ImageType.GsmModem, true, "GSM modem", "WiFi station", "Wireless transmitter");
                Add(ImageType.MqttClient, true, "MQTT", "Message", "IoT");
                Add(ImageType.PushNotification, true, "Push notification", "Alert", "Alarm");
                Add(ImageType.DataChannel, false, null);
                Add(ImageType.DataChannelGroup, false, null);
                Add(ImageType.Shortcut, true, "Shortcut", "Arrow");
                Add(ImageType.ExternalUser, true, "Person", "User", "Face recognition");
                Add(ImageType.QuickAccess, true, "Quick access", "Arrow", "Right");
                Add(ImageType.Upgrade, true, "Upgrade", "Arrow", "Up");
                Add(ImageType.Hotfix, true, "Hotfix", "Fire");
                Add(ImageType.Rectangle, true, "Rectangle", "Analytics", "Detection zone");
                Add(ImageType.Clone, true, "Copy", "Clone item");
                Add(ImageType.Filter, true, "Filter");
                Add(ImageType.Replication, false, null);
                Add(ImageType.Modbus, true, "Modbus", "DI/DO", "IoT");
                Add(ImageType.Onvif, true, "Camera", "Video channel", "ONVIF");
                Add(ImageType.VideoSharing, true, "Video sharing", "Shortcut", "Arrow");
                Add(ImageType.SecurityZone, true, "Zone", "Access control", "Physical security");
                Add(ImageType.SecurityPartition, true, "Partition", "Access control", "Physical security");
                Add(ImageType.SecurityOutput, true, "Digital output", "Access control", "Physical security");
                Add(ImageType.Folder, true, "Folder", "Directory", "Group");
                Add(ImageType.Folders, true, "Folder", "Directory", "Group");
                Add(ImageType.FolderTree, true, "Folder tree", "Directory", "Group");
                Add(ImageType.DefaultFolder, true, "Default folder", "Directory", "Group");
                Add(ImageType.FolderOutline, true, "Shared folder", "Directory", "Group");
                // The blank separator is registered as hidden, so the picker never offers an empty
                // picture.
                Add(ImageType.Separator, false, null);
                Add(ImageType.ScheduledPermission, true, "Scheduled permission", "Timetable", "Clock");
                Add(ImageType.ControlPanel, true, "Control panel", "Dashboard");
                Add(ImageType.ControlPanelGroup, true, "Control panel group");
                Add(ImageType.CrosslinkGroup, true, "Crosslink group");
                Add(ImageType.Pin, true, "Pin");
                Add(ImageType.PinFilled, true, "Pin");
                Add(ImageType.Roi, true, "ROI", "Region of interest", "Analytics");
                Add(ImageType.Escalation, true, "Alarm escalation", "Escalation", "Alarm", "Bookmark");
                // The last ImageType entry. Everything registered after this point uses a literal
                // map-icon id rather than an enum value.
                Add(ImageType.QrCode, false, null);

                // These ids are the bare resource file names used as cache keys by the LoadBitmaps
                // methods, so each description lines up with an embedded picture of that name.
                // IsUiSelectable returns true for any id with the "mapicon" prefix without
                // checking these flags, so for these entries the flag is read only through
                // GetIconDescription.
                Add("mapicon_16_button_barrier_1", true, "Barrier", "LPR", "ANPR");
                Add("mapicon_16_button_barrier_2", true, "Barrier", "LPR", "ANPR");
                Add("mapicon_16_button_bell", true, "Alarm notification", "Alert", "Bell");
                Add("mapicon_16_button_buzzer", true, "Buzzer");
                Add("mapicon_16_button_door_closed", true, "Closed door", "Access control");
                Add("mapicon_16_button_door_opened", true, "Opened door", "Access control");
                Add("mapicon_16_button_eye", true, "Eye", "Visual group");
                Add("mapicon_16_button_gates_closed", true, "Closed gate", "Garage");
                Add("mapicon_16_button_gates_opened", true, "Opened gate", "Garage");
                Add("mapicon_16_button_generic_1", true, "Analog button");
                Add("mapicon_16_button_generic_2", true, "Digital button", "Pause");
                Add("mapicon_16_button_horn", true, "Horn", "Announcement", "Audio");
                Add("mapicon_16_button_mail", true, "Mail", "Email", "Envelope");
                Add("mapicon_16_button_police", true, "Police", "Government", "Cap");
                Add("mapicon_16_button_power", true, "Power button");
                Add("mapicon_16_button_sound", true, "Sound", "Audio", "Alarm");
                Add("mapicon_16_button_start_recording", true, "Start recording", "Circle");
                // This id is exactly the key LoadBitmaps16 derives from a resource named
                // "Garvanex.MapIcons.mapicon_16_camera_1.png". LoadBitmaps32 and LoadBitmaps1632
                // derive the same key from the "mapicon_32" file.
                Add("mapicon_16_camera_1", true, "Bullet camera");
                Add("mapicon_16_camera_10_left", true, "Camera", "Cinema", "Left");
                Add("mapicon_16_camera_10_right", true, "Camera", "Cinema", "Right");
                Add("mapicon_16_camera_11_left", true, "Camera", "Portable", "Left");
                Add("mapicon_16_camera_11_right", true, "Camera", "Portable", "Right");
                Add("mapicon_16_camera_12_left", true, "Camera", "Left", "Custom");
                Add("mapicon_16_camera_12_right", true, "Camera", "Right", "Custom");
                Add("mapicon_16_camera_13", true, "Web camera", "Babycam");
                Add("mapicon_16_camera_2", true, "Bullet camera", "No video", "Video lost");
                Add("mapicon_16_camera_3", true, "Dome camera", "Mini dome", "Motorized");
                Add("mapicon_16_camera_4", true, "Dome camera", "Mini dome", "Motorized");
                Add("mapicon_16_camera_5_left", true, "Bullet camera", "Left");
                Add("mapicon_16_camera_5_right", true, "Bullet camera", "Right");
                Add("mapicon_16_camera_6", true, "Speed dome", "Camera", "Top ", "PTZ");
                Add("mapicon_16_camera_7_left", true, "Speed dome", "Camera", "Left", "PTZ");
                Add("mapicon_16_camera_7_right", true, "Speed dome ", "Camera", "Right", "PTZ");
                Add("mapicon_16_camera_8", true, "Fixed dome", "Camera");
                Add("mapicon_16_camera_9", true, "Fixed dome", "Camera");
                Add("mapicon_16_map_arrow_1_left_bottom", true, "Arrow", "Bottom right");
                Add("mapicon_16_map_arrow_1_left_top", true, "Arrow", "Top right");
                Add("mapicon_16_map_arrow_1_right_bottom", true, "Arrow", "Bottom left");
                Add("mapicon_16_map_arrow_1_right_top", true, "Arrow", "Top left");
                Add("mapicon_16_map_arrow_2_left_bottom", true, "Arrow", "Bottom right");
                Add("mapicon_16_map_arrow_2_left_top", true, "Arrow", "Top right");
                Add("mapicon_16_map_arrow_2_right_bottom", true, "Arrow", "Bottom left");
                Add("mapicon_16_map_arrow_2_right_top", true, "Arrow", "Top left");
                Add("mapicon_16_map_arrow_3_bottom", true, "Arrow", "Bottom");
                Add("mapicon_16_map_arrow_3_left", true, "Arrow", "Left");
                Add("mapicon_16_map_arrow_3_right", true, "Arrow", "Right");
                Add("mapicon_16_map_arrow_3_top", true, "Arrow", "Top");
                Add("mapicon_16_map_arrow_4_bottom", true, "Arrow", "Bottom");
                Add("mapicon_16_map_arrow_4_left", true, "Arrow", "Left");
                Add("mapicon_16_map_arrow_4_right", true, "Arrow", "Right");
                Add("mapicon_16_map_arrow_4_top", true, "Arrow", "Top");
                Add("mapicon_16_map_basement", true, "Basement");
                Add("mapicon_16_map_building_1", true, "Building", "House");
                Add("mapicon_16_map_building_2", true, "Buildings", "Houses");
                Add("mapicon_16_map_building_3", true, "Building", "Government");
                Add("mapicon_16_map_building_4", true, "Building", "Government");
                Add("mapicon_16_map_building_5", true, "Building", "Government");
                Add("mapicon_16_map_building_6", true, "Building", "Government");
                Add("mapicon_16_map_building_7", true, "Buildings", "Houses");
                Add("mapicon_16_map_building_8", true, "Building", "Government");
                Add("mapicon_16_map_building_9", true, "Tower", "Lighthouse", "Building");
                Add("mapicon_16_map_downstairs", true, "Stairs", "Down");
                Add("mapicon_16_map_flag_1", true, "Flag");
                Add("mapicon_16_map_flag_2", true, "Flag");
                Add("mapicon_16_map_house", true, "House", "Building");
                Add("mapicon_16_map_pin_1", true, "Map pin", "Location", "Balloon");
                Add("mapicon_16_map_pin_2", true, "Map pin", "Location", "Balloon");
                Add("mapicon_16_map_road", true, "Road", "Highway", "Street");
                Add("mapicon_16_map_upstairs", true, "Stairs", "Up");
                Add("mapicon_16_aux", true, "Aux", "Contact", "DI/DO");
                Add("mapicon_16_acc", true, "Sensor", "Access control");
                Add("mapicon_16_connect", true, "Connect");
                Add("mapicon_16_ir", true, "Infrared", "Pole ");
                Add("mapicon_16_liftgate", true, "Lift barrier", "Gate");
                Add("mapicon_16_mangate", true, "Gate", "Fence");
                Add("mapicon_16_maxibus", true, "Maxibus");
                Add("mapicon_16_piramid", true, "Sensor");
                Add("mapicon_16_sbr", true, "SBR", "Fan", "Process");
                Add("mapicon_16_sensor", true, "Sensor");
                Add("mapicon_16_slidinggate", true, "Sliding gate");
                Add("mapicon_16_swinggate", true, "Swing gate");
                Add("mapicon_16_ug", true, "Sensor");
                Add("mapicon_16_urut", true, "Sensor");
                Add("mapicon_16_zone", true, "Zone", "Grid");
                Add("mapicon_16_blk", true, "Leica BLK", "Camera", "LiDAR");
                Add("mapicon_16_blk247", true, "Leica BLK247", "Camera", "LiDAR");
                Add("mapicon_16_container_detection", true, "Container detection");
                Add("mapicon_16_dial", true, "Dial", "Telephone");
                Add("mapicon_16_explosion", true, "Explosion", "Detection");
                Add("mapicon_16_face_deterction", true, "Face detection", "Face recognition");
                Add("mapicon_16_face_recognition", true, "Face detection", "Face recognition");
                Add("mapicon_16_fire", true, "Smoke and fire detection", "Fire");
                Add("mapicon_16_gun1", true, "Gun", "Detection");
                Add("mapicon_16_gun_detection", true, "Gun", "Detection");
                Add("mapicon_16_hardhat_detection", true, "Hard hat", "Detection", "PPE");
                Add("mapicon_16_hard_hat", true, "Hard hat", "Detection", "PPE");
                Add("mapicon_16_license_plate", true, "License plate", "Recognition", "ANPR", "LPR");
                Add("mapicon_16_lpr_detection", true, "Car", "Detection", "LPR", "ANPR");
                Add("mapicon_16_object_detection", true, "Object detection", "Aim");
                Add("mapicon_16_radar", true, "Radar", "Satellite");
                Add("mapicon_16_search", true, "Search", "Looking glass");
                Add("mapicon_16_smart_detection", true, "Smart detection", "Person", "Looking glass");
                Add("mapicon_16_smart_parking_detection", true, "Smart parking", "Detection");
                Add("mapicon_16_smart_tracking", true, "Smart tracking", "Detection");
                Add("mapicon_16_smoke", true, "Smoke", "Detection");
                Add("mapicon_16_smoke_and_fire_detection", true, "Smoke and fire detection");
                Add("mapicon_16_temperature", true, "Temperature", "Sensor");
                Add("mapicon_16_train", true, "Train", "Vehicle", "Wagon");
                Add("mapicon_16_water_tap", true, "Water tap");
                Add("mapicon_16_fire_extinguisher", true, "Fire extinguisher");
                Add("mapicon_16_fire_extinguisher2", true, "Fire extinguisher");
                Add("mapicon_16_vehicles_ambulance_side", true, "Ambulance", "Vehicle", "Detection");
                Add("mapicon_16_vehicles_car_front", true, "Car", "Object detection", "LPR", "ANPR");
                Add("mapicon_16_vehicles_car_side", true, "Car", "Object detection", "LPR", "ANPR");
                Add("mapicon_16_vehicles_fire_truck_side", true, "Fire truck", "Object detection", "Vehicle");
                Add("mapicon_16_vehicles_police_car_front", true, "Police car", "Object detection", "Vehicle");
                Add("mapicon_16_vehicles_police_car_side", true, "Police car", "Object detection", "Vehicle");
                Add("mapicon_16_vehicles_school_bus_front", true, "School bus", "Object detection", "Vehicle");
                Add("mapicon_16_vehicles_school_bus_side", true, "School bus", "Object detection", "Vehicle");
                Add("mapicon_16_vehicles_suv_front", true, "SUV car", "Object detection", "Vehicle");
                Add("mapicon_16_vehicles_suv_side", true, "SUV car", "Object detection", "Vehicle");
                Add("mapicon_16_smartaiconnect", true, "Smart AI connect");
                Add("mapicon_16_LANRINIX_Glass_Break", true, "Glass break sensor", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_Hold_Up", true, "Hold up sensor", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_Keypad", true, "Keypad", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_MC", true, "MC ", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_MC_Heavy_Duty", true, "Heavy duty MC", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_PIR_360", true, "360 degree PIR sensor", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_PIR_Sensor", true, "PIR sensor", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_Siren", true, "Siren", "Access control", "Intruder alarm system", "Fire alarm system");
                Add("mapicon_16_LANRINIX_VVS", true, "VVS", "Access control", "Intruder alarm system", "Fire alarm system");
            }

            /// <summary>
            /// Lets the constructor register enum entries by converting them with GetId, the same
            /// conversion the bitmap loaders use, so a description's id always matches its cache
            /// key.
            /// </summary>
            private void Add(ImageType imageType, bool selectable, string? name = null, params string[] keywords)
            {
                // For example, ImageType.Organization becomes "_" followed by its enum number, and
                // that string is passed on unchanged.
                var id = GetId(imageType);
                Add(id, selectable, name, keywords);
            }

            /// <summary>
            /// The single place where entries are created; the enum overload funnels through here.
            /// The keywords array is stored as passed in, and because every call above uses params,
            /// each entry gets its own array.
            /// </summary>
            private void Add(string id, bool selectable, string? name = null, params string[] keywords)
            {
                // A second registration of the same id is silently dropped instead of throwing.
                if (!IconDescriptions.ContainsKey(id))
                    IconDescriptions.Add(id, new IconInfo { Id = id, Name = name, Keywords = keywords, IsSelectable = selectable });
            }
        }
    }
}
