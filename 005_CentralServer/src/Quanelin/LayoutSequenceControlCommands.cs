/*
 * Layout sequence commands: Pause is 1 and Resume is 2; zero is unnamed.
 */
namespace Quanelin
{
    public enum LayoutSequenceControlCommands
    {
        Pause = 0x01,
        Resume = 0x02
    }
}
