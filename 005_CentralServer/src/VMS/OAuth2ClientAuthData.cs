/*
 * Carries one OAuth2 provider's sign-in details as plain get/set properties. The internal
 * constructor fills every field from a native record laid out in 4-byte steps: ints at offsets 0,
 * 8 and 12, and string pointers at 4, 16, 20 and 24, each copied into a new managed string.
 */
using OAuth2ProviderType = CentralServer.OAuth2AuthProvider.ProviderTypes;
using OAuth2AuthGrantType = CentralServer.OAuth2AuthProvider.GrantTypes;

namespace VMS
{
    public partial class OAuth2ClientAuthData
	{
		private int _providerId;

		private string _providerName;

		private OAuth2ProviderType _providerType;

		private OAuth2AuthGrantType _grantType;

		private string _authUrl;

		private string _callbackUrl;

		private string _state;

		public int ProviderId
		{
			get
			{
				return _providerId;
			}
			set
			{
				_providerId = value;
			}
		}

		public string ProviderName
		{
			get
			{
				return _providerName;
			}
			set
			{
				_providerName = value;
			}
		}

		public OAuth2ProviderType ProviderType
		{
			get
			{
				return _providerType;
			}
			set
			{
				_providerType = value;
			}
		}

		public OAuth2AuthGrantType GrantType
		{
			get
			{
				return _grantType;
			}
			set
			{
				_grantType = value;
			}
		}

		public string AuthUrl
		{
			get
			{
				return _authUrl;
			}
			set
			{
				_authUrl = value;
			}
		}

		public string CallbackUrl
		{
			get
			{
				return _callbackUrl;
			}
			set
			{
				_callbackUrl = value;
			}
		}

		public string State
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}

		/// <summary>
		/// Pointer fields also step by 4 bytes, so this layout matches a native record with 4-byte
		/// pointers; strings are copied here, so later changes to the record are not seen.
		/// </summary>
		internal unsafe OAuth2ClientAuthData(ClientSessions.COAuth2ClientAuthData* Data)
		{
			char* pString;
			_providerId = *(int*)Data;
			byte* ptr = (byte*)Data + 4;
			pString = *(char**)ptr;
			_providerName = new string(pString);
			// Enum fields are cast from raw ints with no range check, so an unknown native value
			// passes through as an undefined enum value.
			_providerType = (OAuth2ProviderType)(*(int*)((byte*)Data + 8));
			_grantType = (OAuth2AuthGrantType)(*(int*)((byte*)Data + 12));
			ptr = (byte*)Data + 16;
			pString = *(char**)ptr;
			_authUrl = new string(pString);
			ptr = (byte*)Data + 20;
			pString = *(char**)ptr;
			_callbackUrl = new string(pString);
			ptr = (byte*)Data + 24;
			pString = *(char**)ptr;
			_state = new string(pString);
		}

		/// <summary>
		/// Leaves every field at its default: null strings, id 0 and enum value 0.
		/// </summary>
		public OAuth2ClientAuthData()
		{
		}
	}
}
