// Part of the stand-in device server (see Program.cs).
using Google.Protobuf;
using Grpc.AspNetCore.Server.Model;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NationalInstruments.Grpc.NiRFmxNR;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DeviceServer
{
    /// <summary>Builds the stand-in server: every RPC of NiRFmxNR goes to one StandInDevice.</summary>
    public static class StandInServer
    {
        public static WebApplication Build(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureEndpointDefaults(endpoint => endpoint.Protocols = HttpProtocols.Http2));
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            builder.Services.AddGrpc();
            builder.Services.AddSingleton<StandInDevice>();
            builder.Services.AddSingleton<IServiceMethodProvider<StandInDevice>, MethodProvider>();
            WebApplication app = builder.Build();
            app.MapGrpcService<StandInDevice>();
            return app;
        }

        /// <summary>Adds each method the generated code binds as a unary method of the device.</summary>
        private sealed class MethodProvider : IServiceMethodProvider<StandInDevice>
        {
            public void OnServiceMethodDiscovery(ServiceMethodProviderContext<StandInDevice> context)
            {
                NiRFmxNR.BindService(new Binder(context), null);
            }
        }

        private sealed class Binder : ServiceBinderBase
        {
            private readonly ServiceMethodProviderContext<StandInDevice> context;

            public Binder(ServiceMethodProviderContext<StandInDevice> context)
            {
                this.context = context;
            }

            public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, UnaryServerMethod<TRequest, TResponse> handler)
            {
                // Every method is answered by StandInDevice.Handle under its bare name, and the
                // generated handler passed in is never used.
                context.AddUnaryMethod(method, new List<object>(), (device, request, callContext) =>
                    Task.FromResult((TResponse)device.Handle(method.Name, (IMessage)request, (IMessage)Activator.CreateInstance<TResponse>())));
            }
        }
    }
}
