using NationalInstruments.Grpc.Device;
using NationalInstruments.Grpc.NiRFmxNR;
using NationalInstruments.RFmx.InstrGrpc.Internal;
using NationalInstruments.RFmx.NRGrpc.Internal;
using System.Linq;
using Xunit;

namespace NationalInstruments.RFmx.NRGrpc.Tests
{
    /// <summary>
    /// Common shape of the single-trace fetches, so that the method groups in
    /// ModAccTraces_PlayBackTheAnalysedValuesOnTheirAxis can be held in one array and run in a
    /// loop. A fetch whose parameters differ would fail to convert when compiled.
    /// </summary>
    internal delegate int TraceFetch(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] trace, out int actualArraySize);

    /// <summary>
    /// Common shape of the constellation fetches, which fill a ComplexSingle array by ref and
    /// report its length.
    /// </summary>
    internal delegate int ConstellationFetch(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref ComplexSingle[] constellation, out int actualArraySize);

    /// <summary>
    /// Common shape of the demodulated-bits fetches, whose bits come back as sbyte.
    /// </summary>
    internal delegate int BitsFetch(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref sbyte[] bits, out int actualArraySize);

    /// <summary>One test for each job of jobs.md, through RFmxNRMXGrpcMethods against the stand-in.</summary>
    public sealed class JobTests : DeviceServerTests
    {
        /// <summary>
        /// xUnit passes in the collection's shared fixture; the base class opens every session on
        /// its one connection.
        /// </summary>
        public JobTests(DeviceServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void Attributes_AreReadBackAsSetIncludingU32AboveInt32AndReset()
        {
            var session = Open();
            // Attributes are keyed by the exact selector string and the id, so each Get below must
            // use this same selector. A Get on "signal::a" alone would find nothing and read 0.
            const string selector = "signal::a/carrier::0";
            Assert.Equal(0, RFmxNRMXGrpcMethods.SetAttributeF64(session, selector, 11, -12.5));
            Assert.Equal(0, RFmxNRMXGrpcMethods.SetAttributeI32(session, selector, 12, -7));
            Assert.Equal(0, RFmxNRMXGrpcMethods.SetAttributeU32(session, selector, 13, 3000000000u));
            // The request's attribute_id field is typed as the NiRFmxNRAttribute enum, so the
            // expected request casts 13 to it, while the client method takes a plain int.
            Sent(session, new SetAttributeU32Request { SelectorString = selector, AttributeId = (NiRFmxNRAttribute)13, AttrVal = 3000000000u });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SetAttributeString(session, selector, 14, "PFI0"));
            Assert.Equal(0, RFmxNRMXGrpcMethods.GetAttributeF64(session, selector, 11, out double f64));
            Assert.Equal(0, RFmxNRMXGrpcMethods.GetAttributeI32(session, selector, 12, out int i32));
            Assert.Equal(0, RFmxNRMXGrpcMethods.GetAttributeU32(session, selector, 13, out uint u32));
            Assert.Equal(0, RFmxNRMXGrpcMethods.GetAttributeString(session, selector, 14, out string text));
            // One tuple comparison shows all four read-back values at once if any of them differs.
            Assert.Equal((-12.5, -7, 3000000000u, "PFI0"), (f64, i32, u32, text));

            Assert.Equal(0, RFmxNRMXGrpcMethods.ResetAttribute(session, selector, 11));
            RFmxNRMXGrpcMethods.GetAttributeF64(session, selector, 11, out f64);
            Assert.Equal(0, f64);
        }

        [Fact]
        public void SignalConfigurations_AreCreatedClonedWithTheirAttributesAndDeleted()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.CreateSignalConfiguration(session, "uplink"));
            Sent(session, new CreateSignalConfigurationRequest { SignalName = "uplink" });
            // The attribute is set on the source signal before cloning, so that the clone has
            // something to copy.
            RFmxNRMXGrpcMethods.SetAttributeF64(session, "signal::uplink", 11, 3.5e9);
            // Clone copies every attribute whose selector has the part signal::uplink and rewrites
            // that part to signal::copy. For example, ("signal::uplink", 11) becomes
            // ("signal::copy", 11). The clone would fail with UnknownSignal if uplink had not been
            // created first.
            Assert.Equal(0, RFmxNRMXGrpcMethods.CloneSignalConfiguration(session, "uplink", "copy"));
            RFmxNRMXGrpcMethods.GetAttributeF64(session, "signal::copy", 11, out double copied);
            Assert.Equal(3.5e9, copied);
            // Deleting returns 0 only because the clone added copy to the session's signals. A
            // second delete would fail.
            Assert.Equal(0, RFmxNRMXGrpcMethods.DeleteSignalConfiguration(session, "copy"));
            Sent(session, new DeleteSignalConfigurationRequest { SignalName = "copy" });
        }

        [Fact]
        public void Errors_AnUnknownSignalGivesANegativeStatusThatGetErrorDescribesOnce()
        {
            var session = Open();
            int status = RFmxNRMXGrpcMethods.DeleteSignalConfiguration(session, "missing");
            Assert.True(status < 0);
            // GetError itself returns 0. It hands back the stored code and message and then clears
            // both, so the error is described only once.
            Assert.Equal(0, RFmxNRMXGrpcMethods.GetError(session, out int errorCode, out string errorDescription));
            Assert.Equal(status, errorCode);
            Assert.Contains("'missing' does not exist", errorDescription);

            // GetErrorString looks up a fixed description by code, here "The signal configuration
            // does not exist.", and leaves the session's stored error as it is.
            Assert.Equal(0, RFmxNRMXGrpcMethods.GetErrorString(session, errorCode, out string description));
            Sent(session, new GetErrorStringRequest { ErrorCode = errorCode });
            Assert.Contains("does not exist", description);
            RFmxNRMXGrpcMethods.GetErrorString(session, 12345, out description);
            Assert.Contains("Unknown error code 12345", description);

            // The GetError call above already cleared the stored error, so this one sees code 0
            // and an empty description.
            RFmxNRMXGrpcMethods.GetError(session, out errorCode, out errorDescription);
            Assert.Equal((0, ""), (errorCode, errorDescription));
        }

        [Fact]
        public void Lists_StepsAreNumberedByTheServerPerList()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.CreateList(session, "sweep"));
            Sent(session, new CreateListRequest { ListName = "sweep" });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CreateListStep(session, "list::sweep", out int first));
            Assert.Equal(0, RFmxNRMXGrpcMethods.CreateListStep(session, "list::sweep", out int second));
            Assert.Equal((0, 1), (first, second));
            Assert.Equal(0, RFmxNRMXGrpcMethods.DeleteList(session, "sweep"));
            Sent(session, new DeleteListRequest { ListName = "sweep" });
        }

        [Fact]
        public void RfSetUp_SendsEachValueInItsOwnField()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfgFrequency(session, "carrier::0", 3.5e9));
            // Sent compares the whole request message, so every field left out of the expected
            // request must have arrived at its default. A wrong argument order would show up as a
            // mismatch.
            Sent(session, new CfgFrequencyRequest { SelectorString = "carrier::0", CenterFrequency = 3.5e9 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfgReferenceLevel(session, "", -10));
            // An empty selector equals the unset SelectorString, because a protobuf string field
            // defaults to "". That is why the expected request names only ReferenceLevel.
            Sent(session, new CfgReferenceLevelRequest { ReferenceLevel = -10 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfgExternalAttenuation(session, "", 2.5));
            Sent(session, new CfgExternalAttenuationRequest { ExternalAttenuation = 2.5 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfgRF(session, "", 1e9, -20, 3));
            Sent(session, new CfgRFRequest { CenterFrequency = 1e9, ReferenceLevel = -20, ExternalAttenuation = 3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfggNodeBCategory(session, "", 6));
            // The category travels in the raw integer field GnodebCategoryRaw, so the 6 is sent
            // unchecked.
            Sent(session, new CfggNodeBCategoryRequest { GnodebCategoryRaw = 6 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.LoadFromGenerationConfigurationFile(session, "", "/data/nr.tdms", 2));
            Sent(session, new LoadFromGenerationConfigurationFileRequest { FilePath = "/data/nr.tdms", ConfigurationIndex = 2 });

            RFmxNRMXGrpcMethods.SetAttributeI32(session, "signal::a", 12, 5);
            // ResetToDefault removes only the attributes whose selector equals "signal::a"
            // exactly, so id 12, set just above, reads back as 0. An attribute on
            // "signal::a/carrier::0" would survive the reset.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ResetToDefault(session, "signal::a"));
            RFmxNRMXGrpcMethods.GetAttributeI32(session, "signal::a", 12, out int value);
            Assert.Equal(0, value);
        }

        [Fact]
        public void Triggers_SendTheirSettingsAndFlagsAsOneOrZero()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfgDigitalEdgeTrigger(session, "", "PFI1", 1, 1e-3, true));
            // The bool enable argument arrives as the integer 1 in EnableTrigger. The false
            // argument below arrives as 0.
            Sent(session, new CfgDigitalEdgeTriggerRequest { DigitalEdgeSourceRaw = "PFI1", DigitalEdgeRaw = 1, TriggerDelay = 1e-3, EnableTrigger = 1 });
            // The arguments map in order to source "0", slope 1, level -20, delay 2e-6, quiet-time
            // mode 2, quiet-time duration 5e-6, level type 3 and enable false. With every field
            // listed, swapping two double arguments such as the delay and the duration would show
            // as a mismatch.
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfgIQPowerEdgeTrigger(session, "", "0", 1, -20, 2e-6, 2, 5e-6, 3, false));
            Sent(session, new CfgIQPowerEdgeTriggerRequest
            {
                IqPowerEdgeSource = "0", IqPowerEdgeSlopeRaw = 1, IqPowerEdgeLevel = -20, TriggerDelay = 2e-6,
                TriggerMinQuietTimeModeRaw = 2, TriggerMinQuietTimeDuration = 5e-6, IqPowerEdgeLevelTypeRaw = 3, EnableTrigger = 0,
            });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CfgSoftwareEdgeTrigger(session, "", 0.5, true));
            Sent(session, new CfgSoftwareEdgeTriggerRequest { TriggerDelay = 0.5, EnableTrigger = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.DisableTrigger(session, "signal::a"));
            Sent(session, new DisableTriggerRequest { SelectorString = "signal::a" });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SendSoftwareEdgeTrigger(session));
            // This request carries only the session, so every other field must arrive at its
            // default.
            Sent(session, new SendSoftwareEdgeTriggerRequest());
        }

        [Fact]
        public void MeasurementControl_IsDoneOnlyOnceInitiated()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.SelectMeasurements(session, "", 64 | 1, true));
            // The mask 64 | 1 arrives as MeasurementsRaw 65. EnableAllTraces is a bool field, so
            // true stays true here, unlike the trigger flags above.
            Sent(session, new SelectMeasurementsRequest { MeasurementsRaw = 65, EnableAllTraces = true });
            Assert.Equal(0, RFmxNRMXGrpcMethods.Commit(session, "signal::a"));
            Sent(session, new CommitRequest { SelectorString = "signal::a" });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CheckMeasurementStatus(session, "", out bool isDone));
            Assert.False(isDone);
            // Initiate records r1 and marks the session measured, so the next status check reads
            // true and the wait succeeds.
            Assert.Equal(0, RFmxNRMXGrpcMethods.Initiate(session, "", "r1"));
            Sent(session, new InitiateRequest { ResultName = "r1" });
            RFmxNRMXGrpcMethods.CheckMeasurementStatus(session, "", out isDone);
            Assert.True(isDone);
            Assert.Equal(0, RFmxNRMXGrpcMethods.WaitForMeasurementComplete(session, "", 10));
            Sent(session, new WaitForMeasurementCompleteRequest { Timeout = 10 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.AbortMeasurements(session, "signal::a"));
            Sent(session, new AbortMeasurementsRequest { SelectorString = "signal::a" });

            // AutoLevel is answered by playback and would fail with NothingAnalysed, so one value
            // is analysed first.
            Analyze(session, -7.5f);
            // The only analysed value, -7.5, is played back into the reference level. This checks
            // how the out parameter is filled, not any level search.
            Assert.Equal(0, RFmxNRMXGrpcMethods.AutoLevel(session, "", 1e-3, out double referenceLevel));
            Sent(session, new AutoLevelRequest { MeasurementInterval = 1e-3 });
            Assert.Equal(-7.5, referenceLevel);
        }

        [Fact]
        public void NamedResults_AreListedAndCleared()
        {
            var session = Open();
            RFmxNRMXGrpcMethods.Initiate(session, "", "");
            // The analysis also records its result name, r1, using a spectrum of one zero value.
            RFmxNRMXGrpcMethods.AnalyzeSpectrum1Waveform(session, "", "r1", 0, 1, new float[1], true, 0);
            RFmxNRMXGrpcMethods.Initiate(session, "", "r2");
            Assert.Equal(0, RFmxNRMXGrpcMethods.GetAllNamedResultNames(session, "", out string resultNames, out int defaultResultExists));
            // The names are joined in ordinal order without the empty default name, giving
            // "r1,r2". The default result is reported separately as 1.
            Assert.Equal(("r1,r2", 1), (resultNames, defaultResultExists));

            // The result to clear is named in the selector's result:: part.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ClearNamedResult(session, "result::r1"));
            RFmxNRMXGrpcMethods.GetAllNamedResultNames(session, "", out resultNames, out defaultResultExists);
            Assert.Equal(("r2", 1), (resultNames, defaultResultExists));
            Assert.Equal(0, RFmxNRMXGrpcMethods.ClearAllNamedResults(session, ""));
            RFmxNRMXGrpcMethods.GetAllNamedResultNames(session, "", out resultNames, out defaultResultExists);
            // After clearing all results there are no names, so the string is empty and the
            // default-result flag is 0.
            Assert.Equal(("", 0), (resultNames, defaultResultExists));
        }

        [Fact]
        public void AnalysingAWaveform_SendsItWholeAndItsResultsFollowFromIt()
        {
            var session = Open();
            // The samples are chosen so that their powers differ: |1+0i|² = 1, |0−2i|² = 4 and
            // |0.5+0.5i|² = 0.5.
            var iq = new[] { new ComplexSingle(1, 0), new ComplexSingle(0, -2), new ComplexSingle(0.5f, 0.5f) };
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeIQ1Waveform(session, "", "r1", 2e-3, 1e-6, iq, true, 0));
            // Each ComplexSingle is expected as an NIComplexNumberF32 message in the same order,
            // and the true reset argument as Reset 1.
            Sent(session, new AnalyzeIQ1WaveformRequest
            {
                ResultName = "r1", X0 = 2e-3, Dx = 1e-6, Reset = 1,
                Iq = { iq.Select(sample => new NIComplexNumberF32 { Real = sample.Real, Imaginary = sample.Imaginary }) },
            });
            float[] power = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.TXPFetchPowerTrace(session, "", 10, out double x0, out double dx, ref power, out int size));
            // x0 and dx come back as sent, and size is the number of analysed values, 3.
            Assert.Equal((2e-3, 1e-6, 3), (x0, dx, size));
            // The trace is the power of each sample in order, as worked out above.
            Assert.Equal(new[] { 1, 4, 0.5f }, power);

            // A spectrum analysis replaces the IQ analysis of this session. The false reset
            // argument arrives as 0.
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeSpectrum1Waveform(session, "", "r2", -1e6, 1e3, new float[] { -30, -40 }, false, 0));
            Sent(session, new AnalyzeSpectrum1WaveformRequest { ResultName = "r2", X0 = -1e6, Dx = 1e3, Spectrum = { -30, -40 }, Reset = 0 });
            float[] spectrum = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.OBWFetchSpectrum(session, "", 10, out x0, out dx, ref spectrum, out size));
            Assert.Equal((-1e6, 1e3, 2), (x0, dx, size));
            // The spectrum comes back unchanged because it is the only array in the OBW spectrum
            // fetch, so it starts at value 0.
            Assert.Equal(new float[] { -30, -40 }, spectrum);
        }

        [Fact]
        public void ModAccSetUpAndCalibration_SendTheirSettingsAndValidate()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccCfgMeasurementMode(session, "", 1));
            Sent(session, new ModAccCfgMeasurementModeRequest { MeasurementModeRaw = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccCfgNoiseCompensationEnabled(session, "", 1));
            Sent(session, new ModAccCfgNoiseCompensationEnabledRequest { NoiseCompensationEnabledRaw = 1 });
            var reference = new[] { new ComplexSingle(0.25f, -1), new ComplexSingle(2, 3) };
            // The reference waveform is sent sample by sample, in order, after its x0 and dx.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccCfgReferenceWaveform(session, "", 1e-3, 1e-6, reference));
            Sent(session, new ModAccCfgReferenceWaveformRequest
            {
                X0 = 1e-3, Dx = 1e-6,
                ReferenceWaveform = { reference.Select(sample => new NIComplexNumberF32 { Real = sample.Real, Imaginary = sample.Imaginary }) },
            });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccClearNoiseCalibrationDatabase(session));
            Sent(session, new ModAccClearNoiseCalibrationDatabaseRequest());

            // AutoLevel and Validate methods fail with NothingAnalysed until something has been
            // analysed, so one value is analysed here.
            Analyze(session, 1);
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccAutoLevel(session, "", 5));
            Sent(session, new ModAccAutoLevelRequest { Timeout = 5 });
            // The validity flag is not a real check. It is the analysed value 1, played back and
            // rounded to an integer; in Chp_SendsItsSettingsAndFetchesItsResults the same path
            // yields 5.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccValidateCalibrationData(session, "", out int calibrationDataValid));
            Assert.Equal(1, calibrationDataValid);
        }

        [Fact]
        public void ModAccResults_ComeBackInTheirOwnOutParameters()
        {
            var session = Open();
            Analyze(session, 1.5f, -2.5f);
            // The scalars take the analysed values in field order: the RMS mean gets 1.5 and the
            // peak maximum gets -2.5. Swapped out parameters would show as swapped values.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccFetchCompositeEVM(session, "", 10, out double rmsEvmMean, out double peakEvmMaximum));
            Sent(session, new ModAccFetchCompositeEVMRequest { Timeout = 10 });
            Assert.Equal((1.5, -2.5), (rmsEvmMean, peakEvmMaximum));
            // Each fetch starts again at the first value, so a single scalar result gets 1.5.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccFetchFrequencyErrorMean(session, "", 10, out double frequencyErrorMean));
            Assert.Equal(1.5, frequencyErrorMean);
        }

        [Fact]
        public void ModAccTraces_PlayBackTheAnalysedValuesOnTheirAxis()
        {
            var session = Open();
            // The values 3, 1, 4 are not sorted, so a reordered trace would show. x0 = -5 and dx =
            // 0.5 must come back unchanged.
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeSpectrum1Waveform(session, "", "", -5, 0.5, new float[] { 3, 1, 4 }, true, 0));
            TraceFetch[] fetches =
            {
                RFmxNRMXGrpcMethods.ModAccFetchRMSEVMPerSymbolMeanTrace, RFmxNRMXGrpcMethods.ModAccFetchRMSEVMPerSubcarrierMeanTrace,
                RFmxNRMXGrpcMethods.ModAccFetchRMSEVMPerSlotMeanTrace, RFmxNRMXGrpcMethods.ModAccFetchRMSEVMHighPerSymbolMeanTrace,
                RFmxNRMXGrpcMethods.ModAccFetchRMSEVMLowPerSymbolMeanTrace, RFmxNRMXGrpcMethods.ModAccFetchPeakEVMPerSlotMaximumTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPeakEVMPerSubcarrierMaximumTrace, RFmxNRMXGrpcMethods.ModAccFetchPeakEVMPerSymbolMaximumTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPSSRMSEVMPerSubcarrierMeanTrace, RFmxNRMXGrpcMethods.ModAccFetchPSSRMSEVMPerSymbolMeanTrace,
                RFmxNRMXGrpcMethods.ModAccFetchSSSRMSEVMPerSubcarrierMeanTrace, RFmxNRMXGrpcMethods.ModAccFetchSSSRMSEVMPerSymbolMeanTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPBCHDataRMSEVMPerSubcarrierMeanTrace, RFmxNRMXGrpcMethods.ModAccFetchPBCHDataRMSEVMPerSymbolMeanTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPBCHDMRSRMSEVMPerSubcarrierMeanTrace, RFmxNRMXGrpcMethods.ModAccFetchPBCHDMRSRMSEVMPerSymbolMeanTrace,
                RFmxNRMXGrpcMethods.ModAccFetchTransientPeriodLocationsTrace, RFmxNRMXGrpcMethods.ModAccFetchPUSCHPhaseOffsetTrace,
                RFmxNRMXGrpcMethods.ModAccFetchFrequencyErrorPerSlotMaximumTrace, RFmxNRMXGrpcMethods.ModAccFetchIQGainImbalancePerSubcarrierMeanTrace,
                RFmxNRMXGrpcMethods.ModAccFetchIQQuadratureErrorPerSubcarrierMeanTrace,
            };
            // Each of these 21 fetches has one array, which is the first in its response and so
            // starts at value 0, unrotated.
            foreach (TraceFetch fetch in fetches)
            {
                float[] trace = null;
                Assert.Equal(0, fetch(session, "", 10, out double x0, out double dx, ref trace, out int size));
                Assert.Equal((-5.0, 0.5, 3), (x0, dx, size));
                Assert.Equal(new float[] { 3, 1, 4 }, trace);
            }
        }

        [Fact]
        public void ModAccConstellations_AreTheAnalysedIqSamples()
        {
            var session = Open();
            // The IQ analysis gives the values |1−i|² = 2 and |0.5+2i|² = 4.25. Constellations,
            // however, are built from the stored IQ samples themselves, not from these values.
            var iq = new[] { new ComplexSingle(1, -1), new ComplexSingle(0.5f, 2) };
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeIQ1Waveform(session, "", "", 0, 1, iq, true, 0));
            ConstellationFetch[] fetches =
            {
                RFmxNRMXGrpcMethods.ModAccFetchPBCHDataConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPBCHDMRSConstellationTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPDSCH8PSKConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPDSCH1024QAMConstellationTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPDSCH16QAMConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPDSCH256QAMConstellationTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPDSCH64QAMConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPDSCHQPSKConstellationTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPDSCHDataConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPDSCHDMRSConstellationTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPDSCHPTRSConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPSSConstellationTrace,
                RFmxNRMXGrpcMethods.ModAccFetchSSSConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPUSCHDataConstellationTrace,
                RFmxNRMXGrpcMethods.ModAccFetchPUSCHDMRSConstellationTrace, RFmxNRMXGrpcMethods.ModAccFetchPUSCHPTRSConstellationTrace,
            };
            foreach (ConstellationFetch fetch in fetches)
            {
                ComplexSingle[] constellation = null;
                Assert.Equal(0, fetch(session, "", 10, ref constellation, out int size));
                // size comes from the count of analysed values. For an IQ analysis that count
                // equals the number of samples, 2.
                Assert.Equal(2, size);
                // Each sample must come back with the same real and imaginary parts it was sent
                // with.
                Assert.Equal(iq, constellation);
            }
        }

        [Fact]
        public void ModAccDemodulatedBits_ComeBackAsSbytes()
        {
            var session = Open();
            Analyze(session, 0, 1, 1, 0);
            foreach (BitsFetch fetch in new BitsFetch[] { RFmxNRMXGrpcMethods.ModAccFetchPDSCHDemodulatedBits, RFmxNRMXGrpcMethods.ModAccFetchPUSCHDemodulatedBits })
            {
                sbyte[] bits = null;
                Assert.Equal(0, fetch(session, "", 10, ref bits, out int size));
                Assert.Equal(4, size);
                Assert.Equal(new sbyte[] { 0, 1, 1, 0 }, bits);
            }
        }

        [Fact]
        public void ModAccMultiArrayTraces_FillEachArrayFromItsOwnField()
        {
            var session = Open();
            // x0 is 100, dx is 2 and the values are 1, 2, 3.
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeSpectrum1Waveform(session, "", "", 100, 2, new float[] { 1, 2, 3 }, true, 0));
            float[] emission = null, emissionMask = null, flatness = null, lowerMask = null, upperMask = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccFetchInBandEmissionTrace(session, "", 10, out double x0, out double dx, ref emission, ref emissionMask, out int size));
            Assert.Equal((100.0, 2.0, 3), (x0, dx, size));
            // The second array starts one value further on, so emission is [1, 2, 3] and the mask
            // is [2, 3, 1]. Swapping the ref parameters would therefore show.
            Assert.Equal(new float[][] { Rotated(0, 1f, 2, 3), Rotated(1, 1f, 2, 3) }, new[] { emission, emissionMask });

            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccFetchSpectralFlatnessTrace(session, "", 10, out x0, out dx, ref flatness, ref lowerMask, ref upperMask, out size));
            Assert.Equal((100.0, 2.0, 3), (x0, dx, size));
            // The array counter restarts for each fetch, so flatness again starts at value 0. The
            // three arrays are [1, 2, 3], [2, 3, 1] and [3, 1, 2].
            Assert.Equal(new float[][] { Rotated(0, 1f, 2, 3), Rotated(1, 1f, 2, 3), Rotated(2, 1f, 2, 3) }, new[] { flatness, lowerMask, upperMask });

            double[] subblockEmission = null, subblockMask = null, rbIndices = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.ModAccFetchSubblockInBandEmissionTrace(session, "", 10, ref subblockEmission, ref subblockMask, ref rbIndices, out size));
            // This fetch has no x0 or dx, but actual_array_size is still the count of analysed
            // values, 3.
            Assert.Equal(3, size);
            Assert.Equal(new double[][] { Rotated(0, 1.0, 2, 3), Rotated(1, 1.0, 2, 3), Rotated(2, 1.0, 2, 3) }, new[] { subblockEmission, subblockMask, rbIndices });
        }

        [Fact]
        public void Acp_SendsItsSettingsAndFetchesItsResults()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgAveraging(session, "", 1, 10, 3));
            Sent(session, new ACPCfgAveragingRequest { AveragingEnabledRaw = 1, AveragingCount = 10, AveragingTypeRaw = 3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgMeasurementMethod(session, "", 2));
            Sent(session, new ACPCfgMeasurementMethodRequest { MeasurementMethodRaw = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgNoiseCompensationEnabled(session, "", 1));
            Sent(session, new ACPCfgNoiseCompensationEnabledRequest { NoiseCompensationEnabledRaw = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgNumberOfENDCOffsets(session, "", 1));
            Sent(session, new ACPCfgNumberOfENDCOffsetsRequest { NumberOfEndcOffsets = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgNumberOfEUTRAOffsets(session, "", 2));
            Sent(session, new ACPCfgNumberOfEUTRAOffsetsRequest { NumberOfEutraOffsets = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgNumberOfNROffsets(session, "", 3));
            Sent(session, new ACPCfgNumberOfNROffsetsRequest { NumberOfNrOffsets = 3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgNumberOfUTRAOffsets(session, "", 4));
            Sent(session, new ACPCfgNumberOfUTRAOffsetsRequest { NumberOfUtraOffsets = 4 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgRBWFilter(session, "", 1, 30e3, 2));
            Sent(session, new ACPCfgRBWFilterRequest { RbwAutoRaw = 1, Rbw = 30e3, RbwFilterTypeRaw = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgSweepTime(session, "", 1, 1e-3));
            Sent(session, new ACPCfgSweepTimeRequest { SweepTimeAutoRaw = 1, SweepTimeInterval = 1e-3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPCfgPowerUnits(session, "", 1));
            Sent(session, new ACPCfgPowerUnitsRequest { PowerUnitsRaw = 1 });

            Analyze(session, 1, 2, 3, 4);
            // The first two values go to the two scalars in field order: absolute 1, relative 2.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchComponentCarrierMeasurement(session, "", 10, out double absolutePower, out double relativePower));
            Assert.Equal((1.0, 2.0), (absolutePower, relativePower));
            // Four scalars take 1 to 4 in field order, so each out parameter shows which response
            // field filled it.
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchOffsetMeasurement(session, "", 10, out double lowerRelative, out double upperRelative, out double lowerAbsolute, out double upperAbsolute));
            Assert.Equal((1.0, 2.0, 3.0, 4.0), (lowerRelative, upperRelative, lowerAbsolute, upperAbsolute));
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchTotalAggregatedPower(session, "", 10, out double totalAggregatedPower));
            Assert.Equal(1.0, totalAggregatedPower);
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchSubblockMeasurement(session, "", 10, out double subblockPower, out double integrationBandwidth, out double frequency));
            Assert.Equal((1.0, 2.0, 3.0), (subblockPower, integrationBandwidth, frequency));

            float[] absoluteTrace = null, relativeTrace = null, spectrum = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchAbsolutePowersTrace(session, "", 10, 2, out double x0, out double dx, ref absoluteTrace, out int size));
            Sent(session, new ACPFetchAbsolutePowersTraceRequest { Timeout = 10, TraceIndex = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchRelativePowersTrace(session, "", 10, 3, out x0, out dx, ref relativeTrace, out size));
            Sent(session, new ACPFetchRelativePowersTraceRequest { Timeout = 10, TraceIndex = 3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ACPFetchSpectrum(session, "", 10, out x0, out dx, ref spectrum, out size));
            Assert.All(new[] { absoluteTrace, relativeTrace, spectrum }, trace => Assert.Equal(new float[] { 1, 2, 3, 4 }, trace));

            // The validity flag is the first analysed value, 1, played back.
            Assert.Equal(0, RFmxNRMXGrpcMethods.AcpValidateNoiseCalibrationData(session, "", out int noiseCalibrationDataValid));
            Assert.Equal(1, noiseCalibrationDataValid);
        }

        [Fact]
        public void Chp_SendsItsSettingsAndFetchesItsResults()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPCfgAveraging(session, "", 1, 20, 4));
            Sent(session, new CHPCfgAveragingRequest { AveragingEnabledRaw = 1, AveragingCount = 20, AveragingTypeRaw = 4 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPCfgRBWFilter(session, "", 0, 100e3, 1));
            Sent(session, new CHPCfgRBWFilterRequest { RbwAutoRaw = 0, Rbw = 100e3, RbwFilterTypeRaw = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPCfgSweepTime(session, "", 0, 2e-3));
            Sent(session, new CHPCfgSweepTimeRequest { SweepTimeAutoRaw = 0, SweepTimeInterval = 2e-3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.ClearNoiseCalibrationDatabase(session, "signal::a"));
            Sent(session, new ClearNoiseCalibrationDatabaseRequest { SelectorString = "signal::a" });

            Analyze(session, 5, 6, 7);
            // The first two analysed values fill the two scalars: absolute 5, relative 6.
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPFetchComponentCarrierMeasurement(session, "", 10, out double absolutePower, out double relativePower));
            Assert.Equal((5.0, 6.0), (absolutePower, relativePower));
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPFetchSubblockPower(session, "", 10, out double subblockPower));
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPFetchTotalAggregatedPower(session, "", 10, out double totalAggregatedPower));
            // Each fetch starts again at the first value, so the subblock power and the total
            // aggregated power are both 5.
            Assert.Equal((5.0, 5.0), (subblockPower, totalAggregatedPower));
            double[] absolute = null, relative = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPFetchComponentCarrierMeasurementArray(session, "", 10, ref absolute, ref relative, out int size));
            // Absolute is [5, 6, 7] and relative starts one value on, [6, 7, 5].
            Assert.Equal(new double[][] { Rotated(0, 5.0, 6, 7), Rotated(1, 5.0, 6, 7) }, new[] { absolute, relative });
            float[] spectrum = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.CHPFetchSpectrum(session, "", 10, out double x0, out double dx, ref spectrum, out size));
            Assert.Equal(new float[] { 5, 6, 7 }, spectrum);
            Assert.Equal(0, RFmxNRMXGrpcMethods.ChpValidateNoiseCalibrationData(session, "", out int noiseCalibrationDataValid));
            // The flag comes back as 5, the first value rounded, which shows it is played back and
            // not limited to 0 or 1.
            Assert.Equal(5, noiseCalibrationDataValid);
        }

        [Fact]
        public void Obw_SendsItsSettingsAndFetchesItsResults()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.OBWCfgAveraging(session, "", 1, 5, 2));
            Sent(session, new OBWCfgAveragingRequest { AveragingEnabledRaw = 1, AveragingCount = 5, AveragingTypeRaw = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.OBWCfgRBWFilter(session, "", 1, 10e3, 2));
            Sent(session, new OBWCfgRBWFilterRequest { RbwAutoRaw = 1, Rbw = 10e3, RbwFilterTypeRaw = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.OBWCfgSweepTime(session, "", 1, 3e-3));
            Sent(session, new OBWCfgSweepTimeRequest { SweepTimeAutoRaw = 1, SweepTimeInterval = 3e-3 });

            Analyze(session, 1, 2, 3, 4);
            // The four out parameters take 1 to 4 in field order: occupied bandwidth, absolute
            // power, start frequency, stop frequency.
            Assert.Equal(0, RFmxNRMXGrpcMethods.OBWFetchMeasurement(session, "", 10, out double occupiedBandwidth, out double absolutePower, out double startFrequency, out double stopFrequency));
            Assert.Equal((1.0, 2.0, 3.0, 4.0), (occupiedBandwidth, absolutePower, startFrequency, stopFrequency));
        }

        [Fact]
        public void Pvt_SendsItsSettingsAndFetchesItsResults()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.PVTCfgAveraging(session, "", 1, 8, 1));
            Sent(session, new PVTCfgAveragingRequest { AveragingEnabledRaw = 1, AveragingCount = 8, AveragingTypeRaw = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.PVTCfgMeasurementMethod(session, "", 1));
            Sent(session, new PVTCfgMeasurementMethodRequest { MeasurementMethodRaw = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.PVTCfgOFFPowerExclusionPeriods(session, "", 1e-6, 2e-6));
            Sent(session, new PVTCfgOFFPowerExclusionPeriodsRequest { OffPowerExclusionBefore = 1e-6, OffPowerExclusionAfter = 2e-6 });

            // x0 is 7, dx is 0.25 and the five values are 1 to 5.
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeSpectrum1Waveform(session, "", "", 7, 0.25, new float[] { 1, 2, 3, 4, 5 }, true, 0));
            // Five scalars take 1 to 5 in field order. The measurement status is the first of
            // them, rounded to the integer 1.
            Assert.Equal(0, RFmxNRMXGrpcMethods.PVTFetchMeasurement(session, "", 10, out int measurementStatus, out double offPowerBefore, out double offPowerAfter, out double onPower, out double burstWidth));
            Assert.Equal((1, 2.0, 3.0, 4.0, 5.0), (measurementStatus, offPowerBefore, offPowerAfter, onPower, burstWidth));
            float[] signalPower = null, absoluteLimit = null, windowedSignalPower = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.PVTFetchSignalPowerTrace(session, "", 10, out double x0, out double dx, ref signalPower, ref absoluteLimit, out int size));
            Assert.Equal((7.0, 0.25, 5), (x0, dx, size));
            // The signal power trace is [1, 2, 3, 4, 5] and the absolute limit is [2, 3, 4, 5, 1].
            Assert.Equal(new float[][] { Rotated(0, 1f, 2, 3, 4, 5), Rotated(1, 1f, 2, 3, 4, 5) }, new[] { signalPower, absoluteLimit });
            Assert.Equal(0, RFmxNRMXGrpcMethods.PVTFetchWindowedSignalPowerTrace(session, "", 10, out x0, out dx, ref windowedSignalPower, out size));
            Assert.Equal((7.0, 0.25, 5), (x0, dx, size));
            Assert.Equal(new float[] { 1, 2, 3, 4, 5 }, windowedSignalPower);
        }

        [Fact]
        public void Sem_SendsItsSettingsAndFetchesItsResults()
        {
            var session = Open();
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgAveraging(session, "", 1, 12, 2));
            Sent(session, new SEMCfgAveragingRequest { AveragingEnabledRaw = 1, AveragingCount = 12, AveragingTypeRaw = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgComponentCarrierRatedOutputPowerArray(session, "", new[] { 20.0, 23 }));
            // The two rated powers arrive in a repeated field in the order sent.
            Sent(session, new SEMCfgComponentCarrierRatedOutputPowerArrayRequest { ComponentCarrierRatedOutputPower = { 20.0, 23 } });
            // The scalar form goes to the carrier named in the selector, with the same field name
            // as the array form.
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgComponentCarrierRatedOutputPower(session, "carrier::0", 30));
            Sent(session, new SEMCfgComponentCarrierRatedOutputPowerRequest { SelectorString = "carrier::0", ComponentCarrierRatedOutputPower = 30 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgNumberOfOffsets(session, "", 3));
            Sent(session, new SEMCfgNumberOfOffsetsRequest { NumberOfOffsets = 3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetAbsoluteLimitArray(session, "", new[] { -10.0, -20 }, new[] { -15.0, -25 }));
            // The start and stop limits each arrive in their own repeated field, so mixing them up
            // would show as swapped arrays.
            Sent(session, new SEMCfgOffsetAbsoluteLimitArrayRequest { AbsoluteLimitStart = { -10.0, -20 }, AbsoluteLimitStop = { -15.0, -25 } });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetAbsoluteLimit(session, "", -10, -15));
            Sent(session, new SEMCfgOffsetAbsoluteLimitRequest { AbsoluteLimitStart = -10, AbsoluteLimitStop = -15 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetBandwidthIntegralArray(session, "", new[] { 1, 2 }));
            Sent(session, new SEMCfgOffsetBandwidthIntegralArrayRequest { BandwidthIntegral = { 1, 2 } });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetBandwidthIntegral(session, "", 4));
            Sent(session, new SEMCfgOffsetBandwidthIntegralRequest { BandwidthIntegral = 4 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetFrequency(session, "", 1e6, 5e6, 2));
            Sent(session, new SEMCfgOffsetFrequencyRequest { OffsetStartFrequency = 1e6, OffsetStopFrequency = 5e6, OffsetSidebandRaw = 2 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetLimitFailMask(session, "", 3));
            Sent(session, new SEMCfgOffsetLimitFailMaskRequest { LimitFailMaskRaw = 3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetRBWFilter(session, "", 30e3, 1));
            Sent(session, new SEMCfgOffsetRBWFilterRequest { OffsetRbw = 30e3, OffsetRbwFilterTypeRaw = 1 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetRelativeLimitArray(session, "", new[] { -30.0, -40 }, new[] { -35.0, -45 }));
            Sent(session, new SEMCfgOffsetRelativeLimitArrayRequest { RelativeLimitStart = { -30.0, -40 }, RelativeLimitStop = { -35.0, -45 } });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgOffsetRelativeLimit(session, "", -30, -35));
            Sent(session, new SEMCfgOffsetRelativeLimitRequest { RelativeLimitStart = -30, RelativeLimitStop = -35 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgSweepTime(session, "", 1, 4e-3));
            Sent(session, new SEMCfgSweepTimeRequest { SweepTimeAutoRaw = 1, SweepTimeInterval = 4e-3 });
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMCfgUplinkMaskType(session, "", 2));
            Sent(session, new SEMCfgUplinkMaskTypeRequest { UplinkMaskTypeRaw = 2 });

            Analyze(session, 1, 2, 3, 4, 5);
            // Four scalars take 1 to 4 in field order.
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchComponentCarrierMeasurement(session, "", 10, out double absolutePower, out double peakAbsolutePower, out double peakFrequency, out double relativePower));
            Assert.Equal((1.0, 2.0, 3.0, 4.0), (absolutePower, peakAbsolutePower, peakFrequency, relativePower));
            // The margin status is the first scalar, rounded to the integer 1, and the four
            // doubles take 2 to 5.
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchLowerOffsetMargin(session, "", 10, out int status, out double margin, out double marginFrequency, out double marginAbsolute, out double marginRelative));
            Assert.Equal((1, 2.0, 3.0, 4.0, 5.0), (status, margin, marginFrequency, marginAbsolute, marginRelative));
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchUpperOffsetMargin(session, "", 10, out status, out margin, out marginFrequency, out marginAbsolute, out marginRelative));
            Assert.Equal((1, 2.0, 3.0, 4.0, 5.0), (status, margin, marginFrequency, marginAbsolute, marginRelative));
            // peakFrequency is reused as an out variable, so its earlier value 3 is overwritten
            // here with 4.
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchLowerOffsetPower(session, "", 10, out double totalAbsolute, out double totalRelative, out double peakAbsolute, out peakFrequency, out double peakRelative));
            Assert.Equal((1.0, 2.0, 3.0, 4.0, 5.0), (totalAbsolute, totalRelative, peakAbsolute, peakFrequency, peakRelative));
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchUpperOffsetPower(session, "", 10, out totalAbsolute, out totalRelative, out peakAbsolute, out peakFrequency, out peakRelative));
            Assert.Equal((1.0, 2.0, 3.0, 4.0, 5.0), (totalAbsolute, totalRelative, peakAbsolute, peakFrequency, peakRelative));
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchMeasurementStatus(session, "", 10, out status));
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchTotalAggregatedPower(session, "", 10, out double totalAggregatedPower));
            // Each fetch starts again at the first value, so both results are 1.
            Assert.Equal((1, 1.0), (status, totalAggregatedPower));
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchSubblockMeasurement(session, "", 10, out double subblockPower, out double integrationBandwidth, out double frequency));
            Assert.Equal((1.0, 2.0, 3.0), (subblockPower, integrationBandwidth, frequency));

            double[] absolute = null, peakAbsolutes = null, peakFrequencies = null, relative = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchComponentCarrierMeasurementArray(session, "", 10, ref absolute, ref peakAbsolutes, ref peakFrequencies, ref relative, out int size));
            // The four arrays start at values 0 to 3. For example, relative starts at the fourth
            // value and is [4, 5, 1, 2, 3].
            Assert.Equal(Enumerable.Range(0, 4).Select(start => Rotated(start, 1.0, 2, 3, 4, 5)), new[] { absolute, peakAbsolutes, peakFrequencies, relative });
            float[] spectrum = null, compositeMask = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.SEMFetchSpectrum(session, "", 10, out double x0, out double dx, ref spectrum, ref compositeMask, out size));
            // The spectrum is [1, 2, 3, 4, 5] and the composite mask starts one value on.
            Assert.Equal(new float[][] { Rotated(0, 1f, 2, 3, 4, 5), Rotated(1, 1f, 2, 3, 4, 5) }, new[] { spectrum, compositeMask });
        }

        [Fact]
        public void Txp_ResultsFollowFromTheAnalysedIq()
        {
            var session = Open();
            // The sample powers are |2+0i|² = 4 and |1+i|² = 2.
            var iq = new[] { new ComplexSingle(2, 0), new ComplexSingle(1, 1) };
            Assert.Equal(0, RFmxNRMXGrpcMethods.AnalyzeIQ1Waveform(session, "", "", 0, 1e-6, iq, true, 0));
            Assert.Equal(0, RFmxNRMXGrpcMethods.TXPFetchMeasurement(session, "", 10, out double averagePowerMean, out double peakPowerMaximum));
            Sent(session, new TXPFetchMeasurementRequest { Timeout = 10 });
            // The mean and the maximum are simply the first and second played-back values, 4 and
            // 2, not the true mean (3) and maximum (4) of the powers.
            Assert.Equal((4.0, 2.0), (averagePowerMean, peakPowerMaximum));
            float[] power = null;
            Assert.Equal(0, RFmxNRMXGrpcMethods.TXPFetchPowerTrace(session, "", 10, out double x0, out double dx, ref power, out int size));
            Assert.Equal((0.0, 1e-6, 2), (x0, dx, size));
            // The power trace holds the two sample powers in order, with x0 and dx as sent to the
            // analysis.
            Assert.Equal(new float[] { 4, 2 }, power);
        }
    }
}
