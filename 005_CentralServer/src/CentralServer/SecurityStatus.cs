/*
 * Describes a security status: titles, token, internal id, ResourceType, flags, a bit index and an
 * AccessControlSeverities severity; every setter stores its value unchecked.
 */
namespace CentralServer
{
	public class SecurityStatus
	{
		private string _title;
		private string _customTitle;
		private string _token;
		private string _internalId;
		private ResourceType _type;
		private SecurityStatusFlags _flags;
		/// <summary>
		/// Any int, including a negative one, is stored; no range is enforced here.
		/// </summary>
		private int _bitIndex;
		private AccessControlSeverities _severity;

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
		
		public SecurityStatusFlags Flags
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
		
		public int BitIndex
		{
			get
			{
				return this._bitIndex;
			}
			set
			{
				this._bitIndex = value;
			}
		}
		
		public AccessControlSeverities Severity
		{
			get
			{
				return this._severity;
			}
			set
			{
				this._severity = value;
			}
		}

		/// <summary>
		/// Leaves strings null, BitIndex 0 and the enum members at their zero values, so by
		/// BitIndex alone a new status looks the same as one set to bit 0.
		/// </summary>
		public SecurityStatus()
		{
		}
	}
}
