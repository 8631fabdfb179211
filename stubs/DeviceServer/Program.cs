// Stand-in for the device server and the analyser it drives, which can't be had here. It serves
// the NiRFmxNR service over HTTP/2 without TLS on the address given with --urls, prints one line
// per call, and answers from what the client sent (see StandInDevice). It measures nothing.
DeviceServer.StandInServer.Build(args).Run();
