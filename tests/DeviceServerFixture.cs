using DeviceServer;
using Google.Protobuf;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using NationalInstruments.Grpc.Device;
using NationalInstruments.RFmx.InstrGrpc.Internal;
using NationalInstruments.RFmx.NRGrpc.Internal;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.RFmx.NRGrpc.Tests
{
    /// <summary>The stand-in device server, started in the test process on a free loopback port.</summary>
    public sealed class DeviceServerFixture : IAsyncLifetime
    {
        private WebApplication server;

        internal GrpcConnection Connection { get; private set; }

        internal StandInDevice Device { get; private set; }

        public async Task InitializeAsync()
        {
            server = StandInServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await server.StartAsync();
            Device = server.Services.GetRequiredService<StandInDevice>();
            Connection = new GrpcConnection(server.Urls.First());
        }

        public async Task DisposeAsync()
        {
            await server.DisposeAsync();
        }
    }

    [CollectionDefinition(Name)]
    public sealed class DeviceServerCollection : ICollectionFixture<DeviceServerFixture>
    {
        public const string Name = "device server";
    }

    /// <summary>Each test opens a session of its own name, so tests don't see each other's state.</summary>
    [Collection(DeviceServerCollection.Name)]
    public abstract class DeviceServerTests
    {
        private readonly DeviceServerFixture fixture;

        protected DeviceServerTests(DeviceServerFixture fixture)
        {
            this.fixture = fixture;
        }

        internal RFmxInstrMXGrpcSessionInfo Open([CallerMemberName] string name = "")
        {
            return new RFmxInstrMXGrpcSessionInfo(fixture.Connection, new Session { Name = name });
        }

        /// <summary>Asserts that the last request of T's method reached the server as expected, field by field.</summary>
        internal void Sent<T>(RFmxInstrMXGrpcSessionInfo session, T expected) where T : IMessage<T>, new()
        {
            string method = typeof(T).Name.Substring(0, typeof(T).Name.Length - "Request".Length);
            expected.Descriptor.FindFieldByName("instrument").Accessor.SetValue(expected, session.Session);
            Assert.Equal(expected, (T)new T().Descriptor.Parser.ParseFrom(fixture.Device.LastRequest(method).ToByteString()));
        }

        /// <summary>Analyses a spectrum, whose values every fetch then plays back.</summary>
        internal static void Analyze(RFmxInstrMXGrpcSessionInfo session, params float[] values)
        {
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeSpectrum1Waveform(session, "", "", 0, 1, values, true, 0));
        }

        /// <summary>The values starting from the one at start, wrapping round, as the n-th array of a fetch gets them.</summary>
        internal static T[] Rotated<T>(int start, params T[] values)
        {
            return values.Skip(start).Concat(values.Take(start)).ToArray();
        }
    }
}
