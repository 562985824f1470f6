/*
 * Receives added, updated and removed resources and added or removed parent-child relations by
 * identifier, alongside BeginUpdate and EndUpdate.
 */
namespace VELMERIX.Application.Services.Resources {
    public interface IUpdateResourceFilter {

		void BeginUpdate();

		void EndUpdate();

		void AddResource(IResource resource);

		void UpdateResource(IResource resource);

		void RemoveResource(IResource resource);

		void AddRelation(int parent, int child);

		void RemoveRelation(int parent, int child);
	}
}
