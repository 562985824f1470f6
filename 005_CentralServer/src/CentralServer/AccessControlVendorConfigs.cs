/*
 * Managed configuration holders for several access-control vendor integrations, filled either from
 * a native parameter struct or with managed defaults. Each class keeps plain fields behind get/set
 * properties. The internal unsafe constructor copies values out of a native parameter struct:
 * strings are rebuilt from null-terminated character pointers and integer flags are turned into
 * bools. The public parameterless constructor sets managed defaults instead. The Nedap, generic
 * adapter and Axis classes also have GetData, which writes the fields back into a caller-supplied
 * native struct and returns that same pointer.
 */
using System.Security.Cryptography;


namespace CentralServer
{
	public class AccessControlPaxtonConfig
	{
		private	string				m_sClientId;
		private	bool				m_bHaveSecureConnection;

		public string ClientId
		{
			get { return m_sClientId; }
			set { m_sClientId = value; } 
		}

		public bool IsHttps
		{
			get { return m_bHaveSecureConnection; }
			set { m_bHaveSecureConnection = value; }
		}
	
		/// <summary>
		/// Data must point to a filled parameter struct; every value is copied, so the struct can
		/// be released once this returns.
		/// </summary>
		internal unsafe AccessControlPaxtonConfig( CAccessControlPaxtonConfigParameters *	Data )
		{
			m_sClientId					= new string( Data->ClientId );
			// Any nonzero flag counts as true, not only 1.
			m_bHaveSecureConnection		= (Data->HaveSecureConnection == 0) ? false : true;
		}

		/// <summary>
		/// Leaves ClientId null and IsHttps false until the properties are set.
		/// </summary>
		public AccessControlPaxtonConfig()
		{
		}
	}        

	public class AccessControlFeenicsConfig
	{
		private string	m_sInstance;
		private string	m_sBaseEndpoint;
		private bool	m_bIncludeChildren;


		public string Instance
		{
			get { return m_sInstance; }
			set { m_sInstance = value; }
		}

		public string BaseEndpoint
		{
			get { return m_sBaseEndpoint; }
			set { m_sBaseEndpoint = value; }
		}

		public bool IncludeChildren
		{
			get { return m_bIncludeChildren; }
			set { m_bIncludeChildren = value; }
		}

		internal unsafe AccessControlFeenicsConfig( CAccessControlFeenicsConfigParameters* Data )
		{
			m_sInstance			= new string( Data->Instance );
			m_sBaseEndpoint		= new string( Data->BaseEndpoint );
			// Any nonzero native value gives true, whereas the parameterless constructor defaults
			// this to true.
			m_bIncludeChildren	= Data->IncludeChildren != 0;
		}

		public AccessControlFeenicsConfig()
		{
			m_bIncludeChildren	= true;
		}
	}
	
	public class AccessControlGallagherConfig
	{
		private string	m_sApiKey;
		private string	m_sActionConfigJson;
		private bool	m_bIntegrationLicense;

		/// <summary>
		/// Static, so one thumbprint is shared by every Gallagher config; being internal, only code
		/// in this assembly can set it, and it reads as null until that happens.
		/// </summary>
		internal static string m_sClientCertificateThumbprint;

		public string ApiKey
		{
			get { return m_sApiKey; }
			set { m_sApiKey = value; }
		}

		public string ActionConfigJson
		{
			get { return m_sActionConfigJson; }
			set { m_sActionConfigJson = value; }
		}

		public bool IntegrationLicense
		{
			get { return m_bIntegrationLicense; }
			set { m_bIntegrationLicense = value; }
		}

		/// <summary>
		/// Returns the thumbprint of the client certificate.
		/// </summary>
		public static string ClientCertificateThumbprint
		{
			get
			{
				return m_sClientCertificateThumbprint;
			}
		}

		internal unsafe AccessControlGallagherConfig( CAccessControlGallagherConfigParameters* Data )
		{
			m_sApiKey				= new string( Data->ApiKey );
			m_sActionConfigJson		= new string( Data->actionConfigJson );
			m_bIntegrationLicense	= Data->IntegrationLicense != 0;
		}

		public AccessControlGallagherConfig()
		{
			// IntegrationLicense defaults to true here; the native constructor takes it from the
			// struct instead.
			m_bIntegrationLicense	= true;
		}
	}
	
	public class AccessControlGsfConfig
	{
		private string	m_sApiKey;

		public string ApiKey
		{
			get { return m_sApiKey; }
			set { m_sApiKey = value; }
		}

		internal unsafe AccessControlGsfConfig( CAccessControlGsfConfigParameters* Data )
		{
			m_sApiKey = new string( Data->ApiKey );
		}

		public AccessControlGsfConfig()
		{
		}
	}

	public class AccessControlNedapConfig
	{
		private int m_iSoapPort;
		private int m_iSearchPageSize;
		private int m_iCommandTimeoutInSeconds;
		
		public int SoapPort
		{
			get { return m_iSoapPort; }
			set { m_iSoapPort = value; }
		}

		public int SearchPageSize
		{
			get { return m_iSearchPageSize; }
			set { m_iSearchPageSize = value; }
		}


		public int CommandTimeoutInSeconds
		{
			get { return m_iCommandTimeoutInSeconds; }
			set {  m_iCommandTimeoutInSeconds = value; }
		}

		/// <summary>
		/// Copies the native values unchecked; range limits are applied only when GetData writes
		/// them back.
		/// </summary>
		internal unsafe AccessControlNedapConfig(CAccessControlNedapConfigParameters* Data)
		{
			m_iSoapPort					= Data->SoapPort;
			m_iSearchPageSize			= Data->SearchPageSize;
			m_iCommandTimeoutInSeconds	= Data->CommandTimeoutInSeconds;
		}

		/// <summary>
		/// All three values stay 0; GetData treats 0 as in range, so a config built this way writes
		/// 0 rather than the defaults 8443, 32 and 10.
		/// </summary>
		public AccessControlNedapConfig()
		{
		}

		/// <summary>
		/// Each value is written back only if it lies in 0..65535, otherwise its default is used.
		/// For example, SoapPort 443 is written as 443, while -1 or 70000 become 8443. The same
		/// pointer is returned so the call can be nested in an expression.
		/// </summary>
		internal unsafe CAccessControlNedapConfigParameters * GetData(CAccessControlNedapConfigParameters * pData)
		{
			// Defaults
			pData->SoapPort					= 8443;
			pData->SearchPageSize			= 32;
			pData->CommandTimeoutInSeconds	= 10;

			
			// Set the user input value for soap port
			int iSoapPort = m_iSoapPort;
			if(iSoapPort >= 0 && iSoapPort <= 65535)
			{
				// The range check keeps the ushort cast from wrapping.
				pData->SoapPort = (ushort)iSoapPort;
			}
			else
			{
				pData->SoapPort = 8443;
			}

			// Set the user input value for pagesize
			int iSearchPageSize = m_iSearchPageSize;
			if(iSearchPageSize >= 0 && iSearchPageSize <= 65535)
			{
				pData->SearchPageSize = (ushort)iSearchPageSize;
			}
			else
			{
				pData->SearchPageSize = 32;
			}

			// Set the user input value for command timeout
			int iCommandTimeoutInSeconds = m_iCommandTimeoutInSeconds;
			if(iCommandTimeoutInSeconds >= 0 && iCommandTimeoutInSeconds <= 65535)
			{
				pData->CommandTimeoutInSeconds = (ushort)iCommandTimeoutInSeconds;
			}
			else
			{
				pData->CommandTimeoutInSeconds = 10;
			}

			return pData;
		}
	}

	public class AccessControlInnerRangeConfig
	{
		private string	m_sApiKey;
		private string	m_sPathPrefix;
		private bool	m_bSecure;
		/// <summary>
		/// Unsigned, so a value read from a negative native field wraps rather than staying
		/// negative.
		/// </summary>
		private uint	m_unConnectionTimeoutSeconds;
		private uint	m_unTempUnlockSeconds;

		public string ApiKey
		{
			get { return m_sApiKey; }
			set { m_sApiKey = value; }
		}

		public string PathPrefix
		{
			get { return m_sPathPrefix; }
			set { m_sPathPrefix = value; }
		}

		public bool Secure
		{
			get { return m_bSecure; }
			set { m_bSecure = value; }
		}

		public uint ConnectionTimeoutSeconds
		{
			get { return m_unConnectionTimeoutSeconds; }
			set { m_unConnectionTimeoutSeconds = value; }
		}

		public uint TempUnlockSeconds
		{
			get { return m_unTempUnlockSeconds; }
			set { m_unTempUnlockSeconds = value; }
		}

		internal unsafe AccessControlInnerRangeConfig( CAccessControlInnerRangeConfigParameters * Data )
		{
			m_sApiKey					= new string( Data->ApiKey );
			m_sPathPrefix				= new string( Data->PathPrefix );
			m_bSecure					= Data->Secure == 0 ? false : true;
			// In the default unchecked context a negative native value wraps, so -1 becomes
			// 4294967295.
			m_unTempUnlockSeconds		= (uint)Data->TempUnlockSeconds;
			m_unConnectionTimeoutSeconds = (uint)Data->ConnectionTimeoutSeconds;
		}

		/// <summary>
		/// Defaults are an insecure connection and 10 seconds for both the connection timeout and
		/// the temporary unlock.
		/// </summary>
		public AccessControlInnerRangeConfig()
		{
			m_bSecure						= false;
			m_unConnectionTimeoutSeconds	= 10;
			m_unTempUnlockSeconds			= 10;
		}
	}

	public class AccessControlEntraPassConfig 
	{
		private	string				m_sConnectedProgramKey;
		private	bool				m_bSecure;
		private uint				m_unTempUnlockSeconds;


		public string ConnectedProgramKey
		{
			get { return m_sConnectedProgramKey; }
			set { m_sConnectedProgramKey = value; } 
		}

		public bool Secure
		{
			get { return m_bSecure; }
			set { m_bSecure = value; }
		}

		public uint TempUnlockSeconds
		{
			get { return m_unTempUnlockSeconds; }
			set { m_unTempUnlockSeconds = value; }
		}
	
		internal unsafe AccessControlEntraPassConfig( CAccessControlEntraPassConfigParameters *	Data )
		{
			m_sConnectedProgramKey		= new string( Data->ConnectedProgramKey );
			m_bSecure					= (Data->Secure == 0) ? false : true;
			m_unTempUnlockSeconds		= (uint)Data->TempUnlockSeconds;
		}

		/// <summary>
		/// Defaults are an insecure connection and a 10-second temporary unlock.
		/// </summary>
		public AccessControlEntraPassConfig()
		{
			m_bSecure					= false;
			m_unTempUnlockSeconds		= 10;
		}
	}
	
	public class AccessControlGenericAdapterConfig 
	{
		private	bool				m_bSecure;
		private uint				m_unTempUnlockSeconds;
		private uint				m_unConnectionTimeoutSeconds;

		public bool Secure
		{
			get { return m_bSecure; }
			set { m_bSecure = value; }
		}

		public uint ConnectionTimeoutSeconds
		{
			get { return m_unConnectionTimeoutSeconds; }
			set { m_unConnectionTimeoutSeconds = value; }
		}

		public uint TempUnlockSeconds
		{
			get { return m_unTempUnlockSeconds; }
			set { m_unTempUnlockSeconds = value; }
		}
	
		internal unsafe AccessControlGenericAdapterConfig( CAccessControlGenericAdapterConfigParameters *	Data )
		{
			// The native Secure field is already a bool, so it is copied without conversion.
			m_bSecure						= Data->Secure;
			m_unTempUnlockSeconds			= (uint)Data->TempUnlockSeconds;
			m_unConnectionTimeoutSeconds	= (uint)Data->ConnectionTimeoutSeconds;
		}

		public AccessControlGenericAdapterConfig()
		{
			m_bSecure						= false;
			m_unConnectionTimeoutSeconds	= 10;
			m_unTempUnlockSeconds			= 10;
		}

		/// <summary>
		/// Writes the fields back with no range check or default substitution. A uint above
		/// int.MaxValue wraps negative, so 3000000000 is written as -1294967296.
		/// </summary>
		internal unsafe CAccessControlGenericAdapterConfigParameters * GetData(CAccessControlGenericAdapterConfigParameters * pData)
		{
			pData->Secure						= m_bSecure;
			pData->TempUnlockSeconds			= (int)m_unTempUnlockSeconds;
			pData->ConnectionTimeoutSeconds		= (int)m_unConnectionTimeoutSeconds;

			return pData;
		}
	}

	public class AccessControlRiscoLightSysConfig
	{
		private string	m_sRemoteAccessCode;
		private string	m_sRemoteId;
		private int		m_iCommandTimeoutInSeconds;

		public string RemoteAccessCode
		{
			get { return m_sRemoteAccessCode; }
			set { m_sRemoteAccessCode = value; }
		}
		 
		public string RemoteId
		{
			get { return m_sRemoteId; }
			set { m_sRemoteId = value; }
		}

		public int CommandTimeoutInSeconds
		{
			get { return m_iCommandTimeoutInSeconds; }
			set { m_iCommandTimeoutInSeconds = value; }
		}

		internal unsafe AccessControlRiscoLightSysConfig( CAccessControlRiscoLightSysConfigParameters * Data )
		{
			m_sRemoteAccessCode			= new string( Data->RemoteAccessCode );
			m_sRemoteId					= new string( Data->RemoteId );
			m_iCommandTimeoutInSeconds	= Data->CommandTimeoutInSeconds;
		}

		public AccessControlRiscoLightSysConfig()
		{
			// The command timeout defaults to 5 seconds.
			m_iCommandTimeoutInSeconds	= 5;
		}
	}

	public class AccessControlSatelIntegraConfig
	{
		public static readonly int DefaultPort = 8080;

		private string	m_sControlPanelAddress;
		private uint	m_unConnectionTimeoutInSeconds;
		private uint	m_unPollIntervalInSeconds;

		public string ControlPanelAddress
		{
			get { return m_sControlPanelAddress; }
			set { m_sControlPanelAddress = value; }
		}

		public uint ConnectionTimeoutInSeconds
		{
			get { return m_unConnectionTimeoutInSeconds; }
			set { m_unConnectionTimeoutInSeconds = value; }
		}

		public uint PollIntervalInSeconds
		{
			get { return m_unPollIntervalInSeconds; }
			set { m_unPollIntervalInSeconds = value; }
		}

		internal unsafe AccessControlSatelIntegraConfig( CAccessControlSatelIntegraConfigParameters * Data )
		{
			m_sControlPanelAddress			= new string( Data->ControlPanelAddress );
			m_unConnectionTimeoutInSeconds	= (uint)Data->ConnectionTimeoutInSeconds;
			m_unPollIntervalInSeconds		= (uint)Data->PollIntervalInSeconds;
		}

		/// <summary>
		/// Defaults are a 5-second connection timeout and a 1-second poll interval.
		/// </summary>
		public AccessControlSatelIntegraConfig()
		{
			m_unConnectionTimeoutInSeconds	= 5;
			m_unPollIntervalInSeconds		= 1;
		}
	}

	public class AccessControlAxisDoorControllerConfig
	{
		public static readonly int DefaultPort = 80;

		private uint m_unSyncIntervalInSeconds;

		private bool m_bSecureConnection;

		public uint SyncIntervalInSeconds
		{
			get { return m_unSyncIntervalInSeconds; }
			set { m_unSyncIntervalInSeconds = value; }
		}

		public bool SecureConnection
		{
			get { return m_bSecureConnection; }
			set { m_bSecureConnection = value; }
		}

		internal unsafe AccessControlAxisDoorControllerConfig( CAccessControlAxisDoorControllerConfigParameters * Data )
		{
			m_unSyncIntervalInSeconds = (uint)Data->SyncIntervalInSeconds;

			m_bSecureConnection = Data->SecureConnection;
		}

		public AccessControlAxisDoorControllerConfig()
		{
			m_unSyncIntervalInSeconds = 10;

			m_bSecureConnection = false;
		}

		/// <summary>
		/// Writes both fields back into pData and returns it; the uint-to-int cast wraps the same
		/// way as in the generic adapter.
		/// </summary>
		internal unsafe CAccessControlAxisDoorControllerConfigParameters * GetData(CAccessControlAxisDoorControllerConfigParameters * pData)
		{
			pData->SyncIntervalInSeconds	= (int)m_unSyncIntervalInSeconds;
			pData->SecureConnection			= m_bSecureConnection;

			return pData;
		}
	}
}
