/*
 * Holds a user's permission list, the permitted object types and a flag for seeing all folders.
 */
using System.Collections.Generic;

namespace CentralServer
{
	public class UserPrivileges
	{
		private List<AdminPermissions> _permissions;
		private List<CSObjectTypes> _permittedObjectTypes;
		private bool _allFoldersVisible;

		public List<AdminPermissions> Permissions
		{
			get
			{
				return this._permissions;
			}
			set
			{
				this._permissions = value;
			}
		}
		
		public List<CSObjectTypes> PermittedObjectTypes
		{
			get
			{
				return this._permittedObjectTypes;
			}
			set
			{
				this._permittedObjectTypes = value;
			}
		}
		
		public bool AllFoldersVisible
		{
			get
			{
				return this._allFoldersVisible;
			}
			set
			{
				this._allFoldersVisible = value;
			}
		}

		/// <summary>
		/// Unlike SecurityDefinitions, both lists start null here, so callers must assign them
		/// before adding.
		/// </summary>
		public UserPrivileges()
		{
		}
	}
}
