using System.Linq;
using System.Net.NetworkInformation;
using App.Controls;
using Xunit;

namespace BririNor.Tests
{
    public class NetworkInterfaceListTests
    {
        [Fact]
        public void ModesNarrowTheListAndAllHoldsLoopback()
        {
            var all = new NetworkInterfaceList(ConnectionMode.All).Select(i => i.Interface.Id).ToList();
            var upOrUnknown = new NetworkInterfaceList(ConnectionMode.UpOrUnknown).Select(i => i.Interface.Id).ToList();
            var up = new NetworkInterfaceList(ConnectionMode.Up).Select(i => i.Interface.Id).ToList();

            Assert.All(up, id => Assert.Contains(id, upOrUnknown));
            Assert.All(upOrUnknown, id => Assert.Contains(id, all));
            Assert.Contains(new NetworkInterfaceList().Select(i => i.Interface), i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback);
        }
    }
}
