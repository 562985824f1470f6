/*
 * Describes one parameter of a security action: titles, a token, a description, a
 * SecurityActionParameterTypes type and flags, with no validation on set.
 */
namespace CentralServer
{
	public class SecurityActionParameter
	{
		private string _title;
		private string _customTitle;
		/// <summary>
		/// SecurityActionParameterValue also carries a Token; nothing here links the two.
		/// </summary>
		private string _token;
		private string _description;
		private SecurityActionParameterTypes _type;
		private SecurityActionParameterFlags _flags;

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
		
		public SecurityActionParameterTypes Type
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
		
		public SecurityActionParameterFlags Flags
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

		/// <summary>
		/// Strings start null and Type and Flags at their enum zero values.
		/// </summary>
		public SecurityActionParameter()
		{
		}
	}
}
