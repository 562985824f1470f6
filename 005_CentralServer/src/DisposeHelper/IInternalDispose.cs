/*
 * Internal contract exposing a single parameterless InternalDispose method to implementing types.
 */
namespace DisposeHelper
{
    internal interface IInternalDispose
    {
        void InternalDispose();
    }
}
