/*
 * Exercises the program's routes over real HTTP. A static field initializer starts one NancyHost
 * on a free loopback port before any test runs, and both tests send their requests through one
 * shared HttpClient. One test checks a GET route's plain-text answer; the other checks that a POST
 * body comes back inside an XML document.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Nancy.Hosting.Self;
using Xunit;

namespace Small_DisplayTS.Tests
{
    /// <summary>
    /// Starts the endpoint as the view model does, on a free localhost port.
    /// </summary>
    public class NancyWebTests
    {
        /// <summary>
        /// Static initializers run in textual order, so HostUri is set before Client uses it as its
        /// BaseAddress.
        /// </summary>
        private static readonly Uri HostUri = StartHost();
        private static readonly HttpClient Client = new HttpClient { BaseAddress = HostUri };

        private static Uri StartHost()
        {
            // Binding to port 0 lets the system choose a free port. The probe is stopped at once
            // so the host can then bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var hostConfigs = new HostConfiguration
            {
                UrlReservations = new UrlReservations
                {
                    CreateAutomatically = true
                }
            };
            var hostUri = new Uri("http://localhost:" + port);
            var webHost = new NancyHost(hostConfigs, hostUri);
            webHost.Start();
            _ = new NancyWeb(); // as the view model does; it loads the program's assembly here
            return hostUri;
        }

        [Fact]
        public async Task GetVersionAnswersTheVersion()
        {
            var response = await Client.GetAsync("/version");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("v1.1", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task PostTestEchoesTheBodyAsXml()
        {
            // The non-ASCII text checks that the body's characters survive the round trip into the
            // XML answer.
            var response = await Client.PostAsync("/test", new StringContent("Grüße"));
            string xml = await response.Content.ReadAsStringAsync();

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("<Success>true</Success>", xml);
            Assert.Contains("<ErrorMessage>Grüße</ErrorMessage>", xml);
        }
    }
}
