using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using VELMERIX.Application.Services.HttpApi;
using VELMERIX.Application.Services.HttpApi.Actions;
using VELMERIX.HttpApi;
using Xunit;

namespace VELMERIX.Tests.Application
{
    /// <summary>
    /// The local HTTP API on a free loopback port, with the credentials actions registered as
    /// HttpApiService registers them. (GET /channels reads the servers through Dispatcher.Invoke,
    /// which Mono's WindowsBase does not implement, so it can't be asked here.)
    /// </summary>
    public class HttpApiServerTests : IDisposable
    {
        private readonly HttpApiServer _server;
        private readonly WebClient _client = new WebClient();

        public HttpApiServerTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var serverSecretKeys = new ServerSecretKeys();
            _server = new HttpApiServer(port, false);
            _server.AddAction("/credentials", HttpRequestMethod.Post, new ServerCredentialsAction(serverSecretKeys));
            _server.AddAction("/credentials", HttpRequestMethod.Get, new ServerCredentialsGetAction(serverSecretKeys));
            _server.Start();

            _client.BaseAddress = $"http://localhost:{port}";
        }

        public void Dispose()
        {
            _server.Stop();
            _client.Dispose();
        }

        private static JToken SingleError(string response)
        {
            JObject json = JObject.Parse(response);
            Assert.Equal(JTokenType.Null, json["response"].Type);
            return Assert.Single(json["errors"]);
        }

        [Fact]
        public void QueryWithoutRequiredParameterIsAnsweredWithMissingParameterError()
        {
            JToken error = SingleError(_client.DownloadString("/credentials?other=1"));

            Assert.Equal((int)HttpApiErrorCode.MissingRequestParameter, error["code"].Value<int>());
            Assert.Equal("secret", error["data"]["name"].Value<string>());
        }

        [Fact]
        public void BodyWithoutRequiredFieldIsAnsweredWithJsonParseError()
        {
            JToken error = SingleError(_client.UploadString("/credentials", "{\"other\":1}"));

            Assert.Equal((int)HttpApiErrorCode.JsonNotParsed, error["code"].Value<int>());
            Assert.Contains("secret", error["data"]["text"].Value<string>());
        }

        private class DisposedListenerTraces : TraceListener
        {
            public int Count;

            public override void Write(string message) { }

            public override void WriteLine(string message)
            {
                if (message.Contains(nameof(ObjectDisposedException)))
                    Interlocked.Increment(ref Count);
            }
        }

        [Fact]
        public void StoppedServerStopsListening()
        {
            var traces = new DisposedListenerTraces();
            System.Diagnostics.Trace.Listeners.Add(traces);
            try
            {
                _server.Stop();
                Thread.Sleep(200);
            }
            finally
            {
                System.Diagnostics.Trace.Listeners.Remove(traces);
            }

            Assert.Equal(0, traces.Count);
        }

        [Fact]
        public void PathOrMethodWithoutActionIsNotFound()
        {
            foreach (Action request in new Action[] { () => _client.DownloadString("/channels"), () => _client.UploadString("/credentials", "PUT", "{}") })
            {
                var exception = Assert.Throws<WebException>(request);
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)exception.Response).StatusCode);
            }
        }
    }
}
