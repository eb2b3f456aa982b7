/*
 * Runs ServiceProbe's network calls against a local ApiServer. The calls cover group report and
 * lookup for an executable, profile upload and load, the version check, time sync through a small
 * UDP responder, and the licence check. Start picks a free port, points
 * ConfigHolder.Current.ServerUrl at it, and passes the server the port, a version and key=value
 * settings. Disposing the server makes later calls fail, which several tests use to check the
 * failure path.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using App.Controls;
using GTB.Hermes.Qos;
using GTB.Hermes.Util;
using Stubs;
using Xunit;

// The test classes share ConfigHolder.Current and the files under AppDataPath, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BririNor.Tests
{
    /// <summary>
    /// ServiceProbe against the ApiServer stand-in on 127.0.0.1. Every test points the one ServerUrl
    /// setting at its own server, so they all stay in this class (xunit runs them one by one).
    /// With the HiddenValues stand-in the thresholds are 0 and the endpoints the numbers' texts.
    /// </summary>
    public class ServiceTests
    {
        private static ApiServer Start(string version = "1.0", string pool = null)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system choose; the listener is stopped at once so ApiServer can bind
            // the same port.
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            ConfigHolder.Current.ServerUrl = "http://127.0.0.1:" + port + "/";
            var args = new List<string> { port, version, "group=" + StringTable.Get(969), "field=" + StringTable.Get(10387), "upload=" + StringTable.Get(52476), "load=profile", "check=" + StringTable.Get(52461), "time=" + StringTable.Get(52447) };
            if (pool != null)
            {
                args.Add("pool=" + pool);
            }
            return new ApiServer(args.ToArray());
        }

        /// <summary>
        /// The test assembly's own path gives the probe an executable file that exists.
        /// </summary>
        private static GQosExe Exe() => new GQosExe { FilePath = typeof(ServiceTests).Assembly.Location };

        [Fact]
        public async Task ReportedGroupComesBackFromLookup()
        {
            using ApiServer server = Start();
            GQosExe exe = Exe();
            // A lookup before any report fails with an HTTP error. After a report the server
            // returns the stored group, Default included.
            await Assert.ThrowsAsync<HttpRequestException>(() => ServiceProbe.LookupGroupTypeAsync(exe));
            Assert.Equal(GQosGroupType.Group3, await ServiceProbe.ReportGroupTypeAsync(exe, GQosGroupType.Group3));
            Assert.Equal(GQosGroupType.Group3, await ServiceProbe.LookupGroupTypeAsync(exe));
            await ServiceProbe.ReportGroupTypeAsync(exe, GQosGroupType.Default);
            Assert.Equal(GQosGroupType.Default, await ServiceProbe.LookupGroupTypeAsync(exe));
        }

        [Fact]
        public async Task GroupNumbersBelowThresholdOrOutsideTheEnumThrow()
        {
            using ApiServer server = Start();
            GQosExe exe = Exe();
            // -1 is below the threshold and 8 is past the enum's members. Each lookup throws the
            // same exception type as the report before it.
            await Assert.ThrowsAsync<ErrorCode10992Exception>(() => ServiceProbe.ReportGroupTypeAsync(exe, (GQosGroupType)(-1)));
            await Assert.ThrowsAsync<ErrorCode10992Exception>(() => ServiceProbe.LookupGroupTypeAsync(exe));
            await Assert.ThrowsAsync<ErrorCode11000Exception>(() => ServiceProbe.ReportGroupTypeAsync(exe, (GQosGroupType)8));
            await Assert.ThrowsAsync<ErrorCode11000Exception>(() => ServiceProbe.LookupGroupTypeAsync(exe));
        }

        private class NamedProfile : ProfileSource
        {
            /// <summary>
            /// The extra property puts a name into the serialized text, so the uploaded profile and
            /// the loaded detail can be compared.
            /// </summary>
            public string name { get; set; }
        }

        [Fact]
        public async Task UploadedProfileLoadsBackAndFailuresGiveEmptyProfile()
        {
            var account = new AccountSource("profile");
            var profile = new NamedProfile { name = "evening" };
            using (Start())
            {
                // Loading before any upload gives the shared EmptyProfile instance. Once the
                // server is disposed, an upload returns that instance too instead of throwing.
                Assert.Same(EmptyProfile.Instance, await ServiceProbe.LoadProfileAsync(account));
                await ServiceProbe.UploadProfileAsync(profile);
                Assert.Equal(ObjectSerializer.Serialize(profile), (await ServiceProbe.LoadProfileAsync(account)).detail);
            }
            Assert.Same(EmptyProfile.Instance, await ServiceProbe.UploadProfileAsync(profile));
        }

        [Fact]
        public async Task VersionCheckPassesOnlyForANewerServerVersion()
        {
            // Versions compare part by part as numbers, so 1.10 beats 1.9.9, and a missing part
            // counts as zero, so 2.0 equals 2.0.0.
            Assert.True(ServiceProbe.VersionNumber("1.10") > ServiceProbe.VersionNumber("1.9.9"));
            Assert.Equal(ServiceProbe.VersionNumber("2.0"), ServiceProbe.VersionNumber("2.0.0"));
            var current = Version.Parse(AppPaths.CurrentVersion);
            string newer = (current.Major + 1) + ".0";
            using (Start(newer))
            {
                Assert.Equal(newer, (await ServiceProbe.CheckVersionAsync()).ver);
            }
            // A server version one major below the running one makes the check throw.
            using (Start((current.Major - 1) + ".9"))
            {
                await Assert.ThrowsAsync<ErrorCode10992Exception>(ServiceProbe.CheckVersionAsync);
            }
        }

        [Fact]
        public async Task TimeComesFromThePoolTheServerNames()
        {
            var time = new DateTime(2031, 5, 6, 7, 8, 9, 500, DateTimeKind.Utc);
            using var ntp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            // The receive timeout makes the responder task fail after 10 s instead of waiting
            // forever for a request that never comes.
            ntp.Client.ReceiveTimeout = 10000;
            string pool = "127.0.0.1:" + ((IPEndPoint)ntp.Client.LocalEndPoint).Port;
            Task answers = Task.Run(() =>
            {
                // Two requests are answered: one from GNtpClient directly, and one from
                // SyncTimeAsync through the pool the server names.
                for (int i = 0; i < 2; i++)
                {
                    IPEndPoint client = null;
                    // The low three bits of the first byte are the NTP mode: 3 is a client
                    // request, and the reply's 0x1C carries mode 4, a server answer.
                    Assert.Equal(3, ntp.Receive(ref client)[0] & 7);
                    var reply = new byte[48];
                    reply[0] = 0x1C;
                    long ticks = (time - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks;
                    // The transmit timestamp at offset 40 holds whole seconds since 1900,
                    // big-endian. Offset 44 holds the fraction of a second scaled to 2^32, so 500
                    // ms gives 2147483648.
                    BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(40), (uint)(ticks / TimeSpan.TicksPerSecond));
                    BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(44), (uint)((ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond));
                    ntp.Send(reply, reply.Length, client);
                }
            });
            Assert.Equal(time, new GNtpClient(pool).Connect(true, 5000));
            using (Start(pool: pool))
            {
                Assert.Equal(pool, (await ServiceProbe.SyncTimeAsync(true)).pool);
            }
            await answers;
            // With the server disposed, time sync fails with ErrorCode10996Exception.
            await Assert.ThrowsAsync<ErrorCode10996Exception>(() => ServiceProbe.SyncTimeAsync(true));
        }

        [Fact]
        public async Task ProductInformationIsRefusedAndTheLicenceGateStaysClosed()
        {
            using ApiServer server = Start();
            // The request fails over HTTP; afterwards no licence exists and the gate stays closed.
            await Assert.ThrowsAsync<HttpRequestException>(() => ServiceProbe.cbx());
            Assert.Null(LicenseProvider.GetCurrentLicense());
            Assert.False(LicenseState.IsAllowed);
        }
    }
}
