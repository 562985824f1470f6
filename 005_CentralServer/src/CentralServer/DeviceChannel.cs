/*
 * Exposes one channel record, reached through the unmanaged pointer m_pData, as typed properties
 * and config objects. Each property reads or writes a field of the record directly and converts
 * between stored ints and enums or bools. Nothing is cached, so a read sees any change already
 * made to the record. The POS overlay and dewarp settings are copied out into new objects by the
 * Get methods and written back field by field by the Set methods, so editing a returned object
 * changes nothing until the matching Set is called. The audio and digital inputs are returned as
 * wrappers built from addresses inside the record.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows;

namespace CentralServer
{
    /// <summary>
    /// Represents a unit of stream
    /// </summary>
    public unsafe class DeviceChannel : DeviceEntry
    {
        /// <summary>
        /// Tags the entry as a channel by passing CSObjectTypes.Channel, cast to OBJECT_TYPE, to
        /// the base constructor.
        /// </summary>
        public DeviceChannel()
            : base((OBJECT_TYPE)CSObjectTypes.Channel)
        {
        }

        /// <summary>
        /// Bit flags stored as an int in the record's ChannelFlags field; the values can be
        /// combined, and None means no bit is set.
        /// </summary>
        [Flags]
        public enum ChannelFlag
        {
            None = 0,
            PassiveMode = 0x00000001,
            KeepServiceConnection = 0x00000002,
        };

        /// <summary>
        /// Holds engine bits and metadata-source bits in one int. Engines gathers only the four
        /// engine bits (0x02 | 0x20 | 0x40 | 0x80 = 0xE2) and masks SelectedVideoAnalyticsEngines.
        /// </summary>
        [Flags]
        public enum VideoAnalyticsFlags
        {
            None = 0,
            TensorFlowEngineEnabled = 0x00000002,
            OnnxEngineEnabled = 0x00000080,
            EnotEngineEnabled = 0x00000020,
            TensorFlowLiteEngineEnabled = 0x00000040,
            CameraMetadataEnabled = 0x00000004,
            ExtenalMetadataEnabled = 0x00000008,
            ExternalServiceMetadataEnabled = 0x00000010,
            Engines = OnnxEngineEnabled | EnotEngineEnabled | TensorFlowEngineEnabled | TensorFlowLiteEngineEnabled,
        }
        public int Index
        {
            get
            {
                return m_pData->Index;
            }
            set { m_pData->Index = value; }
        }
        /// <summary>
        /// Read-only; builds a new string from the record's IndexData characters on every read.
        /// </summary>
        public string IndexData
        {
            get
            {
                return new string(m_pData->IndexData);
            }
        }
        public int DeviceModelId
        {
            get
            {
                return m_pData->DeviceModelId;
            }
        }
        public int SubstreamRecordingGroupId
        {
            get
            {
                return m_pData->SubstreamRecordingGroupId;
            }
            set { m_pData->SubstreamRecordingGroupId = value; }
        }
        public int EdgeStreamRecordingGroupId
        {
            get
            {
                return m_pData->EdgeStreamRecordingGroupId;
            }
            set { m_pData->EdgeStreamRecordingGroupId = value; }
        }
        public int ReplicationChannelId
        {
            get
            {
                return m_pData->ReplicationChannelId;
            }
            set { m_pData->ReplicationChannelId = value; }
        }
        public MotionDetectorModes MDMode
        {
            get
            {
                return (MotionDetectorModes)m_pData->MDMode;
            }
            set { m_pData->MDMode = (int)value; }
        }
        /// <summary>
        /// Stored as an int: any nonzero value reads as true, and the setter writes 1 or 0.
        /// </summary>
        public bool MDUseLowResolutionStream
        {
            get
            {
                return m_pData->MDUseLowResolutionStream != 0;
            }
            set { m_pData->MDUseLowResolutionStream = value ? 1 : 0; }
        }
        public int MDMinimalFrameInterval
        {
            get
            {
                return m_pData->MDMinimalFrameInterval;
            }
            set { m_pData->MDMinimalFrameInterval = value; }
        }
        public int MDSensitivity
        {
            get
            {
                return m_pData->MDSensitivity;
            }
            set { m_pData->MDSensitivity = value; }
        }
        /// <summary>
        /// The same int-backed boolean as MDUseLowResolutionStream: nonzero reads as true, and the
        /// setter stores 1 or 0.
        /// </summary>
        public bool UseNewEngine
        {
            get
            {
                return m_pData->UseNewEngine != 0;
            }
            set { m_pData->UseNewEngine = value ? 1 : 0; }
        }
        public VideoAnalyticsFlags VideoAnalyticsEnabled
        {
            get
            {
                return (VideoAnalyticsFlags)m_pData->VideoAnalyticsEnabled;
            }
            set { m_pData->VideoAnalyticsEnabled = (int)value; }
        }
        public VideoAnalyticsFlags SelectedVideoAnalyticsEngines
        {
            get
            {
                return (VideoAnalyticsFlags)m_pData->SelectedVideoAnalyticsEngines;
            }
            // Only engine bits are stored. For example, setting OnnxEngineEnabled |
            // CameraMetadataEnabled (0x84) keeps 0x80. The getter does not mask, so it returns
            // whatever bits the record holds.
            set { m_pData->SelectedVideoAnalyticsEngines = (int)(value & VideoAnalyticsFlags.Engines); }
        }
        public ChannelFlag ChannelFlags
        {
            get
            {
                return (ChannelFlag)m_pData->ChannelFlags;
            }
            set { m_pData->ChannelFlags = (int)value; }
        }
        public string VideoAnalyticsConfig
        {
            get
            {
                return new string(m_pData->VideoAnalyticsConfig);
            }
        }
        public int SubStreamStorageId
        {
            get
            {
                return m_pData->SubStreamStorageId;
            }
            set { m_pData->SubStreamStorageId = value; }
        }
        public RecordingStreamTypes SubStreamStorageStreamTypes
        {
            get
            {
                return (RecordingStreamTypes)m_pData->SubStreamStorageStreamTypes;
            }
            set { m_pData->SubStreamStorageStreamTypes = (int)value; }
        }
        public int EdgeStreamStorageId
        {
            get
            {
                return m_pData->EdgeStreamStorageId;
            }
            set { m_pData->EdgeStreamStorageId = value; }
        }
        public int VideoLostTime
        {
            get
            {
                return m_pData->VideoLostTime;
            }
            set { m_pData->VideoLostTime = value; }
        }
        public int AudioSourceId
        {
            get
            {
                return m_pData->AudioSourceId;
            }
        }
        public int DataSourceId
        {
            get
            {
                return m_pData->DataSourceId;
            }
            set { m_pData->DataSourceId = value; }
        }
        public string ConfigurationData
        {
            get
            {
                return new string(m_pData->ConfigurationData);
            }
        }
        /// <summary>
        /// True when ReplicationChannelId is above 0 or DeviceModelId is 1 or 6139. For example,
        /// ReplicationChannelId 0 with DeviceModelId 5 gives false.
        /// </summary>
        public bool IsReplication
        {
            get
            {
                var f = m_pData;
                return f->ReplicationChannelId > 0 || f->DeviceModelId == 1 || f->DeviceModelId == 6139;
            }
        }
        /// <summary>
        /// Returns a new object filled from the record. The rectangle comes from the stored X, Y, W
        /// and H, and the WPF Rect constructor throws if the stored width or height is negative.
        /// </summary>
        public PosOverlayConfig GetPosOverlayConfig()
        {
            var c = new PosOverlayConfig();
            c.LineCount = this.m_pData->PosOverlayLineCount;
            c.LineTimeout = this.m_pData->PosOverlayLineTimeout;
            c.ArgbColor = (int)this.m_pData->PosOverlayArgbColor;
            c.Rect = new Rect(this.m_pData->PosOverlayX, this.m_pData->PosOverlayY, this.m_pData->PosOverlayW, this.m_pData->PosOverlayH);
            return c;
        }
        /// <summary>
        /// Writes every overlay field back into the record, and the color is cast to int before it
        /// is stored.
        /// </summary>
        public void SetPosOverlayConfig(PosOverlayConfig config)
        {
            this.m_pData->PosOverlayLineCount = config.LineCount;
            this.m_pData->PosOverlayLineTimeout = config.LineTimeout;
            this.m_pData->PosOverlayArgbColor = (int)config.ArgbColor;
            this.m_pData->PosOverlayX = config.Rect.X;
            this.m_pData->PosOverlayY = config.Rect.Y;
            this.m_pData->PosOverlayW = config.Rect.Width;
            this.m_pData->PosOverlayH = config.Rect.Height;
        }

        /// <summary>
        /// Works like GetPosOverlayConfig. The stored ints are cast to DewarpTypes and MountTypes
        /// without a range check, so an unknown number comes back as an unnamed enum value.
        /// </summary>
        public DewarpConfig GetDewarpConfig()
        {
            var c = new DewarpConfig();
            c.Type = (DewarpTypes)this.m_pData->DewarpType;
            c.MountType = (MountTypes)this.m_pData->DewarpMountType;
            c.LensType = this.m_pData->DewarpLensType;
            c.Position = new Rect(this.m_pData->DewarpX, this.m_pData->DewarpY, this.m_pData->DewarpW, this.m_pData->DewarpH);
            return c;
        }
        /// <summary>
        /// Stores the enum values as their ints and the rectangle as four separate fields.
        /// </summary>
        public void SetDewarpConfig(DewarpConfig config)
        {
            this.m_pData->DewarpType = (int)config.Type; 
            this.m_pData->DewarpMountType = (int)config.MountType;
            this.m_pData->DewarpLensType = config.LensType;
            this.m_pData->DewarpX = config.Position.X;
            this.m_pData->DewarpY = config.Position.Y;
            this.m_pData->DewarpW = config.Position.Width;
            this.m_pData->DewarpH = config.Position.Height;
        }

        /// <summary>
        /// The wrapper is given the address of the Input field inside this record, not a copy,
        /// together with the record's AudioSourceId.
        /// </summary>
        public ChannelAudioInput GetAudioInput()
        {
            var s = m_pData;
            return new ChannelAudioInput(&s->Input, s->AudioSourceId);
        }

        /// <summary>
        /// Walks the record's DigitalInputs block by pointer, from Data up to Data + Count, and
        /// wraps each element's address. For example, Count 3 gives wrappers for Data, Data + 1 and
        /// Data + 2, and Count 0 gives an empty list. A new list is built on each call.
        /// </summary>
        public List<ChannelDigitalInput> GetDigitalInputs()
        {
            
            var i = new List<ChannelDigitalInput>();
            var g = &this.m_pData->DigitalInputs;
            for (var p = g->Data; p != g->Data + g->Count; p++)
            {
                i.Add(new ChannelDigitalInput(p));
            }

            return i;
        }
    }
}
