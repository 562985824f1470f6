/*
 * Holds a ResourceType with a title and a system id string, all stored unchecked.
 */
namespace CentralServer
{
	public class SecurityItemRaw
	{
		private ResourceType _type;
		private string _title;
		private string _systemId;

		public ResourceType Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		
		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}
		
		public string SystemId
		{
			get
			{
				return this._systemId;
			}
			set
			{
				this._systemId = value;
			}
		}

		public SecurityItemRaw(ResourceType type)
		{
			this._type = type;
		}

		/// <summary>
		/// Leaves Type at its enum zero value; the other constructor sets only Type.
		/// </summary>
		public SecurityItemRaw()
		{
		}
	}
}
