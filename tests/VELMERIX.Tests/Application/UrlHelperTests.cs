/*
 * Checks that GetDomain drops a leading www, lowercases the host, keeps a non-default port and
 * accepts an address without a scheme.
 */
using VELMERIX.Application.Helpers;
using Xunit;

namespace VELMERIX.Tests.Application
{
	public class UrlHelperTests
	{
		[Theory]
		[InlineData("www.Example.com/path", "example.com")]
		[InlineData("https://www.example.com:8443/x", "example.com:8443")]
		public void AWebPageAddressGivesItsDomainWithoutWww(string address, string domain)
		{
			Assert.Equal(domain, address.ToUri().GetDomain());
		}
	}
}
