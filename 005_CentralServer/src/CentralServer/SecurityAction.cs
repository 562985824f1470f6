/*
 * Describes a security action as titles, a token, an internal id, a ResourceType, flags and a list
 * of parameter strings; every member is a plain get/set pair.
 */
namespace CentralServer
{
	using System.Collections.Generic;

	public class SecurityAction
	{
		private string _title;
		/// <summary>
		/// Stored beside Title; nothing here picks one over the other.
		/// </summary>
		private string _customTitle;
		private string _token;
		private string _internalId;
		private ResourceType _type;
		private SecurityActionFlags _flags;
		/// <summary>
		/// Left null by the constructor, unlike the lists in SecurityDefinitions, so check it
		/// before adding.
		/// </summary>
		private List<string> _params;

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
		
		public string CustomTitle
		{
			get
			{
				return this._customTitle;
			}
			set
			{
				this._customTitle = value;
			}
		}
		
		public string Token
		{
			get
			{
				return this._token;
			}
			set
			{
				this._token = value;
			}
		}
		
		public string InternalId
		{
			get
			{
				return this._internalId;
			}
			set
			{
				this._internalId = value;
			}
		}
		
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
		
		public SecurityActionFlags Flags
		{
			get
			{
				return this._flags;
			}
			set
			{
				this._flags = value;
			}
		}
		
		public List<string> Params
		{
			get
			{
				return this._params;
			}
			set
			{
				this._params = value;
			}
		}

		public SecurityAction()
		{
		}
	}
}
