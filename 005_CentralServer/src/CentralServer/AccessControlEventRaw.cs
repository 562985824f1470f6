/*
 * Mutable holder pairing a ResourceType with a code string and a description; every accessor
 * stores or returns its field unchanged, without checks.
 */
namespace CentralServer
{
	public class AccessControlEventRaw
	{
		private ResourceType _type;
		private string _codeString;
		private string _description;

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
		
		public string CodeString
		{
			get
			{
				return this._codeString;
			}
			set
			{
				this._codeString = value;
			}
		}
		
		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}

		public AccessControlEventRaw(ResourceType type)
		{
			this._type = type;
		}

		/// <summary>
		/// Leaves Type at its enum zero value and both strings null.
		/// </summary>
		public AccessControlEventRaw()
		{
		}
	}
}
