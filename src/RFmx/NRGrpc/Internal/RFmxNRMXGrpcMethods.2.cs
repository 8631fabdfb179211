/*
 * Sends NR measurement settings for ModAcc, ACP, PVT, OBW and SEM to a remote RFmx service over
 * gRPC. Every method follows the same path. It copies the session handle from sessionInfo, the
 * selector string and its own arguments into a generated request message. It then gets an NiRFmxNR
 * client from the session's gRPC connection, makes one synchronous unary call and returns the
 * reply's Status unchanged. No state is kept between calls; the only shared input is the
 * sessionInfo each caller passes in. Integer enum arguments go into the request's Raw fields, or
 * are cast element by element for arrays, and no value is range-checked locally.
 */
using NationalInstruments;
using NationalInstruments.Grpc.NiRFmxNR;
using NationalInstruments.RFmx.InstrGrpc.Internal;
using Grpc.Core;
using System;

namespace NationalInstruments.RFmx.NRGrpc.Internal
{
#pragma warning disable 1591
    internal static partial class RFmxNRMXGrpcMethods
    {
        /// <summary>
        /// The sequence here is the template for every method below: build the request, get the
        /// client, call, return Status. measurementMode is sent as a plain Int32 in
        /// MeasurementModeRaw, so any integer reaches the server, including one with no named enum
        /// member.
        /// </summary>
        internal static Int32 ModAccCfgMeasurementMode(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 measurementMode)
        {
            // Instrument is set from sessionInfo.Session so the request names the session that
            // sessionInfo belongs to; selectorString is passed through as given.
            var request = new ModAccCfgMeasurementModeRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,MeasurementModeRaw = measurementMode,
            };
            // The client is taken from this session's own GrpcConnection, so the call goes over
            // the connection tied to the session whose handle is in the request.
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            // This is a blocking unary call, so the calling thread waits for the reply. A non-OK
            // gRPC status is raised by Grpc.Core as an RpcException rather than returned as a
            // value.
            var reply = client.ModAccCfgMeasurementMode(request);
            // The Status is handed back as received, and nothing here tests it for an error, so
            // the caller must check it.
            return reply.Status;
        }
        /// <summary>
        /// This follows the ModAccCfgMeasurementMode shape. noiseCompensationEnabled goes into
        /// NoiseCompensationEnabledRaw as an integer with no local check of its value.
        /// </summary>
        internal static Int32 ModAccCfgNoiseCompensationEnabled(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 noiseCompensationEnabled)
        {
            var request = new ModAccCfgNoiseCompensationEnabledRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,NoiseCompensationEnabledRaw = noiseCompensationEnabled,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ModAccCfgNoiseCompensationEnabled(request);
            return reply.Status;
        }
        /// <summary>
        /// Three settings travel in one request and one call. For example, averagingEnabled 1,
        /// averagingCount 10 and averagingType 0 yield AveragingEnabledRaw 1, AveragingCount 10 and
        /// AveragingTypeRaw 0. AveragingCount is a plain Int32 field rather than a Raw field, and
        /// zero or negative counts are not rejected here.
        /// </summary>
        internal static Int32 ACPCfgAveraging(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 averagingEnabled, Int32 averagingCount, Int32 averagingType)
        {
            var request = new ACPCfgAveragingRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,AveragingEnabledRaw = averagingEnabled,AveragingCount = averagingCount,AveragingTypeRaw = averagingType,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgAveraging(request);
            return reply.Status;
        }
        /// <summary>
        /// measurementMethod is forwarded through MeasurementMethodRaw, so choosing among methods
        /// is decided entirely by the server.
        /// </summary>
        internal static Int32 ACPCfgMeasurementMethod(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 measurementMethod)
        {
            var request = new ACPCfgMeasurementMethodRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,MeasurementMethodRaw = measurementMethod,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgMeasurementMethod(request);
            return reply.Status;
        }
        /// <summary>
        /// This has the same fields as ModAccCfgNoiseCompensationEnabled but uses the ACP request
        /// type and RPC, so it does not touch the ModAcc setting of the same name.
        /// </summary>
        internal static Int32 ACPCfgNoiseCompensationEnabled(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 noiseCompensationEnabled)
        {
            var request = new ACPCfgNoiseCompensationEnabledRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,NoiseCompensationEnabledRaw = noiseCompensationEnabled,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgNoiseCompensationEnabled(request);
            return reply.Status;
        }
        /// <summary>
        /// This method and the three after it differ only in request type, RPC and which count
        /// field they set. Each copies its count unchanged, so zero or negative values are
        /// forwarded as they are.
        /// </summary>
        internal static Int32 ACPCfgNumberOfENDCOffsets(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 numberOfEndcOffsets)
        {
            var request = new ACPCfgNumberOfENDCOffsetsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,NumberOfEndcOffsets = numberOfEndcOffsets,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgNumberOfENDCOffsets(request);
            return reply.Status;
        }
        /// <summary>
        /// The count lands in NumberOfEutraOffsets; only the casing differs from the parameter, and
        /// the value is not altered.
        /// </summary>
        internal static Int32 ACPCfgNumberOfEUTRAOffsets(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 numberOfEutraOffsets)
        {
            var request = new ACPCfgNumberOfEUTRAOffsetsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,NumberOfEutraOffsets = numberOfEutraOffsets,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgNumberOfEUTRAOffsets(request);
            return reply.Status;
        }
        /// <summary>
        /// The parameter numberOfNROffsets maps to the property NumberOfNrOffsets; the value is
        /// copied as is.
        /// </summary>
        internal static Int32 ACPCfgNumberOfNROffsets(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 numberOfNROffsets)
        {
            var request = new ACPCfgNumberOfNROffsetsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,NumberOfNrOffsets = numberOfNROffsets,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgNumberOfNROffsets(request);
            return reply.Status;
        }
        /// <summary>
        /// This is the UTRA counterpart of the three offset-count methods above, with the same
        /// unchecked pass-through.
        /// </summary>
        internal static Int32 ACPCfgNumberOfUTRAOffsets(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 numberOfUtraOffsets)
        {
            var request = new ACPCfgNumberOfUTRAOffsetsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,NumberOfUtraOffsets = numberOfUtraOffsets,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgNumberOfUTRAOffsets(request);
            return reply.Status;
        }
        /// <summary>
        /// rbwAuto and rbwFilterType go into Raw fields, while rbw is a Double sent as given. rbw
        /// is included whatever rbwAuto holds, because this method makes neither field depend on
        /// the other.
        /// </summary>
        internal static Int32 ACPCfgRBWFilter(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 rbwAuto, Double rbw, Int32 rbwFilterType)
        {
            var request = new ACPCfgRBWFilterRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,RbwAutoRaw = rbwAuto,Rbw = rbw,RbwFilterTypeRaw = rbwFilterType,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgRBWFilter(request);
            return reply.Status;
        }
        /// <summary>
        /// sweepTimeInterval is always sent alongside sweepTimeAuto, and no local rule links the
        /// two values.
        /// </summary>
        internal static Int32 ACPCfgSweepTime(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 sweepTimeAuto, Double sweepTimeInterval)
        {
            var request = new ACPCfgSweepTimeRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,SweepTimeAutoRaw = sweepTimeAuto,SweepTimeInterval = sweepTimeInterval,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgSweepTime(request);
            return reply.Status;
        }
        /// <summary>
        /// powerUnits is sent through PowerUnitsRaw without being checked against any set of
        /// allowed units.
        /// </summary>
        internal static Int32 ACPCfgPowerUnits(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 powerUnits)
        {
            var request = new ACPCfgPowerUnitsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,PowerUnitsRaw = powerUnits,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.ACPCfgPowerUnits(request);
            return reply.Status;
        }
        /// <summary>
        /// This is the same three-field averaging request as ACPCfgAveraging, sent through the PVT
        /// request type and RPC.
        /// </summary>
        internal static Int32 PVTCfgAveraging(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 averagingEnabled, Int32 averagingCount, Int32 averagingType)
        {
            var request = new PVTCfgAveragingRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,AveragingEnabledRaw = averagingEnabled,AveragingCount = averagingCount,AveragingTypeRaw = averagingType,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.PVTCfgAveraging(request);
            return reply.Status;
        }
        /// <summary>
        /// This is the PVT counterpart of ACPCfgMeasurementMethod; the integer goes to
        /// MeasurementMethodRaw unchecked.
        /// </summary>
        internal static Int32 PVTCfgMeasurementMethod(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 measurementMethod)
        {
            var request = new PVTCfgMeasurementMethodRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,MeasurementMethodRaw = measurementMethod,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.PVTCfgMeasurementMethod(request);
            return reply.Status;
        }
        /// <summary>
        /// Both exclusion periods are Doubles sent together in one request. Nothing here checks
        /// that they are non-negative or relates one to the other.
        /// </summary>
        internal static Int32 PVTCfgOFFPowerExclusionPeriods(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double offPowerExclusionBefore, Double offPowerExclusionAfter)
        {
            var request = new PVTCfgOFFPowerExclusionPeriodsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,OffPowerExclusionBefore = offPowerExclusionBefore,OffPowerExclusionAfter = offPowerExclusionAfter,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.PVTCfgOFFPowerExclusionPeriods(request);
            return reply.Status;
        }
        /// <summary>
        /// This is the OBW version of the averaging setter, with the same field mapping and the
        /// same lack of local checks as ACPCfgAveraging.
        /// </summary>
        internal static Int32 OBWCfgAveraging(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 averagingEnabled, Int32 averagingCount, Int32 averagingType)
        {
            var request = new OBWCfgAveragingRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,AveragingEnabledRaw = averagingEnabled,AveragingCount = averagingCount,AveragingTypeRaw = averagingType,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.OBWCfgAveraging(request);
            return reply.Status;
        }
        /// <summary>
        /// This mirrors ACPCfgRBWFilter for OBW: rbw is sent alongside rbwAuto regardless of its
        /// value.
        /// </summary>
        internal static Int32 OBWCfgRBWFilter(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 rbwAuto, Double rbw, Int32 rbwFilterType)
        {
            var request = new OBWCfgRBWFilterRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,RbwAutoRaw = rbwAuto,Rbw = rbw,RbwFilterTypeRaw = rbwFilterType,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.OBWCfgRBWFilter(request);
            return reply.Status;
        }
        /// <summary>
        /// This mirrors ACPCfgSweepTime for OBW, and both values always travel together.
        /// </summary>
        internal static Int32 OBWCfgSweepTime(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 sweepTimeAuto, Double sweepTimeInterval)
        {
            var request = new OBWCfgSweepTimeRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,SweepTimeAutoRaw = sweepTimeAuto,SweepTimeInterval = sweepTimeInterval,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.OBWCfgSweepTime(request);
            return reply.Status;
        }
        /// <summary>
        /// This is the SEM averaging setter, which maps its fields exactly as the ACP, PVT and OBW
        /// versions do.
        /// </summary>
        internal static Int32 SEMCfgAveraging(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 averagingEnabled, Int32 averagingCount, Int32 averagingType)
        {
            var request = new SEMCfgAveragingRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,AveragingEnabledRaw = averagingEnabled,AveragingCount = averagingCount,AveragingTypeRaw = averagingType,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgAveraging(request);
            return reply.Status;
        }
        /// <summary>
        /// Array form: the collection initializer adds each element of
        /// componentCarrierRatedOutputPower to the repeated field in order. An array of three
        /// values sends three values, and an empty array sends an empty list. The scalar overload
        /// below uses a separate request type and RPC.
        /// </summary>
        internal static Int32 SEMCfgComponentCarrierRatedOutputPowerArray(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double[] componentCarrierRatedOutputPower)
        {
            var request = new SEMCfgComponentCarrierRatedOutputPowerArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                ComponentCarrierRatedOutputPower = {componentCarrierRatedOutputPower},
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgComponentCarrierRatedOutputPowerArray(request);
            return reply.Status;
        }
        /// <summary>
        /// Scalar form: a single Double goes into ComponentCarrierRatedOutputPower instead of a
        /// list.
        /// </summary>
        internal static Int32 SEMCfgComponentCarrierRatedOutputPower(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double componentCarrierRatedOutputPower)
        {
            var request = new SEMCfgComponentCarrierRatedOutputPowerRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,ComponentCarrierRatedOutputPower = componentCarrierRatedOutputPower,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgComponentCarrierRatedOutputPower(request);
            return reply.Status;
        }
        /// <summary>
        /// numberOfOffsets is copied unchanged. This method does not resize or check any of the
        /// per-offset arrays configured by the methods that follow.
        /// </summary>
        internal static Int32 SEMCfgNumberOfOffsets(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 numberOfOffsets)
        {
            var request = new SEMCfgNumberOfOffsetsRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,NumberOfOffsets = numberOfOffsets,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgNumberOfOffsets(request);
            return reply.Status;
        }
        /// <summary>
        /// Start and stop limits are copied into two separate repeated fields with no length check
        /// here. For example, {-10, -20} and {-15, -25} arrive as two lists of two, and matching
        /// them by index is left to the server.
        /// </summary>
        internal static Int32 SEMCfgOffsetAbsoluteLimitArray(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double[] absoluteLimitStart, Double[] absoluteLimitStop)
        {
            var request = new SEMCfgOffsetAbsoluteLimitArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AbsoluteLimitStart = {absoluteLimitStart},
                AbsoluteLimitStop = {absoluteLimitStop},
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetAbsoluteLimitArray(request);
            return reply.Status;
        }
        /// <summary>
        /// Scalar form: one start and one stop limit are sent as Doubles in a single request.
        /// </summary>
        internal static Int32 SEMCfgOffsetAbsoluteLimit(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double absoluteLimitStart, Double absoluteLimitStop)
        {
            var request = new SEMCfgOffsetAbsoluteLimitRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,AbsoluteLimitStart = absoluteLimitStart,AbsoluteLimitStop = absoluteLimitStop,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetAbsoluteLimit(request);
            return reply.Status;
        }
        /// <summary>
        /// bandwidthIntegral is an Int32 array copied straight into the repeated field. Unlike the
        /// sideband, mask and filter-type arrays, it needs no enum cast.
        /// </summary>
        internal static Int32 SEMCfgOffsetBandwidthIntegralArray(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32[] bandwidthIntegral)
        {
            var request = new SEMCfgOffsetBandwidthIntegralArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                BandwidthIntegral = {bandwidthIntegral},
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetBandwidthIntegralArray(request);
            return reply.Status;
        }
        /// <summary>
        /// Scalar form: the integer is copied into BandwidthIntegral unchanged.
        /// </summary>
        internal static Int32 SEMCfgOffsetBandwidthIntegral(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 bandwidthIntegral)
        {
            var request = new SEMCfgOffsetBandwidthIntegralRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,BandwidthIntegral = bandwidthIntegral,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetBandwidthIntegral(request);
            return reply.Status;
        }
        /// <summary>
        /// Three parallel arrays describe one list of offsets. Start and stop are Doubles copied
        /// directly, while offsetSideband goes through Array.ConvertAll because its repeated field
        /// holds SemOffsetSideband values. The cast does no range check, so {0, 2} becomes two enum
        /// values numbered 0 and 2 in the same order. A null offsetSideband makes Array.ConvertAll
        /// throw ArgumentNullException before any call is made.
        /// </summary>
        internal static Int32 SEMCfgOffsetFrequencyArray(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double[] offsetStartFrequency, Double[] offsetStopFrequency, Int32[] offsetSideband)
        {
            var request = new SEMCfgOffsetFrequencyArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                OffsetStartFrequency = {offsetStartFrequency},
                OffsetStopFrequency = {offsetStopFrequency},
                OffsetSideband = {Array.ConvertAll(offsetSideband, value => (SemOffsetSideband)value)},
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetFrequencyArray(request);
            return reply.Status;
        }
        /// <summary>
        /// Scalar form: offsetSideband goes to OffsetSidebandRaw as an integer, so no enum cast is
        /// needed, unlike the array form above.
        /// </summary>
        internal static Int32 SEMCfgOffsetFrequency(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double offsetStartFrequency, Double offsetStopFrequency, Int32 offsetSideband)
        {
            var request = new SEMCfgOffsetFrequencyRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,OffsetStartFrequency = offsetStartFrequency,OffsetStopFrequency = offsetStopFrequency,OffsetSidebandRaw = offsetSideband,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetFrequency(request);
            return reply.Status;
        }
        /// <summary>
        /// Array.ConvertAll casts each Int32 of limitFailMask to SemOffsetLimitFailMask, keeping
        /// the length and order. The cast accepts any integer, and a null array throws
        /// ArgumentNullException before the request is sent.
        /// </summary>
        internal static Int32 SEMCfgOffsetLimitFailMaskArray(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32[] limitFailMask)
        {
            var request = new SEMCfgOffsetLimitFailMaskArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                LimitFailMask = {Array.ConvertAll(limitFailMask, value => (SemOffsetLimitFailMask)value)},
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetLimitFailMaskArray(request);
            return reply.Status;
        }
        /// <summary>
        /// Scalar form: the mask is sent as an integer in LimitFailMaskRaw.
        /// </summary>
        internal static Int32 SEMCfgOffsetLimitFailMask(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Int32 limitFailMask)
        {
            var request = new SEMCfgOffsetLimitFailMaskRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,LimitFailMaskRaw = limitFailMask,
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetLimitFailMask(request);
            return reply.Status;
        }
        /// <summary>
        /// offsetRbw is copied directly, while offsetRbwFilterType is cast element by element to
        /// SemOffsetRbwFilterType. The two arrays are not checked for equal length here, and a null
        /// offsetRbwFilterType throws ArgumentNullException from Array.ConvertAll.
        /// </summary>
        internal static Int32 SEMCfgOffsetRBWFilterArray(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, Double[] offsetRbw, Int32[] offsetRbwFilterType)
        {
            var request = new SEMCfgOffsetRBWFilterArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                OffsetRbw = {offsetRbw},
                OffsetRbwFilterType = {Array.ConvertAll(offsetRbwFilterType, value => (SemOffsetRbwFilterType)value)},
            };
            var client = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>();
            var reply = client.SEMCfgOffsetRBWFilterArray(request);
            // As everywhere in this class, the SEM reply's Status is returned without inspection.
            return reply.Status;
        }
    }
#pragma warning restore 1591
}
