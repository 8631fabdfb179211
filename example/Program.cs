// One short use of the library: configure, analyse a waveform, fetch results, and read an error.
// Usage: dotnet run --project example -- http://127.0.0.1:31763
using NationalInstruments;
using NationalInstruments.Grpc.Device;
using NationalInstruments.RFmx.InstrGrpc.Internal;
using NationalInstruments.RFmx.NRGrpc.Internal;
using System;
using System.Linq;

const int AttributeId = 42; // any attribute id: the server keeps what it is sent
// Two flag values ORed into one mask, 65, which SelectMeasurements sends to the server as a single
// number.
const int SelectTxpAndModAcc = 64 | 1;

// args[0] is the server address from the usage line. Every call below goes through this one
// connection under the session named "example", so all of them act on that session's state on the
// server.
var connection = new GrpcConnection(args[0]);
var session = new RFmxInstrMXGrpcSessionInfo(connection, new Session { Name = "example" });

// Each call returns an int status, which is printed as is. A failing call does not stop the run;
// its message is read only through GetError at the end.
Console.WriteLine($"CfgRF: status {RFmxNRMXGrpcMethods.CfgRF(session, "", 3.5e9, 0, 0)}");
Console.WriteLine($"CfgIQPowerEdgeTrigger: status {RFmxNRMXGrpcMethods.CfgIQPowerEdgeTrigger(session, "", "0", 0, -20, 0, 0, 0, 0, true)}");
Console.WriteLine($"SelectMeasurements: status {RFmxNRMXGrpcMethods.SelectMeasurements(session, "", SelectTxpAndModAcc, true)}");

// Eight samples at steps of π/4 go round an ellipse whose imaginary axis is halved. For example, i
// = 1 gives (0.707, 0.354) and i = 2 gives (0, 0.5).
ComplexSingle[] waveform = Enumerable.Range(0, 8).Select(i => new ComplexSingle((float)Math.Cos(i * Math.PI / 4), (float)Math.Sin(i * Math.PI / 4) / 2)).ToArray();
Console.WriteLine($"AnalyzeIQ1Waveform of {string.Join(" ", waveform.Select(Show))}: status {RFmxNRMXGrpcMethods.AnalyzeIQ1Waveform(session, "", "", 0, 1e-6, waveform, true, 0)}");

int status = RFmxNRMXGrpcMethods.TXPFetchMeasurement(session, "", 10, out double averagePowerMean, out double peakPowerMaximum);
Console.WriteLine($"TXPFetchMeasurement: status {status}, average power mean {averagePowerMean}, peak power maximum {peakPowerMaximum}");

float[] power = null;
// power starts as null and is passed by ref, so the call supplies the array; size reports how many
// points it holds.
status = RFmxNRMXGrpcMethods.TXPFetchPowerTrace(session, "", 10, out double x0, out double dx, ref power, out int size);
Console.WriteLine($"TXPFetchPowerTrace: status {status}, x0 {x0}, dx {dx}, {size} points: {string.Join(" ", power)}");

ComplexSingle[] constellation = null;
status = RFmxNRMXGrpcMethods.ModAccFetchPDSCHQPSKConstellationTrace(session, "", 10, ref constellation, out size);
Console.WriteLine($"ModAccFetchPDSCHQPSKConstellationTrace: status {status}, {size} points: {string.Join(" ", constellation.Select(Show))}");

Console.WriteLine($"SetAttributeF64: status {RFmxNRMXGrpcMethods.SetAttributeF64(session, "", AttributeId, -12.5)}");
status = RFmxNRMXGrpcMethods.GetAttributeF64(session, "", AttributeId, out double attribute);
Console.WriteLine($"GetAttributeF64: status {status}, value {attribute}");

// No signal of this name was created in this session, so the call fails. GetError below then reads
// the code and message of that failure.
Console.WriteLine($"DeleteSignalConfiguration of an unknown signal: status {RFmxNRMXGrpcMethods.DeleteSignalConfiguration(session, "no such signal")}");
status = RFmxNRMXGrpcMethods.GetError(session, out int errorCode, out string errorDescription);
Console.WriteLine($"GetError: status {status}, error {errorCode}: {errorDescription}");

// Formats both parts with at most three decimals, so 0.70710677 prints as 0.707 and 0 prints as 0.
static string Show(ComplexSingle value) => $"({value.Real:0.###}, {value.Imaginary:0.###})";
