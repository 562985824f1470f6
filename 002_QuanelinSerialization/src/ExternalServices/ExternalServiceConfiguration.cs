/*
 * Pulls the ServiceCapabilities section out of a service's JSON configuration and answers key
 * lookups in it. A null or empty configuration, or one without that section, makes every lookup
 * return null.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Quanelin.Serialization.ExternalServices
{
    public class ExternalServiceConfiguration
    {
        public ExternalServiceConfiguration(string configurationJson)
        {
            if (string.IsNullOrEmpty(configurationJson)) return;

            var jObject = JObject.Parse(configurationJson);
            var capabilities = jObject.SelectToken("ServiceCapabilities");
            if (capabilities == null) return;

            SetCapabilities(capabilities);
        }

        public JToken GetCapability(string key)
        {
            if (_capabilities == null) return null;
            return _capabilities.SelectToken(key);
        }

        private void SetCapabilities(JToken capabilities)
        {
            // The section may also be a string that holds JSON, e.g. "ServiceCapabilities":
            // "{\"FaceRecognitionReports\":1}", which is parsed here; other token types throw.
            if (capabilities.Type == JTokenType.Object) { /* already valid */ }
            else if (capabilities.Type == JTokenType.String) capabilities = JToken.Parse(capabilities.Value<string>());
            else throw new ArgumentException();

            _capabilities = capabilities;
        }

        private JToken _capabilities;
    }
}
