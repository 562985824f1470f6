/*
 * Resolver contract that maps one contract object to another, both typed as object.
 */
namespace VELMERIX.Application.Services.Resources
{
    public interface IVisualGroupChildContractResolver
    {
        object Resolve(object contract);
    }
}
