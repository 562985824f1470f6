/*
 * Sets the object type to RecordingProfile for every subclass.
 */
using VMS.Shared;

namespace CentralServer
{
    public abstract class RecordingProfileLayer : ProfileResourceBase
    {
        public RecordingProfileLayer() : base(OBJECT_TYPE.RecordingProfile) { }
    }
}
