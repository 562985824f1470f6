/*
 * Defines a handler contract that receives an integer result and begin/end times.
 */
using System;

namespace Quanelin
{
    public interface IManagedIntervalStreamReaderHandler
    {
        void OnSeekCompleted(int result, DateTime beginTime, DateTime endTime);
    }
}
