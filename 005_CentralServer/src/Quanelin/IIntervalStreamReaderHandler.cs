/*
 * Callback for a finished seek, with its int result and a begin and end time.
 */
using System;

namespace Quanelin
{
    public interface IIntervalStreamReaderHandler
    {
        void OnSeekCompleted(int result, DateTime beginTime, DateTime endTime);
    }
}
