/*
 * Covers address parsing, a single traceroute hop to loopback, and the interface filters of
 * NetworkInterfaceList. Beyond name resolution, the tests use only the local machine and a name in
 * the reserved .invalid domain.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using App.Controls;
using GTBStudio.Lib;
using Xunit;

namespace BririNor.Tests
{
    public class NetworkTests
    {
        [Fact]
        public void ParseIPAddressTakesLiteralsAndResolvableNamesOnly()
        {
            Assert.Equal(IPAddress.Parse("192.0.2.7"), GNetwork.ParseIPAddress("192.0.2.7"));
            Assert.True(IPAddress.IsLoopback(GNetwork.ParseIPAddress("localhost")));
            // A name that does not resolve gives null rather than an exception.
            Assert.Null(GNetwork.ParseIPAddress("no-such-host.invalid"));
        }

        [Fact]
        public void TraceToLoopbackReachesDestinationOnFirstHop()
        {
            var trace = new GTraceRoute { DestiontionIPAddress = IPAddress.Loopback, Timeout = 1000 };

            // One Trace call returns one hop; against loopback that hop is already the
            // destination.
            var hop = trace.Trace();

            Assert.False(hop.IsFailed);
            Assert.True(hop.IsDestination);
            Assert.Equal(IPAddress.Loopback, hop.IPAddress);
        }

        [Fact]
        public void ModesNarrowTheListAndAllHoldsLoopback()
        {
            var all = new NetworkInterfaceList(ConnectionMode.All).Select(i => i.Interface.Id).ToList();
            var upOrUnknown = new NetworkInterfaceList(ConnectionMode.UpOrUnknown).Select(i => i.Interface.Id).ToList();
            var up = new NetworkInterfaceList(ConnectionMode.Up).Select(i => i.Interface.Id).ToList();
            var withGateway = new NetworkInterfaceList(ConnectionMode.WithGateway).Select(i => i.Interface.Id).ToList();

            // Each mode's list must be a subset of the looser one: WithGateway within Up, Up
            // within UpOrUnknown, UpOrUnknown within All.
            Assert.All(withGateway, id => Assert.Contains(id, up));
            Assert.All(up, id => Assert.Contains(id, upOrUnknown));
            Assert.All(upOrUnknown, id => Assert.Contains(id, all));
            // The list from the parameterless constructor must include the loopback interface.
            Assert.Contains(new NetworkInterfaceList().Select(i => i.Interface), i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback);
        }
    }
}
