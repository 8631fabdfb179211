/*
 * Wraps NR measurement result fetches as blocking gRPC calls, one static method per remote fetch,
 * covering modulation accuracy, ACP, TXP, PVT, OBW and SEM results. Every method follows the same
 * path. It builds a request from the session handle in sessionInfo, the selector string and the
 * timeout. It then gets the NR client from the session's gRPC connection and waits for the unary
 * call to finish. Finally it copies response fields into its out and ref parameters and returns
 * the response's status code. No method reads or writes fields of this class; the only state they
 * share is the session and connection carried in by sessionInfo.
 */
using Google.Protobuf;
using Grpc.Core;
using System;
using System.Linq;
using NationalInstruments.Grpc.NiRFmxNR;
using NationalInstruments.RFmx.InstrGrpc.Internal;

namespace NationalInstruments.RFmx.NRGrpc.Internal
{
    internal static partial class RFmxNRMXGrpcMethods
    {
        /// <summary>
        /// Fetches the spectral flatness trace with its lower and upper mask traces in one call, so
        /// all three arrays and the single x0 and dx come from the same response. Each ref array is
        /// replaced by a new array built from the response, so a buffer the caller passes in is
        /// neither filled nor reused, and its earlier length has no effect on the result.
        /// </summary>
        internal static int ModAccFetchSpectralFlatnessTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] spectralFlatness, ref System.Single[] spectralFlatnessLowerMask, ref System.Single[] spectralFlatnessUpperMask, out System.Int32 actualArraySize)
        {
            // The selector string and timeout are forwarded as given; this method does no
            // validation of either, including an empty or null selector.
            ModAccFetchSpectralFlatnessTraceRequest request = new ModAccFetchSpectralFlatnessTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            // The client is requested from the connection on every fetch rather than stored in
            // this class. The call blocks until a reply arrives, and nothing here catches
            // exceptions, so any failure raised by the call reaches the caller instead of becoming
            // a status code.
            ModAccFetchSpectralFlatnessTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchSpectralFlatnessTrace(request);
            // x0 and dx are copied unchanged from the response; no unit conversion or rescaling
            // happens on this side.
            x0 = response.X0;
            dx = response.Dx;
            spectralFlatness = response.SpectralFlatness.ToArray();
            spectralFlatnessLowerMask = response.SpectralFlatnessLowerMask.ToArray();
            spectralFlatnessUpperMask = response.SpectralFlatnessUpperMask.ToArray();
            // actualArraySize is read from its own response field, not computed from the arrays
            // built above, so this code does not itself tie it to their lengths.
            actualArraySize = response.ActualArraySize;
            // The status comes straight from the response, and every out and ref value has already
            // been assigned by this point whatever that status is. Callers must inspect it before
            // trusting the data.
            return response.Status;
        }

        /// <summary>
        /// Fetches the SSS constellation as complex samples, with no x0 or dx, only the array and
        /// its reported size.
        /// </summary>
        internal static int ModAccFetchSSSConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref ComplexSingle[] sssConstellation, out System.Int32 actualArraySize)
        {
            ModAccFetchSSSConstellationTraceRequest request = new ModAccFetchSSSConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ModAccFetchSSSConstellationTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchSSSConstellationTrace(request);
            // The SssConstellation field is passed through ToComplexSingle and then materialized
            // with ToArray, so the caller receives a fresh ComplexSingle array in place of the one
            // it passed by ref.
            sssConstellation = ToComplexSingle(response.SssConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the mean SSS RMS EVM trace per subcarrier. It uses the same request and copy
        /// pattern as the spectral flatness fetch, but returns a single float trace.
        /// </summary>
        internal static int ModAccFetchSSSRMSEVMPerSubcarrierMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] sssRmsEvmPerSubcarrierMean, out System.Int32 actualArraySize)
        {
            ModAccFetchSSSRMSEVMPerSubcarrierMeanTraceRequest request = new ModAccFetchSSSRMSEVMPerSubcarrierMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ModAccFetchSSSRMSEVMPerSubcarrierMeanTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchSSSRMSEVMPerSubcarrierMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            sssRmsEvmPerSubcarrierMean = response.SssRmsEvmPerSubcarrierMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the mean SSS RMS EVM trace per symbol. It mirrors the per-subcarrier fetch above
        /// apart from the RPC and the response field it reads.
        /// </summary>
        internal static int ModAccFetchSSSRMSEVMPerSymbolMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] sssRmsEvmPerSymbolMean, out System.Int32 actualArraySize)
        {
            ModAccFetchSSSRMSEVMPerSymbolMeanTraceRequest request = new ModAccFetchSSSRMSEVMPerSymbolMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ModAccFetchSSSRMSEVMPerSymbolMeanTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchSSSRMSEVMPerSymbolMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            sssRmsEvmPerSymbolMean = response.SssRmsEvmPerSymbolMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches subblock in-band emission with its mask and resource block indices as three
        /// double arrays. Unlike the trace fetches around it, this method returns no x0 or dx, only
        /// the three arrays and the size.
        /// </summary>
        internal static int ModAccFetchSubblockInBandEmissionTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref System.Double[] subblockInBandEmission, ref System.Double[] subblockInBandEmissionMask, ref System.Double[] subblockInBandEmissionRBIndices, out System.Int32 actualArraySize)
        {
            ModAccFetchSubblockInBandEmissionTraceRequest request = new ModAccFetchSubblockInBandEmissionTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ModAccFetchSubblockInBandEmissionTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchSubblockInBandEmissionTrace(request);
            subblockInBandEmission = response.SubblockInBandEmission.ToArray();
            subblockInBandEmissionMask = response.SubblockInBandEmissionMask.ToArray();
            // The response property is spelled SubblockInBandEmissionRbIndices, which differs in
            // case from the parameter name, so the generated property name must be kept when
            // editing.
            subblockInBandEmissionRBIndices = response.SubblockInBandEmissionRbIndices.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the mean IQ gain imbalance trace per subcarrier as floats together with x0 and
        /// dx.
        /// </summary>
        internal static int ModAccFetchIQGainImbalancePerSubcarrierMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] IQGainImbalancePerSubcarrierMean, out System.Int32 actualArraySize)
        {
            ModAccFetchIQGainImbalancePerSubcarrierMeanTraceRequest request = new ModAccFetchIQGainImbalancePerSubcarrierMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ModAccFetchIQGainImbalancePerSubcarrierMeanTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchIQGainImbalancePerSubcarrierMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            // The parameter starts with uppercase IQ while the response property uses Iq. Both
            // spellings come from their own declarations and must stay as they are.
            IQGainImbalancePerSubcarrierMean = response.IqGainImbalancePerSubcarrierMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the mean IQ quadrature error trace per subcarrier. It follows the same pattern
        /// as the gain imbalance fetch, reading IqQuadratureErrorPerSubcarrierMean instead.
        /// </summary>
        internal static int ModAccFetchIQQuadratureErrorPerSubcarrierMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] IQQuadratureErrorPerSubcarrierMean, out System.Int32 actualArraySize)
        {
            ModAccFetchIQQuadratureErrorPerSubcarrierMeanTraceRequest request = new ModAccFetchIQQuadratureErrorPerSubcarrierMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ModAccFetchIQQuadratureErrorPerSubcarrierMeanTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchIQQuadratureErrorPerSubcarrierMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            IQQuadratureErrorPerSubcarrierMean = response.IqQuadratureErrorPerSubcarrierMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches one ACP absolute powers trace. Like ACPFetchRelativePowersTrace and unlike the
        /// other methods here, its request also carries traceIndex.
        /// </summary>
        internal static int ACPFetchAbsolutePowersTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, System.Int32 traceIndex, out System.Double x0, out System.Double dx, ref System.Single[] absolutePowersTrace, out System.Int32 actualArraySize)
        {
            // traceIndex is copied into the TraceIndex request field without any range check in
            // this method, so an out-of-range index is only caught, if at all, outside this code.
            ACPFetchAbsolutePowersTraceRequest request = new ACPFetchAbsolutePowersTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout, TraceIndex = traceIndex };

            ACPFetchAbsolutePowersTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchAbsolutePowersTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            absolutePowersTrace = response.AbsolutePowersTrace.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the ACP component carrier absolute and relative power arrays from one response,
        /// returning no x0 or dx.
        /// </summary>
        internal static int ACPFetchComponentCarrierMeasurementArray(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref System.Double[] absolutePower, ref System.Double[] relativePower, out System.Int32 actualArraySize)
        {
            ACPFetchComponentCarrierMeasurementArrayRequest request = new ACPFetchComponentCarrierMeasurementArrayRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ACPFetchComponentCarrierMeasurementArrayResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchComponentCarrierMeasurementArray(request);
            absolutePower = response.AbsolutePower.ToArray();
            relativePower = response.RelativePower.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches four ACP offset power arrays from one response.
        /// </summary>
        internal static int ACPFetchOffsetMeasurementArray(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref System.Double[] lowerRelativePower, ref System.Double[] upperRelativePower, ref System.Double[] lowerAbsolutePower, ref System.Double[] upperAbsolutePower, out System.Int32 actualArraySize)
        {
            ACPFetchOffsetMeasurementArrayRequest request = new ACPFetchOffsetMeasurementArrayRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ACPFetchOffsetMeasurementArrayResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchOffsetMeasurementArray(request);
            // The fields are read in the order lower relative, upper relative, lower absolute,
            // upper absolute, matching the parameter order. A swap in either list would mix lower
            // and upper or relative and absolute values without any error.
            lowerRelativePower = response.LowerRelativePower.ToArray();
            upperRelativePower = response.UpperRelativePower.ToArray();
            lowerAbsolutePower = response.LowerAbsolutePower.ToArray();
            upperAbsolutePower = response.UpperAbsolutePower.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches one ACP relative powers trace selected by traceIndex. It mirrors the absolute
        /// powers fetch except for the RPC and the response field.
        /// </summary>
        internal static int ACPFetchRelativePowersTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, System.Int32 traceIndex, out System.Double x0, out System.Double dx, ref System.Single[] relativePowersTrace, out System.Int32 actualArraySize)
        {
            // As in the absolute powers request, traceIndex is forwarded unchecked in the
            // TraceIndex field.
            ACPFetchRelativePowersTraceRequest request = new ACPFetchRelativePowersTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout, TraceIndex = traceIndex };

            ACPFetchRelativePowersTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchRelativePowersTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            relativePowersTrace = response.RelativePowersTrace.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the ACP spectrum trace as floats with its x0 and dx.
        /// </summary>
        internal static int ACPFetchSpectrum(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] spectrum, out System.Int32 actualArraySize)
        {
            ACPFetchSpectrumRequest request = new ACPFetchSpectrumRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            ACPFetchSpectrumResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchSpectrum(request);
            x0 = response.X0;
            dx = response.Dx;
            spectrum = response.Spectrum.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the TXP power trace as floats with its x0 and dx, following the same request,
        /// call and copy steps as the other trace fetches.
        /// </summary>
        internal static int TXPFetchPowerTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] power, out System.Int32 actualArraySize)
        {
            TXPFetchPowerTraceRequest request = new TXPFetchPowerTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            TXPFetchPowerTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().TXPFetchPowerTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            power = response.Power.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the PVT per-result arrays: a status code array and four double arrays, one each
        /// for off power before, off power after, on power and burst width.
        /// </summary>
        internal static int PVTFetchMeasurementArray(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref System.Int32[] measurementStatus, ref System.Double[] absoluteOffPowerBefore, ref System.Double[] absoluteOffPowerAfter, ref System.Double[] absoluteONPower, ref System.Double[] burstWidth, out System.Int32 actualArraySize)
        {
            PVTFetchMeasurementArrayRequest request = new PVTFetchMeasurementArrayRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            PVTFetchMeasurementArrayResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().PVTFetchMeasurementArray(request);
            // The status list is converted element by element with Cast<Int32> before ToArray,
            // which yields the Int32 array the signature requires. If an element cannot be cast,
            // the enumeration throws and no later out value is reached.
            measurementStatus = response.MeasurementStatus.Cast<System.Int32>().ToArray();
            absoluteOffPowerBefore = response.AbsoluteOffPowerBefore.ToArray();
            absoluteOffPowerAfter = response.AbsoluteOffPowerAfter.ToArray();
            // The response property is AbsoluteOnPower while the parameter is absoluteONPower, and
            // that differing case must be kept when editing.
            absoluteONPower = response.AbsoluteOnPower.ToArray();
            burstWidth = response.BurstWidth.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the PVT signal power trace and its absolute limit trace. Both arrays come from
        /// one response described by a single x0 and dx.
        /// </summary>
        internal static int PVTFetchSignalPowerTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] signalPower, ref System.Single[] absoluteLimit, out System.Int32 actualArraySize)
        {
            PVTFetchSignalPowerTraceRequest request = new PVTFetchSignalPowerTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            PVTFetchSignalPowerTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().PVTFetchSignalPowerTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            signalPower = response.SignalPower.ToArray();
            absoluteLimit = response.AbsoluteLimit.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the PVT windowed signal power trace as floats with its x0 and dx.
        /// </summary>
        internal static int PVTFetchWindowedSignalPowerTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] windowedSignalPower, out System.Int32 actualArraySize)
        {
            PVTFetchWindowedSignalPowerTraceRequest request = new PVTFetchWindowedSignalPowerTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            PVTFetchWindowedSignalPowerTraceResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().PVTFetchWindowedSignalPowerTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            windowedSignalPower = response.WindowedSignalPower.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the OBW spectrum. It has the same shape as ACPFetchSpectrum but goes through the
        /// separate OBWFetchSpectrum RPC with its own request and response types.
        /// </summary>
        internal static int OBWFetchSpectrum(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, out System.Double x0, out System.Double dx, ref System.Single[] spectrum, out System.Int32 actualArraySize)
        {
            OBWFetchSpectrumRequest request = new OBWFetchSpectrumRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            OBWFetchSpectrumResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().OBWFetchSpectrum(request);
            x0 = response.X0;
            dx = response.Dx;
            spectrum = response.Spectrum.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches four SEM component carrier arrays: absolute power, peak absolute power, peak
        /// frequency and relative power, copied in parameter order.
        /// </summary>
        internal static int SEMFetchComponentCarrierMeasurementArray(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref System.Double[] absolutePower, ref System.Double[] peakAbsolutePower, ref System.Double[] peakFrequency, ref System.Double[] relativePower, out System.Int32 actualArraySize)
        {
            SEMFetchComponentCarrierMeasurementArrayRequest request = new SEMFetchComponentCarrierMeasurementArrayRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            SEMFetchComponentCarrierMeasurementArrayResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchComponentCarrierMeasurementArray(request);
            absolutePower = response.AbsolutePower.ToArray();
            peakAbsolutePower = response.PeakAbsolutePower.ToArray();
            peakFrequency = response.PeakFrequency.ToArray();
            relativePower = response.RelativePower.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches the SEM lower offset margin arrays: a status array plus margin, margin
        /// frequency, margin absolute power and margin relative power.
        /// </summary>
        internal static int SEMFetchLowerOffsetMarginArray(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref System.Int32[] measurementStatus, ref System.Double[] margin, ref System.Double[] marginFrequency, ref System.Double[] marginAbsolutePower, ref System.Double[] marginRelativePower, out System.Int32 actualArraySize)
        {
            SEMFetchLowerOffsetMarginArrayRequest request = new SEMFetchLowerOffsetMarginArrayRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            SEMFetchLowerOffsetMarginArrayResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchLowerOffsetMarginArray(request);
            // As in the PVT fetch, the status list goes through Cast<Int32> so the result matches
            // the Int32 array parameter.
            measurementStatus = response.MeasurementStatus.Cast<System.Int32>().ToArray();
            margin = response.Margin.ToArray();
            marginFrequency = response.MarginFrequency.ToArray();
            marginAbsolutePower = response.MarginAbsolutePower.ToArray();
            marginRelativePower = response.MarginRelativePower.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fetches five SEM lower offset power arrays from one response: total absolute, total
        /// relative, peak absolute, peak frequency and peak relative. Each is copied into the ref
        /// parameter of the same position.
        /// </summary>
        internal static int SEMFetchLowerOffsetPowerArray(RFmxInstrMXGrpcSessionInfo sessionInfo, System.String selectorString, System.Double timeout, ref System.Double[] totalAbsolutePower, ref System.Double[] totalRelativePower, ref System.Double[] peakAbsolutePower, ref System.Double[] peakFrequency, ref System.Double[] peakRelativePower, out System.Int32 actualArraySize)
        {
            SEMFetchLowerOffsetPowerArrayRequest request = new SEMFetchLowerOffsetPowerArrayRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };

            SEMFetchLowerOffsetPowerArrayResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchLowerOffsetPowerArray(request);
            totalAbsolutePower = response.TotalAbsolutePower.ToArray();
            totalRelativePower = response.TotalRelativePower.ToArray();
            peakAbsolutePower = response.PeakAbsolutePower.ToArray();
            peakFrequency = response.PeakFrequency.ToArray();
            peakRelativePower = response.PeakRelativePower.ToArray();
            // As elsewhere, the reported size is copied from the response instead of being taken
            // from any of the five arrays above.
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }
    }
}
