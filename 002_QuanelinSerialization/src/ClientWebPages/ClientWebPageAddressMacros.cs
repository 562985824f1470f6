/*
 * Declares two brace-delimited token strings and also exposes both, in that order, as a read-only
 * list.
 */
using System.Collections.Generic;

namespace Quanelin.Serialization.ClientWebPages
{
    public static class ClientWebPageAddressMacros
    {
        public const string HttpApiPort = "{HTTP_API_PORT}";
        public const string HttpApiSecretKey = "{HTTP_API_SECRET}";

        public static readonly IReadOnlyList<string> Macros = new List<string>{HttpApiPort, HttpApiSecretKey};
    }
}
