/*
 * Fetches NR spectral emission mask (SEM), channel power (CHP) and modulation accuracy (ModAcc)
 * results from an RFmx NR session over gRPC. Every method follows one pattern. It packs the
 * session handle from sessionInfo, the selector string and the timeout into a request message. It
 * then gets the NR client from the session's gRPC connection, makes one blocking call, copies the
 * response fields into out or ref parameters and returns the response's status code. No state is
 * kept between calls. Nothing here catches exceptions, so anything thrown by the client call, or
 * by a null sessionInfo or connection, reaches the caller unchanged.
 */
using System;
using System.Linq;
using NationalInstruments.Grpc.NiRFmxNR;
using NationalInstruments.RFmx.InstrGrpc.Internal;

namespace NationalInstruments.RFmx.NRGrpc.Internal
{
    internal static partial class RFmxNRMXGrpcMethods
    {
        /// <summary>
        /// Gives back the five lower-offset figures exactly as the server sends them, with no unit
        /// conversion or range check. The selector string is passed through unchecked, so any
        /// checking of it happens on the server.
        /// </summary>
        internal static Int32 SEMFetchLowerOffsetPower(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double totalAbsolutePower, out Double totalRelativePower, out Double peakAbsolutePower, out Double peakFrequency, out Double peakRelativePower)
        {
            // The timeout is forwarded as a request field only. This method sets no gRPC deadline
            // of its own, so how long the call can block depends on how the server treats this
            // value.
            var request = new SEMFetchLowerOffsetPowerRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            // A client is requested from the connection on every call. The call is synchronous, so
            // the calling thread waits for the reply.
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchLowerOffsetPower(request);
            totalAbsolutePower = response.TotalAbsolutePower;
            totalRelativePower = response.TotalRelativePower;
            peakAbsolutePower = response.PeakAbsolutePower;
            peakFrequency = response.PeakFrequency;
            peakRelativePower = response.PeakRelativePower;
            // The status is returned after all out values are filled, even when it is nonzero.
            // Callers must check it before trusting the outputs. On a failed fetch, fields the
            // server left unset read as zero under protobuf defaults.
            return response.Status;
        }

        /// <summary>
        /// Returns the SEM pass/fail style status as a bare integer rather than a typed value. Its
        /// meaning is whatever the server encoded.
        /// </summary>
        internal static Int32 SEMFetchMeasurementStatus(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Int32 measurementStatus)
        {
            var request = new SEMFetchMeasurementStatusRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchMeasurementStatus(request);
            // The raw numeric field is cast and passed on as sent, so a value outside any known
            // set of codes still reaches the caller instead of failing here.
            measurementStatus = (Int32)response.MeasurementStatusRaw;
            return response.Status;
        }

        /// <summary>
        /// Single-value SEM fetch; the aggregated power is copied straight from the response with
        /// no computation on this side.
        /// </summary>
        internal static Int32 SEMFetchTotalAggregatedPower(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double totalAggregatedPower)
        {
            var request = new SEMFetchTotalAggregatedPowerRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchTotalAggregatedPower(request);
            totalAggregatedPower = response.TotalAggregatedPower;
            return response.Status;
        }

        /// <summary>
        /// Two separate status values come back. measurementStatus is a result field of the
        /// measurement itself, while the return value is the status of the fetch call. A caller
        /// should read the first only when the second reports success.
        /// </summary>
        internal static Int32 SEMFetchUpperOffsetMargin(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Int32 measurementStatus, out Double margin, out Double marginFrequency, out Double marginAbsolutePower, out Double marginRelativePower)
        {
            var request = new SEMFetchUpperOffsetMarginRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchUpperOffsetMargin(request);
            // Same raw-field cast as in SEMFetchMeasurementStatus, so both methods report the
            // measurement status in the same integer form.
            measurementStatus = (Int32)response.MeasurementStatusRaw;
            margin = response.Margin;
            marginFrequency = response.MarginFrequency;
            marginAbsolutePower = response.MarginAbsolutePower;
            marginRelativePower = response.MarginRelativePower;
            return response.Status;
        }

        /// <summary>
        /// Mirrors SEMFetchLowerOffsetPower field for field but uses the upper-offset request. A
        /// change to one usually needs the same change in the other to keep their outputs aligned.
        /// </summary>
        internal static Int32 SEMFetchUpperOffsetPower(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double totalAbsolutePower, out Double totalRelativePower, out Double peakAbsolutePower, out Double peakFrequency, out Double peakRelativePower)
        {
            var request = new SEMFetchUpperOffsetPowerRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchUpperOffsetPower(request);
            totalAbsolutePower = response.TotalAbsolutePower;
            totalRelativePower = response.TotalRelativePower;
            peakAbsolutePower = response.PeakAbsolutePower;
            peakFrequency = response.PeakFrequency;
            peakRelativePower = response.PeakRelativePower;
            return response.Status;
        }
        
        /// <summary>
        /// Returns subblock power together with the integration bandwidth and frequency the server
        /// used for it. All three come from one response, so they always describe the same fetch.
        /// </summary>
        internal static Int32 SEMFetchSubblockMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double subblockPower, out Double integrationBandwidth, out double frequency)
        {
            var request = new SEMFetchSubblockMeasurementRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchSubblockMeasurement(request);
            subblockPower = response.SubblockPower;
            integrationBandwidth = response.IntegrationBandwidth;
            frequency = response.Frequency;
            return response.Status;
        }

        /// <summary>
        /// Returns the absolute and relative power of the component carrier named by the selector
        /// string. The relative value is taken from the server, not derived here from the absolute
        /// one.
        /// </summary>
        internal static Int32 CHPFetchComponentCarrierMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double absolutePower, out Double relativePower)
        {
            var request = new CHPFetchComponentCarrierMeasurementRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CHPFetchComponentCarrierMeasurement(request);
            absolutePower = response.AbsolutePower;
            relativePower = response.RelativePower;
            return response.Status;
        }

        /// <summary>
        /// Single-value CHP fetch for a subblock; the result is copied unchanged from the response.
        /// </summary>
        internal static Int32 CHPFetchSubblockPower(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double subblockPower)
        {
            var request = new CHPFetchSubblockPowerRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CHPFetchSubblockPower(request);
            subblockPower = response.SubblockPower;
            return response.Status;
        }

        /// <summary>
        /// CHP counterpart of SEMFetchTotalAggregatedPower, with the same request shape and return
        /// handling.
        /// </summary>
        internal static Int32 CHPFetchTotalAggregatedPower(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double totalAggregatedPower)
        {
            var request = new CHPFetchTotalAggregatedPowerRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CHPFetchTotalAggregatedPower(request);
            totalAggregatedPower = response.TotalAggregatedPower;
            return response.Status;
        }

        /// <summary>
        /// The ref arrays are outputs only. Whatever array the caller passes in is ignored and
        /// replaced with a new array built from the response, so a preallocated buffer is not
        /// filled in place. x0 and dx are passed through unchanged alongside the trace.
        /// </summary>
        internal static Int32 ModAccFetchInBandEmissionTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double x0, out Double dx, ref Single[] inBandEmission, ref Single[] inBandEmissionMask, out Int32 actualArraySize)
        {
            var request = new ModAccFetchInBandEmissionTraceRequest { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchInBandEmissionTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            // ToArray allocates a fresh array sized to the repeated field. A caller that keeps the
            // old reference will not see the new data.
            inBandEmission = response.InBandEmission.ToArray();
            // The mask array is built separately from the emission array. Nothing here checks that
            // the two have the same length.
            inBandEmissionMask = response.InBandEmissionMask.ToArray();
            // actualArraySize is copied from the response, not computed from the array lengths
            // above. Code relying on it should not assume it equals inBandEmission.Length.
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Constellation traces carry complex points, so the response values go through
        /// ToComplexSingle before being placed in a new array that replaces the caller's reference.
        /// </summary>
        internal static Int32 ModAccFetchPBCHDataConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] pbchDataConstellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPBCHDataConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPBCHDataConstellationTrace(request);
            // ToArray materializes the converted sequence right away, so the returned array does
            // not depend on the response object after this method returns.
            pbchDataConstellation = ToComplexSingle(response.PbchDataConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-subcarrier mean EVM trace for PBCH data. The Single values are copied one to one
        /// from the response, with x0 and dx describing the horizontal axis.
        /// </summary>
        internal static Int32 ModAccFetchPBCHDataRMSEVMPerSubcarrierMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double x0, out Double dx, ref Single[] pbchDataRmsEvmPerSubcarrierMean, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPBCHDataRMSEVMPerSubcarrierMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPBCHDataRMSEVMPerSubcarrierMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            pbchDataRmsEvmPerSubcarrierMean = response.PbchDataRmsEvmPerSubcarrierMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Per-symbol variant of the PBCH data EVM trace; it is identical in handling to the
        /// per-subcarrier method except for the request and response field used.
        /// </summary>
        internal static Int32 ModAccFetchPBCHDataRMSEVMPerSymbolMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double x0, out Double dx, ref Single[] pbchDataRmsEvmPerSymbolMean, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPBCHDataRMSEVMPerSymbolMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPBCHDataRMSEVMPerSymbolMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            pbchDataRmsEvmPerSymbolMean = response.PbchDataRmsEvmPerSymbolMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Same flow as ModAccFetchPBCHDataConstellationTrace but reads the DMRS constellation
        /// field. Keeping the two methods parallel avoids mismatched output conventions.
        /// </summary>
        internal static Int32 ModAccFetchPBCHDMRSConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] pbchDmrsConstellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPBCHDMRSConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPBCHDMRSConstellationTrace(request);
            pbchDmrsConstellation = ToComplexSingle(response.PbchDmrsConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// DMRS counterpart of the PBCH data per-subcarrier EVM trace; the output array is
        /// replaced, not filled.
        /// </summary>
        internal static Int32 ModAccFetchPBCHDMRSRMSEVMPerSubcarrierMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double x0, out Double dx, ref Single[] pbchDmrsRmsEvmPerSubcarrierMean, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPBCHDMRSRMSEVMPerSubcarrierMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPBCHDMRSRMSEVMPerSubcarrierMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            pbchDmrsRmsEvmPerSubcarrierMean = response.PbchDmrsRmsEvmPerSubcarrierMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// DMRS counterpart of the PBCH data per-symbol EVM trace, with the same replacement of the
        /// ref array and pass-through of actualArraySize.
        /// </summary>
        internal static Int32 ModAccFetchPBCHDMRSRMSEVMPerSymbolMeanTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, out Double x0, out Double dx, ref Single[] pbchDmrsRmsEvmPerSymbolMean, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPBCHDMRSRMSEVMPerSymbolMeanTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPBCHDMRSRMSEVMPerSymbolMeanTrace(request);
            x0 = response.X0;
            dx = response.Dx;
            pbchDmrsRmsEvmPerSymbolMean = response.PbchDmrsRmsEvmPerSymbolMean.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Each PDSCH constellation fetch below differs only in the request type and the response
        /// field read. The output array holds the points the server returned for that modulation
        /// order.
        /// </summary>
        internal static Int32 ModAccFetchPDSCH8PSKConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] psk8Constellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPDSCH8PSKConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCH8PSKConstellationTrace(request);
            psk8Constellation = ToComplexSingle(response.Psk8Constellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// The 1024QAM variant, with the same conversion and array replacement as the 8PSK one.
        /// </summary>
        internal static Int32 ModAccFetchPDSCH1024QAMConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] qam1024Constellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPDSCH1024QAMConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCH1024QAMConstellationTrace(request);
            qam1024Constellation = ToComplexSingle(response.Qam1024Constellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// The 16QAM variant; the caller's ref array is swapped for a newly built one.
        /// </summary>
        internal static Int32 ModAccFetchPDSCH16QAMConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] qam16Constellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPDSCH16QAMConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCH16QAMConstellationTrace(request);
            qam16Constellation = ToComplexSingle(response.Qam16Constellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// The 256QAM variant; actualArraySize comes from the response rather than from the
        /// converted array.
        /// </summary>
        internal static Int32 ModAccFetchPDSCH256QAMConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] qam256Constellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPDSCH256QAMConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCH256QAMConstellationTrace(request);
            qam256Constellation = ToComplexSingle(response.Qam256Constellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// The 64QAM variant, following the same request, convert and return sequence.
        /// </summary>
        internal static Int32 ModAccFetchPDSCH64QAMConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] qam64Constellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPDSCH64QAMConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCH64QAMConstellationTrace(request);
            qam64Constellation = ToComplexSingle(response.Qam64Constellation).ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Returns the PDSCH data constellation without a modulation-order split, using the same
        /// conversion path as the order-specific fetches above.
        /// </summary>
        internal static Int32 ModAccFetchPDSCHDataConstellationTrace(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double timeout, ref ComplexSingle[] pdschDataConstellation, out Int32 actualArraySize)
        {
            var request = new ModAccFetchPDSCHDataConstellationTraceRequest() { Instrument = sessionInfo.Session, SelectorString = selectorString, Timeout = timeout };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchPDSCHDataConstellationTrace(request);
            pdschDataConstellation = ToComplexSingle(response.PdschDataConstellation).ToArray();
            actualArraySize = response.ActualArraySize;
            // As in every method here, the server status is the only error signal returned.
            // Transport failures surface as exceptions from the client call, not as this value.
            return response.Status;
        }
    }
}
