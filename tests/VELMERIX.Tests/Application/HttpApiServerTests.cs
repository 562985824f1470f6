/*
 * Each test sends requests through one WebClient and reads either the JSON error body or the
 * WebException, covering missing query parameters, a body without a required field, paths or
 * methods with no action, and a deactivated service. The constructor must finish its dispatcher
 * pump before any request is sent. Dispose deactivates the service and disposes the client.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using VELMERIX.Application.Services.HttpApi;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Settings.HttpApi;
using VELMERIX.HttpApi;
using Xunit;

namespace VELMERIX.Tests.Application
{
    /// <summary>
    /// The local HTTP API on a free loopback port, turned on by its settings page through
    /// HttpApiService with the actions the service registers. (The answers that read the servers go
    /// through Dispatcher.Invoke, which Mono's WindowsBase does not implement: the requests here
    /// end before it.)
    /// </summary>
    public class HttpApiServerTests : IDisposable
    {
        private readonly HttpApiService _service = new HttpApiService();
        private readonly WebClient _client = new WebClient();

        public HttpApiServerTests()
        {
            // Binding port 0 lets the system pick a free loopback port. The listener is stopped at
            // once so the API server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            TestDomain.Use(_service, new ResourcesService());
            // AcceptChanges applies the settings page's values, which turns the API on at the
            // chosen port.
            new HttpApiSettingsViewModel { IsHttpApiEnabled = true, HttpApiPort = port }.AcceptChanges();

            // The service restarts its server through a deferred call on the dispatcher.
            var frame = new DispatcherFrame();
            // Pumps the dispatcher for one second. The timer clears the frame's Continue flag, so
            // PushFrame returns only after the deferred restart has had time to run.
            var timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Normal, (sender, e) => frame.Continue = false, Dispatcher.CurrentDispatcher);
            timer.Start();
            Dispatcher.PushFrame(frame);
            timer.Stop();

            _client.BaseAddress = $"http://localhost:{port}";
        }

        public void Dispose()
        {
            _service.Deactivate();
            _client.Dispose();
        }

        /// <summary>
        /// Reads a failed answer: the response field must be JSON null and errors must hold exactly
        /// one entry, which is returned for further checks.
        /// </summary>
        private static JToken SingleError(string response)
        {
            JObject json = JObject.Parse(response);
            Assert.Equal(JTokenType.Null, json["response"].Type);
            return Assert.Single(json["errors"]);
        }

        [Theory]
        [InlineData("/credentials?other=1", "secret")]
        [InlineData("/navigate?id=3", "mode")]
        public void QueryWithoutRequiredParameterIsAnsweredWithMissingParameterError(string query, string parameter)
        {
            JToken error = SingleError(_client.DownloadString(query));

            // The error code must be the missing-parameter code, and data.name must name the
            // parameter: secret for /credentials, mode for /navigate.
            Assert.Equal((int)HttpApiErrorCode.MissingRequestParameter, error["code"].Value<int>());
            Assert.Equal(parameter, error["data"]["name"].Value<string>());
        }

        [Fact]
        public void BodyWithoutRequiredFieldIsAnsweredWithJsonParseError()
        {
            // UploadString posts a body that lacks secret. It must fail as a JSON parse error
            // whose text mentions the field.
            JToken error = SingleError(_client.UploadString("/credentials", "{\"other\":1}"));

            Assert.Equal((int)HttpApiErrorCode.JsonNotParsed, error["code"].Value<int>());
            Assert.Contains("secret", error["data"]["text"].Value<string>());
        }

        [Fact]
        public void StoppedServerStopsListening()
        {
            _service.Deactivate();

            // Once the service is stopped nothing answers, so the WebException carries no
            // response, unlike the 404 cases.
            Assert.Null(Assert.Throws<WebException>(() => _client.DownloadString("/cameras")).Response);
        }

        [Fact]
        public void PathOrMethodWithoutActionIsNotFound()
        {
            // A GET to /cameras and a PUT to /credentials both have no action behind them, and
            // each must come back as HTTP 404.
            foreach (Action request in new Action[] { () => _client.DownloadString("/cameras"), () => _client.UploadString("/credentials", "PUT", "{}") })
            {
                var exception = Assert.Throws<WebException>(request);
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)exception.Response).StatusCode);
            }
        }
    }
}
