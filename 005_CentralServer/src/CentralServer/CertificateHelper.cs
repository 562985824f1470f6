/*
 * Validates an HttpsCertificate by handing pointers into its native data to Module1.siy; the
 * nested Info holds three strings.
 */
using System.Runtime.InteropServices;
using DataHelpers;

namespace CentralServer;

public class CertificateHelper
{
	public class Info
	{
		public string Issuer { get; set; }

		public string ExpirationDate { get; set; }

		public string Dump { get; set; }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool ValidateCertificate(HttpsCertificate cert)
	{
		// Null yields false before any native access.
		if (cert == null)
		{
			return false;
		}
		CHttpsCertificateData* nativeData = ((HttpsCertificateBase)cert).GetNativeData();
		// The native result is returned unchanged.
		return Module1.siy((NativeLists.ElementHandle*)((byte*)nativeData + 28), (CDataBuffer*)((byte*)nativeData + 36), (CDataBuffer*)((byte*)nativeData + 48));
	}
}
