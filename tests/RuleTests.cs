/*
 * xUnit tests that check how the NR gRPC wrapper methods map between their C# parameters and the
 * device server's requests and replies, using the inherited helpers Open, Analyze, Sent and
 * Rotated. Each test opens its own session and drives the wrappers against the shared fixture
 * server. Expected results are built from the same inputs that Analyze feeds in. The last test
 * needs no server: it checks that a transport failure reaches the caller as an RpcException.
 */
using Grpc.Core;
using NationalInstruments.Grpc.Device;
using NationalInstruments.Grpc.NiRFmxNR;
using NationalInstruments.RFmx.InstrGrpc.Internal;
using NationalInstruments.RFmx.NRGrpc.Internal;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace NationalInstruments.RFmx.NRGrpc.Tests
{
    /// <summary>The rules the jobs rest on: mapping of parallel arrays, raw ints, ref arrays and failures.</summary>
    public sealed class RuleTests : DeviceServerTests
    {
        public RuleTests(DeviceServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void ParallelArrays_EachGoToTheirOwnParameter()
        {
            var session = Open();
            double[] values = { 1, 2, 3, 4, 5 };
            Analyze(session, values.Select(value => (float)value).ToArray());
            // Five expected arrays, one per start offset from 0 to 4, so every output parameter
            // has a distinct expected value and two swapped arrays fail the check.
            double[][] expected = Enumerable.Range(0, 5).Select(start => Rotated(start, values)).ToArray();
            int[] status = null;
            double[] a = null, b = null, c = null, d = null;

            // The four ACP offset arrays are expected to match the first four rotations, in
            // parameter order.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchOffsetMeasurementArray(session, "", 10, ref a, ref b, ref c, ref d, out int size));
            Assert.Equal(expected.Take(4), new[] { a, b, c, d });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchComponentCarrierMeasurementArray(session, "", 10, ref a, ref b, out size));
            Assert.Equal(expected.Take(2), new[] { a, b });
            Assert.Equal(0, RFmxNRMXGrpcMethods.PVTFetchMeasurementArray(session, "", 10, ref status, ref a, ref b, ref c, ref d, out size));
            // Fetches that begin with an int status array take the first slot as ints, here 1 to
            // 5. The double arrays after it are therefore compared with rotations 1 to 4.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, status);
            Assert.Equal(expected.Skip(1), new[] { a, b, c, d });
            Assert.Equal(5, size);
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchLowerOffsetMarginArray(session, "", 10, ref status, ref a, ref b, ref c, ref d, out size));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, status);
            Assert.Equal(expected.Skip(1), new[] { a, b, c, d });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchUpperOffsetMarginArray(session, "", 10, ref status, ref a, ref b, ref c, ref d, out size));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, status);
            Assert.Equal(expected.Skip(1), new[] { a, b, c, d });

            double[] e = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchLowerOffsetPowerArray(session, "", 10, ref a, ref b, ref c, ref d, ref e, out size));
            // The five power arrays use all five rotations, so e must equal the rotation starting
            // at 4.
            Assert.Equal(expected, new[] { a, b, c, d, e });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchUpperOffsetPowerArray(session, "", 10, ref a, ref b, ref c, ref d, ref e, out size));
            Assert.Equal(expected, new[] { a, b, c, d, e });
        }

        [Fact]
        public void EnumCastArrays_CarryEveryIntUnchangedIncludingOnesNoEnumNames()
        {
            var session = Open();
            // Sideband 7, mask -9 and filter type 8 go through as plain ints. The casts in each
            // expected request keep those raw values, so the comparison shows that nothing was
            // clamped or remapped.
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetFrequencyArray(session, "", new[] { 1e6, 2e6 }, new[] { 3e6, 4e6 }, new[] { 1, 7 }));
            Sent(session, new SEMCfgOffsetFrequencyArrayRequest
            {
                OffsetStartFrequency = { 1e6, 2e6 }, OffsetStopFrequency = { 3e6, 4e6 }, OffsetSideband = { (SemOffsetSideband)1, (SemOffsetSideband)7 },
            });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetLimitFailMaskArray(session, "", new[] { 2, -9 }));
            Sent(session, new SEMCfgOffsetLimitFailMaskArrayRequest { LimitFailMask = { (SemOffsetLimitFailMask)2, (SemOffsetLimitFailMask)(-9) } });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetRBWFilterArray(session, "", new[] { 1e3, 3e4 }, new[] { 0, 8 }));
            Sent(session, new SEMCfgOffsetRBWFilterArrayRequest { OffsetRbw = { 1e3, 3e4 }, OffsetRbwFilterType = { (SemOffsetRbwFilterType)0, (SemOffsetRbwFilterType)8 } });
        }

        [Fact]
        public void RefArrays_AreReplacedNotFilledAndEmptyOrFailedFetchesGiveEmptyArrays()
        {
            var session = Open();
            Analyze(session, 1, 2);
            // spectrum starts as an alias of callersArray. After the fetch, spectrum holds the two
            // analyzed values while callersArray still holds four nines, which proves the
            // reference was swapped for a new array rather than written into.
            float[] callersArray = { 9, 9, 9, 9 };
            float[] spectrum = callersArray;
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPFetchSpectrum(session, "", 10, out _, out _, ref spectrum, out int size));
            Assert.Equal(new float[] { 1, 2 }, spectrum);
            Assert.Equal(new float[] { 9, 9, 9, 9 }, callersArray);

            // Analyzing with no values makes every fetch return zero-length arrays and a size of
            // 0. The non-empty arrays passed in show that earlier contents are not kept.
            Analyze(session);
            ComplexSingle[] constellation = { new ComplexSingle(1, 1) };
            sbyte[] bits = { 1 };
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccFetchPSSConstellationTrace(session, "", 10, ref constellation, out size));
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccFetchPUSCHDemodulatedBits(session, "", 10, ref bits, out size));
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPFetchSpectrum(session, "", 10, out _, out _, ref spectrum, out size));
            Assert.Equal((0, 0, 0, 0), (constellation.Length, bits.Length, spectrum.Length, size));

            // A session under a new name has had no Analyze call, so the fetch returns a negative
            // status, and both ref arrays still come back empty with size 0.
            var fresh = Open(nameof(RefArrays_AreReplacedNotFilledAndEmptyOrFailedFetchesGiveEmptyArrays) + "Fresh");
            double[] absolute = { 1 }, relative = { 1 };
            Assert.True(RFmxNRMXGrpcMethods.CHPFetchComponentCarrierMeasurementArray(fresh, "", 10, ref absolute, ref relative, out size) < 0);
            Assert.Equal((0, 0, 0), (absolute.Length, relative.Length, size));
        }

        [Fact]
        public void AServerThatIsNotThere_SurfacesAsRpcException()
        {
            // Binding to port 0 lets the system pick a free port, and stopping the listener frees
            // it, so the later call targets a port with nothing listening and the server reports
            // Unavailable.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var session = new RFmxInstrMXGrpcSessionInfo(new GrpcConnection($"http://127.0.0.1:{port}"), new Session { Name = "nowhere" });
            RpcException error = Assert.Throws<RpcException>(() => RFmxNRMXGrpcMethods.CfgFrequency(session, "", 1e9));
            Assert.Equal(StatusCode.Unavailable, error.StatusCode);
        }
    }
}
