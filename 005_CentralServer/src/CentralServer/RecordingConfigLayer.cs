/*
 * Sets the object type to RecordingGroup for every subclass.
 */
using VMS.Shared;

namespace CentralServer
{
    public abstract class RecordingConfigLayer : ConfigResourceBase
    {
        public RecordingConfigLayer() : base(OBJECT_TYPE.RecordingGroup) { }
    }
}
