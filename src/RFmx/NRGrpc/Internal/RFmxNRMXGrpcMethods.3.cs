/*
 * Each method turns flat arguments into one NR request message, sends it with a blocking call on
 * the NiRFmxNR client taken from the session's gRPC connection, and returns the reply's integer
 * status. Every request carries the session handle from sessionInfo plus the caller's selector
 * string, and that session object is the only state the methods share. Configuration methods send
 * values and return only the status. Fetch methods also send a timeout and copy fields of the
 * reply into out parameters. No method inspects the status or catches exceptions, so callers
 * decide what a nonzero status means and how to handle a call that throws.
 */
using NationalInstruments.Grpc.NiRFmxNR;
using NationalInstruments.RFmx.InstrGrpc.Internal;
using System;

namespace NationalInstruments.RFmx.NRGrpc.Internal
{
    internal static partial class RFmxNRMXGrpcMethods
    {
        /// <summary>
        /// Sets the RBW value and filter type for the offsets that the selector string picks. The
        /// filter type integer goes into the Raw field unchanged, so this method does no enum
        /// conversion or range check and sends any value as given.
        /// </summary>
        internal static Int32 SEMCfgOffsetRBWFilter(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double offsetRbw, Int32 offsetRbwFilterType)
        {
            var request = new SEMCfgOffsetRBWFilterRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                OffsetRbw = offsetRbw,
                OffsetRbwFilterTypeRaw = offsetRbwFilterType,
            };
            // A client is requested from the connection on every invocation. The call blocks until
            // the server replies, and a failed RPC leaves this method by exception rather than as
            // a status value.
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMCfgOffsetRBWFilter(
request);
            // The server's status is passed back as is, and nothing here branches on it.
            return response.Status;
        }

        /// <summary>
        /// Array form of the relative-limit setter, with one start and one stop value per offset
        /// addressed by the selector.
        /// </summary>
        internal static Int32 SEMCfgOffsetRelativeLimitArray(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double[] relativeLimitStart, Double[] relativeLimitStop)
        {
            // The braces syntax adds each array element to the request's existing repeated fields
            // instead of assigning a new list. The two arrays are sent as given, and nothing here
            // checks that their lengths match.
            var request = new SEMCfgOffsetRelativeLimitArrayRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                RelativeLimitStart = { relativeLimitStart },
                RelativeLimitStop = { relativeLimitStop },
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMCfgOffsetRelativeLimitArray(
request);
            return response.Status;
        }

        /// <summary>
        /// Scalar form of the relative-limit setter. It sends one start and one stop value in place
        /// of the arrays used by the method above.
        /// </summary>
        internal static Int32 SEMCfgOffsetRelativeLimit(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double relativeLimitStart, Double relativeLimitStop)
        {
            var request = new SEMCfgOffsetRelativeLimitRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                RelativeLimitStart = relativeLimitStart,
                RelativeLimitStop = relativeLimitStop,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMCfgOffsetRelativeLimit(
request);
            return response.Status;
        }

        /// <summary>
        /// The auto flag goes through the Raw field as a plain integer. The interval is sent with
        /// it whatever the flag's value, so this method never chooses between the two.
        /// </summary>
        internal static Int32 SEMCfgSweepTime(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Int32 sweepTimeAuto, Double sweepTimeInterval)
        {
            var request = new SEMCfgSweepTimeRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                SweepTimeAutoRaw = sweepTimeAuto,
                SweepTimeInterval = sweepTimeInterval,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMCfgSweepTime(
request);
            return response.Status;
        }

        /// <summary>
        /// Sends the uplink mask type integer unchanged through the Raw field.
        /// </summary>
        internal static Int32 SEMCfgUplinkMaskType(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Int32 uplinkMaskType)
        {
            var request = new SEMCfgUplinkMaskTypeRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                UplinkMaskTypeRaw = uplinkMaskType,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMCfgUplinkMaskType(
request);
            return response.Status;
        }

        /// <summary>
        /// All three averaging values are always sent. The count goes out even when the enabled
        /// flag is off, and the two integer choices use Raw fields without conversion.
        /// </summary>
        internal static Int32 CHPCfgAveraging(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Int32 averagingEnabled, Int32 averagingCount, Int32 averagingType)
        {
            var request = new CHPCfgAveragingRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AveragingEnabledRaw = averagingEnabled,
                AveragingCount = averagingCount,
                AveragingTypeRaw = averagingType,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CHPCfgAveraging(
request);
            return response.Status;
        }

        /// <summary>
        /// Mirrors the SEM offset RBW setter but adds an auto flag. The explicit rbw value is sent
        /// alongside the flag in every case.
        /// </summary>
        internal static Int32 CHPCfgRBWFilter(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Int32 rbwAuto, Double rbw, Int32 rbwFilterType)
        {
            var request = new CHPCfgRBWFilterRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                RbwAutoRaw = rbwAuto,
                Rbw = rbw,
                RbwFilterTypeRaw = rbwFilterType,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CHPCfgRBWFilter(
request);
            return response.Status;
        }

        /// <summary>
        /// Same shape as the SEM sweep-time setter but a separate RPC, so it configures only the
        /// CHP settings.
        /// </summary>
        internal static Int32 CHPCfgSweepTime(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Int32 sweepTimeAuto, Double sweepTimeInterval)
        {
            var request = new CHPCfgSweepTimeRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                SweepTimeAutoRaw = sweepTimeAuto,
                SweepTimeInterval = sweepTimeInterval,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CHPCfgSweepTime(
request);
            return response.Status;
        }

        /// <summary>
        /// Sends only the external attenuation. CfgRF can set this value together with frequency
        /// and reference level.
        /// </summary>
        internal static Int32 CfgExternalAttenuation(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double externalAttenuation)
        {
            var request = new CfgExternalAttenuationRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                ExternalAttenuation = externalAttenuation,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfgExternalAttenuation(
request);
            return response.Status;
        }

        /// <summary>
        /// Sends only the center frequency, which is one of the three values CfgRF also carries.
        /// </summary>
        internal static Int32 CfgFrequency(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double centerFrequency)
        {
            var request = new CfgFrequencyRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                CenterFrequency = centerFrequency,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfgFrequency(
request);
            return response.Status;
        }

        /// <summary>
        /// The category integer is written to GnodebCategoryRaw. The field name differs in case
        /// from the parameter, and the value is not converted.
        /// </summary>
        internal static Int32 CfggNodeBCategory(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Int32 gNodeBCategory)
        {
            var request = new CfggNodeBCategoryRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                GnodebCategoryRaw = gNodeBCategory,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfggNodeBCategory(
request);
            return response.Status;
        }

        /// <summary>
        /// Sends only the reference level, which is the third value CfgRF can set in the same call.
        /// </summary>
        internal static Int32 CfgReferenceLevel(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double referenceLevel)
        {
            var request = new CfgReferenceLevelRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                ReferenceLevel = referenceLevel,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfgReferenceLevel(
request);
            return response.Status;
        }

        /// <summary>
        /// Carries the same three fields as CfgFrequency, CfgReferenceLevel and
        /// CfgExternalAttenuation in one request. All three are set in a single round trip, and
        /// there is no way to leave one out.
        /// </summary>
        internal static Int32 CfgRF(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double centerFrequency, Double referenceLevel, Double externalAttenuation)
        {
            var request = new CfgRFRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                CenterFrequency = centerFrequency,
                ReferenceLevel = referenceLevel,
                ExternalAttenuation = externalAttenuation,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfgRF(
request);
            return response.Status;
        }

        /// <summary>
        /// The timeout travels inside the request message. The RPC itself is made with no deadline
        /// argument, so only the server applies that value.
        /// </summary>
        internal static Int32 ModAccFetchCompositeEVM(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double compositeRmsEvmMean, out Double compositePeakEvmMaximum)
        {
            var request = new ModAccFetchCompositeEVMRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchCompositeEVM(
request);
            // Out values are copied from the reply before the status is returned, with no status
            // check. Callers must read the status before trusting them. If the call throws, these
            // assignments never run.
            compositeRmsEvmMean = response.CompositeRmsEvmMean;
            compositePeakEvmMaximum = response.CompositePeakEvmMaximum;
            return response.Status;
        }

        internal static Int32 ModAccFetchFrequencyErrorMean(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double frequencyErrorMean)
        {
            var request = new ModAccFetchFrequencyErrorMeanRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccFetchFrequencyErrorMean(
request);
            // Copies the single mean frequency error from the reply. As with the other fetches, it
            // is set whether or not the status reports success.
            frequencyErrorMean = response.FrequencyErrorMean;
            return response.Status;
        }

        /// <summary>
        /// Returns absolute and relative power for the component carrier the selector string names.
        /// </summary>
        internal static Int32 ACPFetchComponentCarrierMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double absolutePower, out Double relativePower)
        {
            var request = new ACPFetchComponentCarrierMeasurementRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchComponentCarrierMeasurement(
request);
            // The order is absolute first, then relative, matching the out parameters. Positional
            // callers must keep that order.
            absolutePower = response.AbsolutePower;
            relativePower = response.RelativePower;
            return response.Status;
        }

        /// <summary>
        /// Fetches both sides of an offset. Relative powers come before absolute ones in the
        /// parameter list.
        /// </summary>
        internal static Int32 ACPFetchOffsetMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double lowerRelativePower, out Double upperRelativePower, out Double lowerAbsolutePower, out Double upperAbsolutePower)
        {
            var request = new ACPFetchOffsetMeasurementRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchOffsetMeasurement(
request);
            // Each out parameter is filled from the reply field of the same name, so swapping
            // arguments at a call site would silently mix lower and upper or relative and absolute
            // values.
            lowerRelativePower = response.LowerRelativePower;
            upperRelativePower = response.UpperRelativePower;
            lowerAbsolutePower = response.LowerAbsolutePower;
            upperAbsolutePower = response.UpperAbsolutePower;
            return response.Status;
        }

        /// <summary>
        /// Fetches a single aggregated power value for the selection.
        /// </summary>
        internal static Int32 ACPFetchTotalAggregatedPower(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double totalAggregatedPower)
        {
            var request = new ACPFetchTotalAggregatedPowerRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchTotalAggregatedPower(
request);
            totalAggregatedPower = response.TotalAggregatedPower;
            return response.Status;
        }

        /// <summary>
        /// Returns the subblock power together with the integration bandwidth and frequency that
        /// the reply reports alongside it.
        /// </summary>
        internal static Int32 ACPFetchSubblockMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double subblockPower, out Double integrationBandwidth, out Double frequency)
        {
            var request = new ACPFetchSubblockMeasurementRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ACPFetchSubblockMeasurement(
request);
            subblockPower = response.SubblockPower;
            integrationBandwidth = response.IntegrationBandwidth;
            frequency = response.Frequency;
            return response.Status;
        }

        /// <summary>
        /// Copies two values, the mean average power and the maximum peak power, from one reply.
        /// </summary>
        internal static Int32 TXPFetchMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double averagePowerMean, out Double peakPowerMaximum)
        {
            var request = new TXPFetchMeasurementRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().TXPFetchMeasurement(
request);
            averagePowerMean = response.AveragePowerMean;
            peakPowerMaximum = response.PeakPowerMaximum;
            return response.Status;
        }

        /// <summary>
        /// measurementStatus is typed Int32, not an enum, because it is read from the reply's Raw
        /// field. Callers get the bare integer.
        /// </summary>
        internal static Int32 PVTFetchMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Int32 measurementStatus, out Double absoluteOffPowerBefore, out Double absoluteOffPowerAfter, out Double absoluteONPower, out Double burstWidth)
        {
            var request = new PVTFetchMeasurementRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().PVTFetchMeasurement(
request);
            // The status and four power and width values all come from one reply. absoluteONPower
            // takes the reply's AbsoluteOnPower field, whose name differs only in case.
            measurementStatus = response.MeasurementStatusRaw;
            absoluteOffPowerBefore = response.AbsoluteOffPowerBefore;
            absoluteOffPowerAfter = response.AbsoluteOffPowerAfter;
            absoluteONPower = response.AbsoluteOnPower;
            burstWidth = response.BurstWidth;
            return response.Status;
        }

        /// <summary>
        /// Returns the occupied bandwidth, its absolute power, and the start and stop frequencies
        /// bounding it, all from one reply.
        /// </summary>
        internal static Int32 OBWFetchMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double occupiedBandwidth, out Double absolutePower, out Double startFrequency, out Double stopFrequency)
        {
            var request = new OBWFetchMeasurementRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().OBWFetchMeasurement(
request);
            occupiedBandwidth = response.OccupiedBandwidth;
            absolutePower = response.AbsolutePower;
            startFrequency = response.StartFrequency;
            stopFrequency = response.StopFrequency;
            return response.Status;
        }

        /// <summary>
        /// Four outputs from one reply: absolute power, peak absolute power, the frequency of that
        /// peak, and relative power, in that order.
        /// </summary>
        internal static Int32 SEMFetchComponentCarrierMeasurement(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Double absolutePower, out Double peakAbsolutePower, out Double peakFrequency, out Double relativePower)
        {
            var request = new SEMFetchComponentCarrierMeasurementRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchComponentCarrierMeasurement(
request);
            absolutePower = response.AbsolutePower;
            peakAbsolutePower = response.PeakAbsolutePower;
            peakFrequency = response.PeakFrequency;
            relativePower = response.RelativePower;
            return response.Status;
        }

        /// <summary>
        /// Fetches margin results for the lower offset. The integer measurementStatus leads the out
        /// list, before the four margin values.
        /// </summary>
        internal static Int32 SEMFetchLowerOffsetMargin(RFmxInstrMXGrpcSessionInfo sessionInfo, String selectorString, Double timeout, out Int32 measurementStatus, out Double margin, out Double marginFrequency, out Double marginAbsolutePower, out Double marginRelativePower)
        {
            var request = new SEMFetchLowerOffsetMarginRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout,
            };
            var response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SEMFetchLowerOffsetMargin(
request);
            // Like PVTFetchMeasurement, the status is read from the Raw field as a bare integer.
            // The margin values that follow are assigned regardless of it or of the returned
            // status.
            measurementStatus = response.MeasurementStatusRaw;
            margin = response.Margin;
            marginFrequency = response.MarginFrequency;
            marginAbsolutePower = response.MarginAbsolutePower;
            marginRelativePower = response.MarginRelativePower;
            return response.Status;
        }
    }
}
