/*
 * Forwards NR modulation-accuracy trace and demodulated-bit fetches to a remote RFmx service over
 * gRPC. Each method follows the same path. It copies the session handle, selector string and
 * timeout into a request message. It gets a typed NiRFmxNR client from the session's gRPC
 * connection and makes one blocking call. It then copies the response fields into the caller's out
 * and ref parameters and returns the response's status integer. The methods read nothing but their
 * arguments, so they can be called in any order, and the status is handed back unchecked for
 * callers to interpret.
 */
using NationalInstruments.RFmx.InstrGrpc.Internal;
using System.Linq;
using NationalInstruments.Grpc;
using Grpc.Core;

namespace NationalInstruments.RFmx.NRGrpc.Internal
{
    internal static partial class RFmxNRMXGrpcMethods
    {
        /// <summary>
        /// Returns demodulated PDSCH bits as a new sbyte array. The array the caller passes by ref
        /// is never read, only replaced, so its incoming length and contents do not matter.
        /// </summary>
        internal static int ModAccFetchPDSCHDemodulatedBits(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref sbyte[] bits, out int actualArraySize)
        {
            // The request carries only these three fields. No buffer size is sent, so the server
            // alone decides how many elements come back.
            var request = new Grpc.NiRFmxNR.ModAccFetchPDSCHDemodulatedBitsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            // The call passes no CallOptions, so no gRPC deadline is set and the timeout travels
            // only inside the request. If Grpc.Core throws an RpcException, it propagates before
            // any parameter is written, so bits keeps whatever array the caller passed.
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCHDemodulatedBits(request);

            // ToSbyte adapts the response's Bits field, and ToArray materialises the result into a
            // fresh array that the caller then owns.
            bits = ToSbyte(response.Bits).ToArray();
            // The count is copied as the server reported it and is not compared with bits.Length
            // here.
            actualArraySize = response.ActualArraySize;
            // A non-zero status is returned as a plain integer rather than thrown, so callers must
            // check it themselves.
            return response.Status;
        }

        /// <summary>
        /// Has the same request and response shape as the bits fetch. The trace elements are
        /// complex values, so they pass through ToComplexSingle before being copied into a new
        /// ComplexSingle array.
        /// </summary>
        internal static int ModAccFetchPDSCHDMRSConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] pdschDmrsConstellation, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPDSCHDMRSConstellationTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCHDMRSConstellationTrace(request);

            // The converted sequence replaces pdschDmrsConstellation outright rather than filling
            // the caller's existing array.
            pdschDmrsConstellation = ToComplexSingle(response.PdschDmrsConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Apart from the request type, RPC name and response field, this is identical to the PDSCH
        /// DMRS fetch above, so a change to the shared pattern has to be repeated in every sibling.
        /// </summary>
        internal static int ModAccFetchPDSCHPTRSConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] pdschPtrsConstellation, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPDSCHPTRSConstellationTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCHPTRSConstellationTrace(request);

            pdschPtrsConstellation = ToComplexSingle(response.PdschPtrsConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Uses the complex-trace pattern and returns no x0 or dx, unlike the float traces further
        /// down.
        /// </summary>
        internal static int ModAccFetchPDSCHQPSKConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] qpskConstellation, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPDSCHQPSKConstellationTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCHQPSKConstellationTrace(request);

            // The QPSK constellation arrives as a repeated field and needs the same
            // ToComplexSingle conversion as the other constellation traces.
            qpskConstellation = ToComplexSingle(response.QpskConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Float-trace pattern: besides the array, it returns x0 and dx from the response as
        /// separate doubles. These are copied without conversion and are not derived from the
        /// array.
        /// </summary>
        internal static int ModAccFetchPeakEVMPerSlotMaximumTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] peakEvmPerSlotMaximum, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPeakEVMPerSlotMaximumTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPeakEVMPerSlotMaximumTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            // The repeated field is already float-typed, so ToArray copies it with no helper.
            // Protobuf repeated fields are never null, so an empty trace becomes a zero-length
            // array.
            peakEvmPerSlotMaximum = response.PeakEvmPerSlotMaximum.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-subcarrier counterpart of the per-slot peak trace. Only the request type, RPC name
        /// and response field differ.
        /// </summary>
        internal static int ModAccFetchPeakEVMPerSubcarrierMaximumTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] peakEvmPerSubcarrierMaximum, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPeakEVMPerSubcarrierMaximumTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPeakEVMPerSubcarrierMaximumTrace(request);

            // All writes happen after the single RPC returns, so their order among themselves has
            // no effect on what the caller sees.
            x0 = response.X0;
            dx = response.Dx;
            peakEvmPerSubcarrierMaximum = response.PeakEvmPerSubcarrierMaximum.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-symbol peak trace. As with every out parameter here, x0, dx and actualArraySize are
        /// only observable by the caller when the method returns normally.
        /// </summary>
        internal static int ModAccFetchPeakEVMPerSymbolMaximumTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] peakEvmPerSymbolMaximum, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPeakEVMPerSymbolMaximumTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPeakEVMPerSymbolMaximumTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            // The trace length comes from the response field, so a caller sizing loops from
            // actualArraySize instead relies on the server keeping the two consistent.
            peakEvmPerSymbolMaximum = response.PeakEvmPerSymbolMaximum.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// PSS constellation fetch in the complex-trace pattern. One RPC yields one array plus its
        /// reported size.
        /// </summary>
        internal static int ModAccFetchPSSConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] pssConstellation, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPSSConstellationTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPSSConstellationTrace(request);

            pssConstellation = ToComplexSingle(response.PssConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// PSS per-subcarrier mean trace, in the float pattern with x0, dx and the array all taken
        /// from one response.
        /// </summary>
        internal static int ModAccFetchPSSRMSEVMPerSubcarrierMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] pssRmsEvmPerSubcarrierMean, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPSSRMSEVMPerSubcarrierMeanTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPSSRMSEVMPerSubcarrierMeanTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            pssRmsEvmPerSubcarrierMean = response.PssRmsEvmPerSubcarrierMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// timeout is forwarded as a double without any range check, so zero or negative values are
        /// passed to the server unchanged.
        /// </summary>
        internal static int ModAccFetchPSSRMSEVMPerSymbolMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] pssRmsEvmPerSymbolMean, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPSSRMSEVMPerSymbolMeanTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPSSRMSEVMPerSymbolMeanTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            pssRmsEvmPerSymbolMean = response.PssRmsEvmPerSymbolMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Uplink data constellation; the complex values go through ToComplexSingle exactly as in
        /// the downlink traces.
        /// </summary>
        internal static int ModAccFetchPUSCHDataConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] puschDataConstellation, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPUSCHDataConstellationTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPUSCHDataConstellationTrace(request);

            puschDataConstellation = ToComplexSingle(response.PuschDataConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Uplink counterpart of the PDSCH bits fetch, using the same ToSbyte conversion and the
        /// same rule that the incoming array is discarded.
        /// </summary>
        internal static int ModAccFetchPUSCHDemodulatedBits(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref sbyte[] bits, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPUSCHDemodulatedBitsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPUSCHDemodulatedBits(request);

            bits = ToSbyte(response.Bits).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// PUSCH DMRS constellation; it differs from the PDSCH DMRS fetch only in its request, RPC
        /// and response field names.
        /// </summary>
        internal static int ModAccFetchPUSCHDMRSConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] puschDmrsConstellation, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPUSCHDMRSConstellationTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPUSCHDMRSConstellationTrace(request);

            puschDmrsConstellation = ToComplexSingle(response.PuschDmrsConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// PUSCH PTRS constellation, with the same complex-trace pattern and no axis values.
        /// </summary>
        internal static int ModAccFetchPUSCHPTRSConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] puschPtrsConstellation, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPUSCHPTRSConstellationTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPUSCHPTRSConstellationTrace(request);

            // If the RPC throws before this line, puschPtrsConstellation still refers to the
            // caller's original array.
            puschPtrsConstellation = ToComplexSingle(response.PuschPtrsConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-slot mean trace in the float pattern. The response supplies x0 and dx alongside the
        /// values.
        /// </summary>
        internal static int ModAccFetchRMSEVMPerSlotMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] rmsEvmPerSlotMean, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchRMSEVMPerSlotMeanTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchRMSEVMPerSlotMeanTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            rmsEvmPerSlotMean = response.RmsEvmPerSlotMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-subcarrier mean trace. The request needs only the session, selector and timeout,
        /// like every other fetch in this class.
        /// </summary>
        internal static int ModAccFetchRMSEVMPerSubcarrierMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] rmsEvmPerSubcarrierMean, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchRMSEVMPerSubcarrierMeanTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            // A client is requested from GrpcConnection on each call rather than being stored in
            // this static class, which holds no fields.
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchRMSEVMPerSubcarrierMeanTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            rmsEvmPerSubcarrierMean = response.RmsEvmPerSubcarrierMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-symbol mean trace; the float values are copied directly and need no conversion
        /// helper.
        /// </summary>
        internal static int ModAccFetchRMSEVMPerSymbolMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] rmsEvmPerSymbolMean, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchRMSEVMPerSymbolMeanTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchRMSEVMPerSymbolMeanTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            rmsEvmPerSymbolMean = response.RmsEvmPerSymbolMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-symbol mean trace whose response field is RmsEvmHighPerSymbolMean. It is paired with
        /// the Low variant below, and the two differ only in message and field names.
        /// </summary>
        internal static int ModAccFetchRMSEVMHighPerSymbolMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] rmsEvmHighPerSymbolMean, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchRMSEVMHighPerSymbolMeanTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchRMSEVMHighPerSymbolMeanTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            rmsEvmHighPerSymbolMean = response.RmsEvmHighPerSymbolMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Low counterpart of the High per-symbol trace above; the same x0, dx, array and size
        /// outputs come from one call.
        /// </summary>
        internal static int ModAccFetchRMSEVMLowPerSymbolMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] rmsEvmLowPerSymbolMean, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchRMSEVMLowPerSymbolMeanTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchRMSEVMLowPerSymbolMeanTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            rmsEvmLowPerSymbolMean = response.RmsEvmLowPerSymbolMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Float-trace pattern: the transient locations are returned as floats with their own x0
        /// and dx, just like the EVM traces.
        /// </summary>
        internal static int ModAccFetchTransientPeriodLocationsTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] transientPeriodLocations, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchTransientPeriodLocationsTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchTransientPeriodLocationsTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            transientPeriodLocations = response.TransientPeriodLocations.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// PUSCH phase-offset trace. The response array replaces puschPhaseOffset, and its reported
        /// size is copied separately.
        /// </summary>
        internal static int ModAccFetchPUSCHPhaseOffsetTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] puschPhaseOffset, out int actualArraySize)
        {
            var request = new Grpc.NiRFmxNR.ModAccFetchPUSCHPhaseOffsetTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchPUSCHPhaseOffsetTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            puschPhaseOffset = response.PuschPhaseOffset.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-slot maximum frequency-error trace, the last of the float traces in the same x0, dx,
        /// array and size form.
        /// </summary>
        internal static int ModAccFetchFrequencyErrorPerSlotMaximumTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] frequencyErrorPerSlotMaximum, out int actualArraySize)
        {
            // A null selectorString makes the generated protobuf setter throw
            // ArgumentNullException, so the method fails before any RPC is made.
            var request = new Grpc.NiRFmxNR.ModAccFetchFrequencyErrorPerSlotMaximumTraceRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccFetchFrequencyErrorPerSlotMaximumTrace(request);

            x0 = response.X0;
            dx = response.Dx;
            frequencyErrorPerSlotMaximum = response.FrequencyErrorPerSlotMaximum.ToArray();
            actualArraySize = response.ActualArraySize;
            // The status is returned without interpretation, as in every fetch above.
            return response.Status;
        }
    }
}
