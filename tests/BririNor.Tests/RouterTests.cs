/*
 * Drives GatewayInfo discovery and login against a local Router that listens on a free loopback
 * port with the account admin/secret. xunit builds a new class instance for each test, so each
 * test gets its own router, and Dispose shuts it down.
 */
using System;
using System.Net;
using System.Net.Sockets;
using App.Controls;
using RouterStandIn;
using Xunit;

namespace BririNor.Tests
{
    public class RouterTests : IDisposable
    {
        private readonly string address;
        private readonly Router router;

        public RouterTests()
        {
            int port = FreePort();
            address = "127.0.0.1:" + port;
            router = new Router(port, "admin", "secret", "StandIn");
        }

        public void Dispose() => router.Dispose();

        /// <summary>
        /// Binding port 0 lets the system pick a free port. The listener is stopped so the port can
        /// be bound by the next user.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void DiscoveredRouterLogsInWithItsAccount()
        {
            GatewayInfo found = Assert.Single(GatewayInfo.Discover(address));
            Assert.Equal(address, found.ip);
            Assert.Equal("StandIn", found.Name);
            Assert.Equal(ToggleState.Off, found.WifiVisibility);
            Assert.False(found.IsGeforceNowReady);

            // Before login the discovered gateway knows its name but reports WiFi visibility Off
            // and not ready. Logging in with the right account turns both on.
            found.Login("admin", "secret");

            // A Result of 0 marks a successful login.
            Assert.Equal(0, found.Authorization.Result);
            Assert.True(found.IsConnected);
            Assert.Equal(ToggleState.On, found.WifiVisibility);
            Assert.Equal(ToggleState.On, found.GameboostVisibility);
            Assert.True(found.IsGeforceNowReady);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheRoutersMessage()
        {
            // A gateway built by hand rather than discovered reports WiFi visibility Unsupported.
            // GameboostSupported alone does not make Gameboost On.
            var info = new GatewayInfo { ip = address, GameboostSupported = true };

            info.Login("admin", "wrong");

            Assert.NotEqual(0, info.Authorization.Result);
            Assert.Equal(Router.Refused, info.Authorization.ResultMsg);
            Assert.False(info.IsConnected);
            Assert.Equal(ToggleState.Off, info.GameboostVisibility);
            Assert.Equal(ToggleState.Unsupported, info.WifiVisibility);
        }

        [Fact]
        public void SilentAddressFindsNoRouterAndFailsLogin()
        {
            // A second free port with nothing listening on it: discovery finds nothing, and login
            // fails with a non-empty message.
            string silent = "127.0.0.1:" + FreePort();
            Assert.Empty(GatewayInfo.Discover(silent));

            var info = new GatewayInfo { ip = silent };
            info.Login("admin", "secret");

            Assert.NotEqual(0, info.Authorization.Result);
            Assert.False(string.IsNullOrEmpty(info.Authorization.ResultMsg));
            Assert.False(info.IsConnected);
        }
    }
}
