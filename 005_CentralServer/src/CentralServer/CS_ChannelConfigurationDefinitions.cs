/*
 * Managed models of what a channel can be configured with: audio and digital inputs, variables,
 * actions, video analytics rule definitions, and a container that gathers lists of them. The two
 * native constructors copy fields out of a native record once, so later changes to these objects
 * touch only managed memory and never write back. ChannelConfigurationDefinitions is a plain
 * holder with one list or string per kind of definition, and its DefinitionFlags enum has members
 * that parallel those properties. Nothing in these classes reads the flags or fills the lists
 * itself.
 */
using System;
using System.Collections.Generic;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Adds an audio type and an owning channel id to the inherited string title and id pair.
    /// </summary>
    public class ChannelAudioInput : TitleIdPair
    {
        /// <summary>Reads the native audio input (id and title texts, type); the channel is the audio source's.</summary>
        internal unsafe ChannelAudioInput(CChannelAudioInputData* Data, Int32 nChannelId)
            : base(Data->Title, Data->Id)
        {
            // Type and channel id live only in managed fields, so setting them later changes this
            // object and not the native record it was read from.
            m_Type = Data->Type;
            m_nChannelId = nChannelId;
        }

        AudioInputType m_Type;

        public AudioInputType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        Int32 m_nChannelId;

        public Int32 ChannelId
        {
            get
            {
                return m_nChannelId;
            }
            set
            {
                m_nChannelId = value;
            }
        }
    }

    /// <summary>
    /// Adds two booleans to the inherited title and id pair; both are false unless the native
    /// constructor or a setter sets them.
    /// </summary>
    public class ChannelDigitalInput : TitleIdPair
    {
        /// <summary>
        /// Leaves Title and Id null and both flags false, for callers that fill the object through
        /// its setters.
        /// </summary>
        public ChannelDigitalInput()
        {
        }

        /// <summary>
        /// Reads the 16-byte native input record as its copy does: the id and title strings at 0
        /// and 4, the enabled flag at 8 and the state support flag at 12.
        /// </summary>
        internal unsafe ChannelDigitalInput(CChannelDigitalInputData* Data)
            : base(*(char**)((byte*)Data + 4), *(char**)Data)
        {
            // Any nonzero 32-bit word reads as true, so 1 and 0xFF both give true and only 0 gives
            // false.
            m_bEnabled = *(int*)((byte*)Data + 8) != 0;
            m_bStateSupported = *(int*)((byte*)Data + 12) != 0;
        }

        Boolean m_bEnabled;

        public Boolean IsEnabled
        {
            get
            {
                return m_bEnabled;
            }
            set
            {
                m_bEnabled = value;
            }
        }

        Boolean m_bStateSupported;

        public Boolean IsStateSupported
        {
            get
            {
                return m_bStateSupported;
            }
            set
            {
                m_bStateSupported = value;
            }
        }
    }

    /// <summary>
    /// Has no native constructor; Title, Id and ValueType are set only through setters, and
    /// ValueType starts at the enum's zero value.
    /// </summary>
    public class ChannelVariable : TitleIdPair
    {
        VariableValueTypes m_ValueType;

        public VariableValueTypes ValueType
        {
            get
            {
                return m_ValueType;
            }
            set
            {
                m_ValueType = value;
            }
        }
    }

    /// <summary>
    /// Parameter and Flags are independent here; nothing checks that Parameter is set when
    /// HasParameter is on.
    /// </summary>
    public class ChannelAction : TitleIdPair
    {
        String m_Parameter;

        public String Parameter
        {
            get
            {
                return m_Parameter;
            }
            set
            {
                m_Parameter = value;
            }
        }

        [Flags]
        public enum ActionFlags
        {
            None = 0,
            HasParameter = 1
        }

        /// <summary>
        /// A public field rather than a property, starting at None (0).
        /// </summary>
        public ActionFlags Flags;
    }

    /// <summary>
    /// Does not derive from TitleIdPair but carries the same string Title and Id shape.
    /// </summary>
    public class VcaRuleDef
    {
        String m_Title;

        public String Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        String m_Id;

        public String Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        /// <summary>
        /// Only Unsupported (1) is defined, so a fresh VcaRuleDef has Flags 0, an unnamed value
        /// meaning no flag is set.
        /// </summary>
        [Flags]
        public enum RuleFlags
        {
            Unsupported = 1
        }

        RuleFlags m_Flags;

        public RuleFlags Flags
        {
            get
            {
                return m_Flags;
            }
            set
            {
                m_Flags = value;
            }
        }
    }

    public class ChannelConfigurationDefinitions
    {
        /// <summary>
        /// Each member is a distinct bit so they combine, for example AudioInput | DigitalInput is
        /// 3; the values 16 and 64 are not defined.
        /// </summary>
        [Flags]
        public enum DefinitionFlags
        {
            AudioInput = 1,
            DigitalInput = 2,
            DigitalOutput = 4,
            DigitalOutputState = 8,
            Configuration = 32,
            DigitalInputState = 128,
            VcaCounter = 256,
            Variable = 512,
            Action = 1024,
            Event = 2048
        }

        /// <summary>
        /// No field is initialized, so every list and the Configuration string stay null until a
        /// setter assigns them; callers must assign a list before adding to it.
        /// </summary>
        List<ChannelAudioInput> m_AudioInputs;
        List<ChannelDigitalInput> m_DigitalInputs;
        List<DeviceDigitalOutput> m_DigitalOutputs;
        String m_Configuration;
        /// <summary>
        /// Digital input and output states share the DeviceDigitalState type and are kept in two
        /// separate lists.
        /// </summary>
        List<DeviceDigitalState> m_DigitalInputStates;
        List<DeviceDigitalState> m_DigitalOutputStates;
        List<ChannelVcaCounter> m_VcaCounters;
        List<ChannelVariable> m_Variables;
        List<ChannelAction> m_Actions;
        List<ChannelEventDef> m_Events;

        public List<ChannelAudioInput> AudioInputs
        {
            get
            {
                return m_AudioInputs;
            }
            set
            {
                m_AudioInputs = value;
            }
        }

        public List<ChannelDigitalInput> DigitalInputs
        {
            get
            {
                return m_DigitalInputs;
            }
            set
            {
                m_DigitalInputs = value;
            }
        }

        public List<DeviceDigitalOutput> DigitalOutputs
        {
            get
            {
                return m_DigitalOutputs;
            }
            set
            {
                m_DigitalOutputs = value;
            }
        }

        public String Configuration
        {
            get
            {
                return m_Configuration;
            }
            set
            {
                m_Configuration = value;
            }
        }

        public List<DeviceDigitalState> DigitalInputStates
        {
            get
            {
                return m_DigitalInputStates;
            }
            set
            {
                m_DigitalInputStates = value;
            }
        }

        public List<DeviceDigitalState> DigitalOutputStates
        {
            get
            {
                return m_DigitalOutputStates;
            }
            set
            {
                m_DigitalOutputStates = value;
            }
        }

        public List<ChannelVcaCounter> VcaCounters
        {
            get
            {
                return m_VcaCounters;
            }
            set
            {
                m_VcaCounters = value;
            }
        }

        public List<ChannelVariable> Variables
        {
            get
            {
                return m_Variables;
            }
            set
            {
                m_Variables = value;
            }
        }

        public List<ChannelAction> Actions
        {
            get
            {
                return m_Actions;
            }
            set
            {
                m_Actions = value;
            }
        }

        public List<ChannelEventDef> Events
        {
            get
            {
                return m_Events;
            }
            set
            {
                m_Events = value;
            }
        }
    }
}
