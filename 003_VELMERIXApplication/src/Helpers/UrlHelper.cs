using System;

namespace VELMERIX.Application.Helpers
{
    public static class UrlHelper
    {
        private static readonly string WorldWideWebPrefix = "www.";

        /// <summary>
        /// UriBuilder adds an http scheme when none is given, so "Example.com/path" still parses.
        /// </summary>
        public static Uri ToUri(this string url)
        {
            return new UriBuilder(url).Uri;
        }

        public static string GetDomain(string url)
        {
            return url.ToUri().GetDomain();
        }

        /// <summary>
        /// The authority keeps any non-default port.
        /// </summary>
        public static string GetDomain(this Uri uri)
        {
            var domain = uri.Authority;
            if (domain.StartsWith(WorldWideWebPrefix, StringComparison.OrdinalIgnoreCase))
            {
                domain = domain.Remove(0, WorldWideWebPrefix.Length);
            }
            return domain;
        }

        /// <summary>
        /// Any parse failure becomes false with an empty host instead of an exception.
        /// </summary>
        public static bool TryGetDomain(string url, out string host)
        {
            try
            {
                host = GetDomain(url);
                return true;
            }
            catch
            {
                host = string.Empty;
                return false;
            }
        }

        public static string TryGetDomainOrEmpty(string url)
        {
            if (TryGetDomain(url, out var domain))
            {
                return domain;
            }
            return string.Empty;
        }
    }
}
