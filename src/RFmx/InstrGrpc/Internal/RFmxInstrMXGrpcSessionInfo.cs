using NationalInstruments.Grpc.Device;

namespace NationalInstruments.RFmx.InstrGrpc.Internal
{
    /// <summary>
    /// A session on the device server: the Session sent with every request, and the connection
    /// the calls go through.
    /// </summary>
    internal sealed class RFmxInstrMXGrpcSessionInfo
    {
        internal RFmxInstrMXGrpcSessionInfo(GrpcConnection grpcConnection, Session session)
        {
            GrpcConnection = grpcConnection;
            Session = session;
        }

        internal GrpcConnection GrpcConnection { get; }

        internal Session Session { get; }
    }
}
