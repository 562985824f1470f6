/*
 * Exposes a GSM modem's settings by reading and writing fixed offsets in the native CGsmModemData
 * record that NativeObjectBase allocates and owns. Scalar settings are read and written in place.
 * GetCustomCommands walks a native array of 16-byte entries and copies each one into a managed
 * CustomCommand, so edits to the returned list never reach the native data.
 */
using System.Collections.Generic;

namespace CentralServer
{
    /// <summary>Модемы.</summary>
    public class GsmModem : EnableableModemBase
    {
        public unsafe int ServerId
        {
            get => *(int*)((long)m_pData + 28L);
            set => *(int*)((long)m_pData + 28L) = value;
        }


        /// <summary>
        /// The cast does not check the value, so anything other than 1 or 2 comes back as an
        /// undefined SmsModes member.
        /// </summary>
        public unsafe GsmModem.SmsModes SmsMode
        {
            get => (SmsModes)(*(int*)((long)m_pData + 60L));
            set => *(int*)((long)m_pData + 60L) = (int)value;
        }


        public unsafe GsmModem.SmsEncodings SmsEncoding
        {
            get
            {
                SmsEncodings result = (SmsEncodings)(*(int*)((long)m_pData + 56L));
                return result;
            }
            set => *(int*)((long)m_pData + 56L) = (int)value;
        }

        public unsafe DataSourceComPortConfig GetComPortConfig()
        {
            return new DataSourceComPortConfig((CComPortConfigData*)((long)m_pData + 36L));
        }

        public unsafe List<CustomCommand> GetCustomCommands()
        {
            List<CustomCommand> list = new List<CustomCommand>();
            // The list header sits at offset 64: its first field points to the entry array, and
            // the int at offset 4 holds the entry count.
            NativeLists.NativeCommandList* commands = (NativeLists.NativeCommandList*)((long)m_pData + 64L);
            uint index = 0u;
            uint count = (uint)(*(int*)((long)commands + 4L));
            int offset = 0;
            while (index != count)
            {
                if (index >= (uint)(*(int*)((long)commands + 4L)))
                {
                    // If the list shrinks during the walk, an error is raised through ThrowHResult and the
                    // loop stops with what it has collected so far.
                    Module1.ThrowHResult(-2147024809);
                    break;
                }

                // Entries are 16 bytes wide, so offset equals index * 16; the third entry (index
                // 2) starts 32 bytes in.
                CGsmModemData.CCustomCommand* ptr = (CGsmModemData.CCustomCommand*)(*(byte**)commands + offset);
                CustomCommand customCommand = new CustomCommand();

                // The entry layout assumes 4-byte pointers: command text pointer at 0, answer
                // timeout at 4, pause at 8 and the critical flag byte at 12, where any non-zero
                // byte means critical.
                string command = new string(*(char**)ptr);
                customCommand.Command = command;
                customCommand.IsCritical = (*(byte*)((long)ptr + 12L) != 0);
                customCommand.PauseMs = *(int*)((long)ptr + 8L);
                customCommand.AnswerTimeoutMs = *(int*)((long)ptr + 4L);
                list.Add(customCommand);
                index++;
                offset += 16;
            }
            return list;
        }

        public class CustomCommand
        {
            private string _Command;
            private int _AnswerTimeoutMs;
            private int _PauseMs;
            private bool _IsCritical;

            public string Command
            {
                get => _Command;
                set => _Command = value;
            }
            public int AnswerTimeoutMs
            {
                get => _AnswerTimeoutMs;
                set => _AnswerTimeoutMs = value;
            }
            public int PauseMs
            {
                get => _PauseMs;
                set => _PauseMs = value;
            }
            public bool IsCritical
            {
                get => _IsCritical;
                set => _IsCritical = value;
            }
        }

        /// <summary>
        /// Both enums are stored as ints in the native record: Text is 1 and Pdu 2, and likewise
        /// Ascii is 1 and Ucs2 2 below.
        /// </summary>
        public enum SmsModes
        {
            Text = 1,
            Pdu
        }

        public enum SmsEncodings
        {
            Ascii = 1,
            Ucs2
        }
    }
}
