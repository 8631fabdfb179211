// Part of the stand-in device server (see Program.cs): what it keeps per session, and the answers
// it computes from what the client sent. Fetches play back the last waveform analysed.
using Google.Protobuf;
using Google.Protobuf.Reflection;
using NationalInstruments.Grpc.Device;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DeviceServer
{
    /// <summary>Answers every NiRFmxNR call; state is kept per session name.</summary>
    public sealed class StandInDevice
    {
        private const int UnknownSignal = -1001;
        private const int UnknownList = -1002;
        private const int UnknownResult = -1003;
        private const int NothingAnalysed = -1004;
        private const int NothingInitiated = -1005;

        private static readonly Dictionary<int, string> ErrorDescriptions = new Dictionary<int, string>
        {
            [0] = "No error.",
            [UnknownSignal] = "The signal configuration does not exist.",
            [UnknownList] = "The list does not exist.",
            [UnknownResult] = "The named result does not exist.",
            [NothingAnalysed] = "Nothing has been analysed to fetch results from.",
            [NothingInitiated] = "No measurement has been initiated.",
        };

        private readonly Dictionary<string, SessionState> sessions = new Dictionary<string, SessionState>();
        private readonly ConcurrentDictionary<string, IMessage> lastRequests = new ConcurrentDictionary<string, IMessage>();

        /// <summary>The last request of the method as it arrived, or null if it was never called.</summary>
        public IMessage LastRequest(string method)
        {
            return lastRequests.TryGetValue(method, out IMessage request) ? request : null;
        }

        internal IMessage Handle(string method, IMessage request, IMessage response)
        {
            Console.WriteLine($"{method} {request}");
            lastRequests[method] = request;
            lock (sessions)
            {
                string name = ((Session)Get(request, "instrument"))?.Name ?? "";
                if (!sessions.TryGetValue(name, out SessionState session))
                {
                    sessions[name] = session = new SessionState();
                }
                Set(response, "status", Answer(session, method, request, response));
            }
            return response;
        }

        private static int Answer(SessionState session, string method, IMessage request, IMessage response)
        {
            string selector = (string)Get(request, "selector_string") ?? "";
            if (method.StartsWith("SetAttribute", StringComparison.Ordinal))
            {
                // Any selector and attribute id is stored as sent, with no check that the
                // attribute exists. RFmx itself returns an error for an attribute id it does not
                // define.
                session.Attributes[(selector, AttributeId(request))] = Get(request, "attr_val") ?? Get(request, "attr_val_raw");
                return 0;
            }
            if (method.StartsWith("GetAttribute", StringComparison.Ordinal))
            {
                FieldDescriptor field = response.Descriptor.FindFieldByName("attr_val") ?? response.Descriptor.FindFieldByName("attr_val_raw");
                if (session.Attributes.TryGetValue((selector, AttributeId(request)), out object value))
                {
                    field.Accessor.SetValue(response, Convert.ChangeType(value, field.Accessor.GetValue(response).GetType(), CultureInfo.InvariantCulture));
                }
                return 0;
            }
            switch (method)
            {
                case "ResetAttribute":
                    session.Attributes.Remove((selector, AttributeId(request)));
                    return 0;
                case "ResetToDefault":
                    foreach ((string Selector, int Id) key in session.Attributes.Keys.Where(entry => entry.Selector == selector).ToList())
                    {
                        session.Attributes.Remove(key);
                    }
                    return 0;
                case "CreateSignalConfiguration":
                    session.Signals.Add((string)Get(request, "signal_name"));
                    return 0;
                case "CloneSignalConfiguration":
                    return Clone(session, (string)Get(request, "old_signal_name"), (string)Get(request, "new_signal_name"));
                case "DeleteSignalConfiguration":
                    string signal = (string)Get(request, "signal_name");
                    return session.Signals.Remove(signal) ? 0 : session.Fail(UnknownSignal, $"Signal '{signal}' does not exist.");
                case "CreateList":
                    session.Lists[(string)Get(request, "list_name")] = 0;
                    return 0;
                case "CreateListStep":
                    string stepList = Part(selector, "list") ?? "";
                    if (!session.Lists.TryGetValue(stepList, out int step))
                    {
                        return session.Fail(UnknownList, $"List '{stepList}' does not exist.");
                    }
                    session.Lists[stepList] = step + 1;
                    Set(response, "created_step_index", step);
                    return 0;
                case "DeleteList":
                    string list = (string)Get(request, "list_name");
                    return session.Lists.Remove(list) ? 0 : session.Fail(UnknownList, $"List '{list}' does not exist.");
                case "Initiate":
                    // Initiate here only records the result name and marks the session as measured
                    // at once. So CheckMeasurementStatus reports done and
                    // WaitForMeasurementComplete succeeds straight away. In RFmx, Initiate starts
                    // an acquisition on the instrument that finishes later.
                    session.Results.Add((string)Get(request, "result_name"));
                    session.Measured = true;
                    return 0;
                case "AnalyzeIQ1Waveform":
                case "AnalyzeSpectrum1Waveform":
                    session.Results.Add((string)Get(request, "result_name"));
                    session.Measured = true;
                    session.X0 = (double)Get(request, "x0");
                    session.Dx = (double)Get(request, "dx");
                    session.Iq = ((IList<NIComplexNumberF32>)Get(request, "iq") ?? new List<NIComplexNumberF32>()).ToList();
                    session.Values = method == "AnalyzeIQ1Waveform"
                        ? session.Iq.Select(sample => (double)sample.Real * sample.Real + (double)sample.Imaginary * sample.Imaginary).ToList()
                        : ((IList<float>)Get(request, "spectrum")).Select(value => (double)value).ToList();
                    return 0;
                case "GetAllNamedResultNames":
                    Set(response, "result_names", string.Join(",", session.Results.Where(name => name.Length > 0)));
                    Set(response, "default_result_exists", session.Results.Contains("") ? 1 : 0);
                    return 0;
                case "ClearNamedResult":
                    string result = Part(selector, "result") ?? "";
                    return session.Results.Remove(result) ? 0 : session.Fail(UnknownResult, $"Result '{result}' does not exist.");
                case "ClearAllNamedResults":
                    session.Results.Clear();
                    return 0;
                case "CheckMeasurementStatus":
                    Set(response, "is_done", session.Measured ? 1 : 0);
                    return 0;
                case "WaitForMeasurementComplete":
                    return session.Measured ? 0 : session.Fail(NothingInitiated, ErrorDescriptions[NothingInitiated]);
                case "GetError":
                    Set(response, "error_code", session.ErrorCode);
                    Set(response, "error_description", session.ErrorDescription);
                    session.ErrorCode = 0;
                    session.ErrorDescription = "";
                    return 0;
                case "GetErrorString":
                    int code = (int)Get(request, "error_code");
                    Set(response, "error_description", ErrorDescriptions.TryGetValue(code, out string description) ? description : $"Unknown error code {code}.");
                    return 0;
            }
            if (method.Contains("Fetch") || method.EndsWith("AutoLevel", StringComparison.Ordinal) || method.Contains("Validate"))
            {
                return session.Values == null ? session.Fail(NothingAnalysed, ErrorDescriptions[NothingAnalysed]) : PlayBack(session, response);
            }
            // Every other method, including the Cfg calls, returns 0 and changes no state, so
            // settings sent that way are never read back. In RFmx these calls set attributes of
            // the signal configuration.
            return 0;
        }

        private static int Clone(SessionState session, string oldName, string newName)
        {
            if (!session.Signals.Contains(oldName))
            {
                return session.Fail(UnknownSignal, $"Signal '{oldName}' does not exist.");
            }
            session.Signals.Add(newName);
            foreach (KeyValuePair<(string Selector, int Id), object> attribute in session.Attributes.Where(entry => Part(entry.Key.Selector, "signal") == oldName).ToList())
            {
                string selector = string.Join("/", attribute.Key.Selector.Split('/').Select(part => part == "signal::" + oldName ? "signal::" + newName : part));
                session.Attributes[(selector, attribute.Key.Id)] = attribute.Value;
            }
            return 0;
        }

        /// <summary>
        /// Fills the response from the analysed waveform: x0 and dx as sent, every array with the
        /// analysed values (complex arrays with the IQ samples), actual_array_size with their count,
        /// and every other number with the values in turn, in field order. The n-th array of a
        /// response starts from the n-th value and wraps round, so parallel arrays differ.
        /// </summary>
        private static int PlayBack(SessionState session, IMessage response)
        {
            int next = 0;
            int arrays = 0;
            foreach (FieldDescriptor field in response.Descriptor.Fields.InFieldNumberOrder().Where(field => field.Name != "status"))
            {
                if (field.Name == "x0" || field.Name == "dx")
                {
                    field.Accessor.SetValue(response, field.Name == "x0" ? session.X0 : session.Dx);
                }
                else if (field.Name == "actual_array_size")
                {
                    field.Accessor.SetValue(response, session.Values.Count);
                }
                else if (field.IsRepeated)
                {
                    IList list = (IList)field.Accessor.GetValue(response);
                    int count = field.FieldType == FieldType.Message ? session.Iq.Count : session.Values.Count;
                    int start = arrays++;
                    for (int i = 0; i < count; i++)
                    {
                        int k = (start + i) % count;
                        list.Add(field.FieldType == FieldType.Message ? session.Iq[k].Clone() : Number(field, session.Values[k]));
                    }
                }
                else if (session.Values.Count > 0)
                {
                    field.Accessor.SetValue(response, Number(field, session.Values[next++ % session.Values.Count]));
                }
            }
            return 0;
        }

        private static object Number(FieldDescriptor field, double value)
        {
            switch (field.FieldType)
            {
                case FieldType.Double: return value;
                case FieldType.Float: return (float)value;
                case FieldType.UInt32: return (uint)Math.Round(value);
                case FieldType.Enum: return Enum.ToObject(field.EnumType.ClrType, (int)Math.Round(value));
                default: return (int)Math.Round(value);
            }
        }

        private static int AttributeId(IMessage request)
        {
            return Convert.ToInt32(Get(request, "attribute_id"), CultureInfo.InvariantCulture);
        }

        /// <summary>The value of the selector string's KEY::value part, or null if it has none.</summary>
        private static string Part(string selector, string key)
        {
            return selector.Split('/').Where(part => part.StartsWith(key + "::", StringComparison.Ordinal)).Select(part => part.Substring(key.Length + 2)).FirstOrDefault();
        }

        private static object Get(IMessage message, string field)
        {
            return message.Descriptor.FindFieldByName(field)?.Accessor.GetValue(message);
        }

        private static void Set(IMessage message, string field, object value)
        {
            message.Descriptor.FindFieldByName(field).Accessor.SetValue(message, value);
        }

        private sealed class SessionState
        {
            public readonly Dictionary<(string Selector, int Id), object> Attributes = new Dictionary<(string Selector, int Id), object>();
            public readonly HashSet<string> Signals = new HashSet<string>();
            public readonly Dictionary<string, int> Lists = new Dictionary<string, int>();
            public readonly SortedSet<string> Results = new SortedSet<string>(StringComparer.Ordinal);
            public bool Measured;
            public double X0;
            public double Dx;
            public List<double> Values;
            public List<NIComplexNumberF32> Iq;
            public int ErrorCode;
            public string ErrorDescription = "";

            public int Fail(int code, string description)
            {
                ErrorCode = code;
                ErrorDescription = description;
                return code;
            }
        }
    }
}
