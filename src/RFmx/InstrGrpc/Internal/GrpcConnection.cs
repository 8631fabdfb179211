using Grpc.Core;
using Grpc.Net.Client;
using System;
using System.Collections.Concurrent;

namespace NationalInstruments.RFmx.InstrGrpc.Internal
{
    /// <summary>
    /// One gRPC channel to the device server. Every generated client is made once per type on that
    /// channel and handed out again on each later call.
    /// </summary>
    internal sealed class GrpcConnection
    {
        private readonly GrpcChannel channel;
        private readonly ConcurrentDictionary<Type, object> clients = new ConcurrentDictionary<Type, object>();

        internal GrpcConnection(string address)
        {
            channel = GrpcChannel.ForAddress(address);
        }

        internal T GetClient<T>() where T : ClientBase<T>
        {
            return (T)clients.GetOrAdd(typeof(T), type => Activator.CreateInstance(type, channel));
        }
    }
}
