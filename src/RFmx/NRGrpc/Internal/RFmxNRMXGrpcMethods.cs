/*
 * Each method forwards one call to a remote gRPC service. It builds a request message, puts
 * sessionInfo.Session in the Instrument field, copies the arguments into the matching request
 * fields and makes a blocking call. The client comes from sessionInfo.GrpcConnection.GetClient.
 * Any result fields are copied into out parameters, and response.Status is returned as an int. The
 * class keeps no state of its own, so calls can come in any order that the remote side accepts.
 * None of the wrappers checks the status, so the caller must read it and decide whether the out
 * values mean anything.
 */
using NationalInstruments.Grpc.NiRFmxNR;
using NationalInstruments.RFmx.InstrGrpc.Internal;
using System;

namespace NationalInstruments.RFmx.NRGrpc.Internal
{
    internal static partial class RFmxNRMXGrpcMethods
    {
        /// <summary>
        /// The attribute ID is cast to NiRFmxNRAttribute without a range check. Casting an int to
        /// an enum never fails, so an unknown ID still reaches the server, and only the returned
        /// status reports the problem.
        /// </summary>
        internal static int GetAttributeString(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, out string attrVal)
        {
            // A client is fetched from the connection on every call rather than cached here. The
            // same fetch, build, call and return shape repeats in every method below.
            GetAttributeStringResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().GetAttributeString(new GetAttributeStringRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID
            });
            // The out value is assigned whatever the response carries, even when the status is
            // nonzero. Callers should not use it without checking the returned status first.
            attrVal = response.AttrVal;
            return response.Status;
        }

        /// <summary>
        /// This follows the GetAttributeString pattern but reads an unsigned 32-bit value. That
        /// value is copied straight from the response with no conversion.
        /// </summary>
        internal static int GetAttributeU32(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, out uint attrVal)
        {
            GetAttributeU32Response response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().GetAttributeU32(new GetAttributeU32Request()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID
            });
            attrVal = response.AttrVal;
            return response.Status;
        }

        /// <summary>
        /// This is the double-precision variant of the attribute getter, with the same cast of the
        /// ID and the same unconditional assignment of the out value.
        /// </summary>
        internal static int GetAttributeF64(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, out double attrVal)
        {
            GetAttributeF64Response response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().GetAttributeF64(new GetAttributeF64Request()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID
            });
            attrVal = response.AttrVal;
            return response.Status;
        }

        /// <summary>
        /// The integer getter differs from the others in the field it reads, as noted below.
        /// </summary>
        internal static int GetAttributeI32(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, out int attrVal)
        {
            GetAttributeI32Response response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().GetAttributeI32(new GetAttributeI32Request()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID
            });
            // This reads AttrValRaw instead of AttrVal, so the caller gets the plain integer the
            // service sent and not a value mapped through a generated enum.
            attrVal = response.AttrValRaw;
            return response.Status;
        }

        /// <summary>
        /// The string is written into the AttrValRaw field of the request and not into an AttrVal
        /// field, unlike the U32 and F64 setters.
        /// </summary>
        internal static int SetAttributeString(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, string attrVal)
        {
            SetAttributeStringResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SetAttributeString(new SetAttributeStringRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID,
                AttrValRaw = attrVal
            });
            // Only the status comes back, so a failed set shows up solely as a nonzero return
            // value.
            return response.Status;
        }

        /// <summary>
        /// The unsigned value is copied into AttrVal as is. No conversion or clamping happens on
        /// this side.
        /// </summary>
        internal static int SetAttributeU32(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, uint attrVal)
        {
            SetAttributeU32Response response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SetAttributeU32(new SetAttributeU32Request()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID,
                AttrVal = attrVal
            });
            return response.Status;
        }

        /// <summary>
        /// This sends a double attribute value. Apart from the request and response types, it
        /// follows the U32 setter.
        /// </summary>
        internal static int SetAttributeF64(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, double attrVal)
        {
            SetAttributeF64Response response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SetAttributeF64(new SetAttributeF64Request()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID,
                AttrVal = attrVal
            });
            return response.Status;
        }

        /// <summary>
        /// Like the string setter, this fills AttrValRaw. The integer travels unmapped, so values
        /// outside any enum the service defines are still sent unchanged.
        /// </summary>
        internal static int SetAttributeI32(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeID, int attrVal)
        {
            SetAttributeI32Response response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SetAttributeI32(new SetAttributeI32Request()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (NiRFmxNRAttribute)attributeID,
                AttrValRaw = attrVal
            });
            return response.Status;
        }

        /// <summary>
        /// This takes two signal names and no selector string. The request pairs the existing name
        /// with the new one, and only the status is returned.
        /// </summary>
        internal static int CloneSignalConfiguration(RFmxInstrMXGrpcSessionInfo sessionInfo, string oldSignalName, string newSignalName)
        {
            CloneSignalConfigurationResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CloneSignalConfiguration(new CloneSignalConfigurationRequest()
            {
                Instrument = sessionInfo.Session,
                OldSignalName = oldSignalName,
                NewSignalName = newSignalName
            });
            return response.Status;
        }

        /// <summary>
        /// Only the signal name and the session are sent.
        /// </summary>
        internal static int DeleteSignalConfiguration(RFmxInstrMXGrpcSessionInfo sessionInfo, string signalName)
        {
            DeleteSignalConfigurationResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().DeleteSignalConfiguration(new DeleteSignalConfigurationRequest()
            {
                Instrument = sessionInfo.Session,
                SignalName = signalName
            });
            return response.Status;
        }

        /// <summary>
        /// This asks for the error held for the session and returns both the code and the
        /// description through out parameters. The returned status is separate from errorCode: it
        /// reports whether this call succeeded.
        /// </summary>
        internal static int GetError(RFmxInstrMXGrpcSessionInfo sessionInfo, out int errorCode, out string errorDescription)
        {
            GetErrorResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().GetError(new GetErrorRequest()
            {
                Instrument = sessionInfo.Session
            });
            errorCode = response.ErrorCode;
            errorDescription = response.ErrorDescription;
            return response.Status;
        }

        /// <summary>
        /// This turns a caller-supplied error code into text. Unlike GetError, it needs no stored
        /// error and only looks up the code passed in.
        /// </summary>
        internal static int GetErrorString(RFmxInstrMXGrpcSessionInfo sessionInfo, int errorCode, out string errorDescription)
        {
            GetErrorStringResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().GetErrorString(new GetErrorStringRequest()
            {
                Instrument = sessionInfo.Session,
                ErrorCode = errorCode
            });
            errorDescription = response.ErrorDescription;
            return response.Status;
        }

        /// <summary>
        /// Only the list name is sent. Steps are added afterwards with CreateListStep.
        /// </summary>
        internal static int CreateList(RFmxInstrMXGrpcSessionInfo sessionInfo, string listName)
        {
            CreateListResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CreateList(new CreateListRequest()
            {
                Instrument = sessionInfo.Session,
                ListName = listName
            });
            return response.Status;
        }

        /// <summary>
        /// The index of the new step is returned through createdStepIndex. It is assigned even when
        /// the status reports a failure.
        /// </summary>
        internal static int CreateListStep(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, out int createdStepIndex)
        {
            CreateListStepResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CreateListStep(new CreateListStepRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            // The caller may need this index to address the step in later selector strings, so it
            // is passed back rather than dropped.
            createdStepIndex = response.CreatedStepIndex;
            return response.Status;
        }

        /// <summary>
        /// This deletes a list by name, mirroring CreateList.
        /// </summary>
        internal static int DeleteList(RFmxInstrMXGrpcSessionInfo sessionInfo, string listName)
        {
            DeleteListResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().DeleteList(new DeleteListRequest()
            {
                Instrument = sessionInfo.Session,
                ListName = listName
            });
            return response.Status;
        }

        /// <summary>
        /// x0 and dx describe the waveform timing and are sent alongside the samples. The samples
        /// themselves are converted by ToNIComplexNumberF32.
        /// </summary>
        internal static int ModAccCfgReferenceWaveform(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double x0, double dx, ComplexSingle[] complexWaveformData)
        {
            // The ReferenceWaveform collection initializer adds the converted samples to the
            // repeated protobuf field. A 1000-sample array therefore becomes 1000 entries in the
            // request.
            ModAccCfgReferenceWaveformResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccCfgReferenceWaveform(new ModAccCfgReferenceWaveformRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                X0 = x0,
                Dx = dx,
                ReferenceWaveform = { ToNIComplexNumberF32(complexWaveformData) }
            });
            return response.Status;
        }

        /// <summary>
        /// The timeout is passed through unchanged. Its unit is whatever the remote service
        /// expects, since nothing here converts it.
        /// </summary>
        internal static int ModAccAutoLevel(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout)
        {
            ModAccAutoLevelResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ModAccAutoLevel(new ModAccAutoLevelRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout
            });
            return response.Status;
        }

        /// <summary>
        /// This carries only the selector string, which decides what is aborted on the remote side.
        /// </summary>
        internal static int AbortMeasurements(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            AbortMeasurementsResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().AbortMeasurements(new AbortMeasurementsRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            return response.Status;
        }

        /// <summary>
        /// This sends one complex waveform for analysis under resultName. Its samples are converted
        /// by ToNIComplexNumberF32, and its timing comes from x0 and dx.
        /// </summary>
        internal static int AnalyzeIQ1Waveform(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, string resultName, double x0, double dx, ComplexSingle[] complexWaveformData, bool reset, long reserved)
        {
            // The reset flag goes into an integer field. Convert.ToInt32 maps true to 1 and false
            // to 0.
            AnalyzeIQ1WaveformResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().AnalyzeIQ1Waveform(new AnalyzeIQ1WaveformRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                ResultName = resultName,
                X0 = x0,
                Dx = dx,
                Iq = { ToNIComplexNumberF32(complexWaveformData) },
                Reset = Convert.ToInt32(reset)
            });
            return response.Status;
        }

        /// <summary>
        /// This sends a float spectrum instead of complex samples. The result name, timing and
        /// reset handling are the same as in AnalyzeIQ1Waveform.
        /// </summary>
        internal static int AnalyzeSpectrum1Waveform(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, string resultName, double x0, double dx, float[] spectrumData, bool reset, long reserved)
        {
            // Spectrum = { spectrumData } uses the collection initializer to append the whole
            // array to the repeated field. Five floats become five entries, and no per-sample
            // conversion is needed.
            AnalyzeSpectrum1WaveformResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().AnalyzeSpectrum1Waveform(new AnalyzeSpectrum1WaveformRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                ResultName = resultName,
                X0 = x0,
                Dx = dx,
                Spectrum = { spectrumData },
                Reset = Convert.ToInt32(reset)
            });
            return response.Status;
        }

        /// <summary>
        /// The measurement interval goes out, and the reference level the service computes comes
        /// back through the out parameter.
        /// </summary>
        internal static int AutoLevel(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double measurementInterval, out double referenceLevel)
        {
            AutoLevelResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().AutoLevel(new AutoLevelRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                MeasurementInterval = measurementInterval
            });
            // The reference level is copied even when the status is nonzero, so it should only be
            // trusted after a zero status.
            referenceLevel = response.ReferenceLevel;
            return response.Status;
        }

        /// <summary>
        /// This polls without blocking. It is an alternative to WaitForMeasurementComplete when the
        /// caller wants to keep working between checks.
        /// </summary>
        internal static int CheckMeasurementStatus(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, out bool isDone)
        {
            CheckMeasurementStatusResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CheckMeasurementStatus(new CheckMeasurementStatusRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            // Convert.ToBoolean turns the response field into a bool. If the field is numeric, any
            // nonzero value becomes true, for example 1 gives true and 0 gives false.
            isDone = Convert.ToBoolean(response.IsDone);
            return response.Status;
        }

        /// <summary>
        /// Only the selector string is sent. It scopes which named results the remote side clears.
        /// </summary>
        internal static int ClearAllNamedResults(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            ClearAllNamedResultsResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ClearAllNamedResults(new ClearAllNamedResultsRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            return response.Status;
        }

        /// <summary>
        /// This clears a single named result, identified by the selector string.
        /// </summary>
        internal static int ClearNamedResult(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            ClearNamedResultResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ClearNamedResult(new ClearNamedResultRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            return response.Status;
        }

        /// <summary>
        /// This sends only the selector string. Nothing is returned apart from the status.
        /// </summary>
        internal static int Commit(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            CommitResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().Commit(new CommitRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            return response.Status;
        }

        /// <summary>
        /// The trigger source string and the edge integer go into the Raw fields, so both arrive
        /// without being mapped to generated enums. enableTrigger becomes 1 or 0.
        /// </summary>
        internal static int CfgDigitalEdgeTrigger(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, string digitalEdgeTriggerSource, int digitalEdgeTriggerEdge, double triggerDelay, bool enableTrigger)
        {
            CfgDigitalEdgeTriggerResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfgDigitalEdgeTrigger(new CfgDigitalEdgeTriggerRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                DigitalEdgeSourceRaw = digitalEdgeTriggerSource,
                DigitalEdgeRaw = digitalEdgeTriggerEdge,
                TriggerDelay = triggerDelay,
                EnableTrigger = Convert.ToInt32(enableTrigger)
            });
            return response.Status;
        }

        /// <summary>
        /// This is the longest request in the class. Slope, minimum quiet time mode and level type
        /// are sent as raw integers, while the source is a plain string field. The level, delay and
        /// quiet time duration are doubles, passed through as given.
        /// </summary>
        internal static int CfgIQPowerEdgeTrigger(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, string iqPowerEdgeTriggerSource, int iqPowerEdgeTriggerSlope, double iqPowerEdgeTriggerLevel, double triggerDelay, int triggerMinimumQuietTimeMode, double triggerMinimumQuietTimeDuration, int iqPowerEdgeTriggerLevelType, bool enableTrigger)
        {
            // The argument order differs from the field order of the request, so a new parameter
            // must be matched by name to its field and not by position.
            CfgIQPowerEdgeTriggerResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfgIQPowerEdgeTrigger(new CfgIQPowerEdgeTriggerRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                IqPowerEdgeSource = iqPowerEdgeTriggerSource,
                IqPowerEdgeSlopeRaw = iqPowerEdgeTriggerSlope,
                IqPowerEdgeLevel = iqPowerEdgeTriggerLevel,
                TriggerDelay = triggerDelay,
                TriggerMinQuietTimeModeRaw = triggerMinimumQuietTimeMode,
                TriggerMinQuietTimeDuration = triggerMinimumQuietTimeDuration,
                IqPowerEdgeLevelTypeRaw = iqPowerEdgeTriggerLevelType,
                EnableTrigger = Convert.ToInt32(enableTrigger)
            });
            return response.Status;
        }

        /// <summary>
        /// This sends only the delay and the enable flag. The flag goes through the same
        /// bool-to-int conversion as the other trigger setups.
        /// </summary>
        internal static int CfgSoftwareEdgeTrigger(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double triggerDelay, bool enableTrigger)
        {
            CfgSoftwareEdgeTriggerResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CfgSoftwareEdgeTrigger(new CfgSoftwareEdgeTriggerRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                TriggerDelay = triggerDelay,
                EnableTrigger = Convert.ToInt32(enableTrigger)
            });
            return response.Status;
        }

        /// <summary>
        /// Despite its name, the selectorString parameter is placed in the SignalName field of the
        /// request, so callers pass the signal name here.
        /// </summary>
        internal static int CreateSignalConfiguration(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            CreateSignalConfigurationResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().CreateSignalConfiguration(new CreateSignalConfigurationRequest()
            {
                Instrument = sessionInfo.Session,
                SignalName = selectorString
            });
            return response.Status;
        }

        /// <summary>
        /// This needs no trigger parameters beyond the selector string.
        /// </summary>
        internal static int DisableTrigger(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            DisableTriggerResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().DisableTrigger(new DisableTriggerRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            return response.Status;
        }

        /// <summary>
        /// The result name travels with the selector string, so later fetches or clears can refer
        /// to the same named result.
        /// </summary>
        internal static int Initiate(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, string resultName)
        {
            InitiateResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().Initiate(new InitiateRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                ResultName = resultName
            });
            return response.Status;
        }

        internal static int ResetToDefault(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            ResetToDefaultResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().ResetToDefault(new ResetToDefaultRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            });
            return response.Status;
        }

        /// <summary>
        /// The measurement value is cast from int to uint, so a negative argument wraps around; for
        /// example, -1 becomes 4294967295. EnableAllTraces is assigned as a bool directly, unlike
        /// the flags that are converted with Convert.ToInt32 elsewhere in this class.
        /// </summary>
        internal static int SelectMeasurements(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int measurement, bool enableAllTraces)
        {
            SelectMeasurementsResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().SelectMeasurements(new SelectMeasurementsRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                MeasurementsRaw = (uint)measurement,
                EnableAllTraces = enableAllTraces
            });
            return response.Status;
        }

        /// <summary>
        /// This blocks until the remote side reports completion or the timeout passes. The outcome
        /// is reported only through the returned status.
        /// </summary>
        internal static int WaitForMeasurementComplete(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout)
        {
            WaitForMeasurementCompleteResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().WaitForMeasurementComplete(new WaitForMeasurementCompleteRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout
            });
            return response.Status;
        }

        /// <summary>
        /// configurationIndex chooses which configuration in the file is loaded. It is sent
        /// unchanged, with no local check against the file's contents.
        /// </summary>
        internal static int LoadFromGenerationConfigurationFile(RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, string filePath, int configurationIndex)
        {
            LoadFromGenerationConfigurationFileResponse response = sessionInfo.GrpcConnection.GetClient<NiRFmxNR.NiRFmxNRClient>().LoadFromGenerationConfigurationFile(new LoadFromGenerationConfigurationFileRequest()
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                FilePath = filePath,
                ConfigurationIndex = configurationIndex
            });
            return response.Status;
        }
    }
}
