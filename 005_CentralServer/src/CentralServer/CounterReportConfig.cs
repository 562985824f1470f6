/*
 * Builds a managed list of counters, each a channel id, a device counter id and a name, from a
 * native report configuration block, or starts empty when made without one. The native constructor
 * walks the block's counter array once and copies each entry, so later changes to the list leave
 * the native data as it was.
 */
using System.Collections.Generic;

namespace CentralServer;

public class CounterReportConfig : ReportConfigBase
{
    public class Counter
    {
        private int _ChannelId;

        private int _DeviceCounterId;

        private string _Name;

        public int ChannelId
        {
            get
            {
                return _ChannelId;
            }
            set
            {
                _ChannelId = value;
            }
        }

        public int DeviceCounterId
        {
            get
            {
                return _DeviceCounterId;
            }
            set
            {
                _DeviceCounterId = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
    }

    private List<Counter> _Counters;

    public List<Counter> Counters
    {
        get
        {
            return _Counters;
        }
        set
        {
            _Counters = value;
        }
    }

    internal unsafe CounterReportConfig(CCounterReportConfigData* Data)
        : base((CReportConfigDataBase*)Data)
    {
        // The counter count sits four bytes after the array pointer at offset 48; with a count of
        // zero the loop never runs and the list stays empty.
        _Counters = new List<Counter>();
        uint num = 0u;
        uint count = (uint)(*(int*)((byte*)Data + 48 + 4));
        int num2 = 0;
        while (num != count)
        {
            if (num >= (uint)(*(int*)((byte*)Data + 48 + 4)))
            {
                Module1.AtlThrow(-2147024809);
                break;
            }
            // Entries are 12 bytes apart behind a 32-bit pointer, so the third counter (num 2)
            // starts at byte 24 of the array.
            CCounterReportConfigData.CCounter* ptr = (CCounterReportConfigData.CCounter*)((byte*)(*(int*)((byte*)Data + 48)) + num2);
            Counter counter = new Counter();
            // The name is a null-terminated wide string whose pointer is at entry offset 8, copied
            // into a new managed string; the two ids come from offsets 0 and 4.
            char* value = (char*)(*(int*)((byte*)ptr + 8));
            counter.Name = new string(value);
            counter.ChannelId = *(int*)ptr;
            counter.DeviceCounterId = *(int*)((byte*)ptr + 4);
            _Counters.Add(counter);
            num++;
            num2 += 12;
        }
    }

    public CounterReportConfig()
    {
        _Counters = new List<Counter>();
    }
}
