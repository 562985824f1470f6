/*
 * Visual group kinds with gapped explicit values; None is -1 and Default is zero.
 */
namespace VELMERIX.Application.Services.Resources
{
    public enum VisualGroupType
    {
        None = -1,
        Default = 0,
        Local = 50,
        Layouts = 100,
        LayoutSequences = 101,
        OrphanArchiveTracks = 150,
        ExternalServiceGroup = 200
    }
}
