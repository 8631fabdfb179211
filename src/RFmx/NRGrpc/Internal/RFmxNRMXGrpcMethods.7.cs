/*
 * Forwards spectral emission mask, channel power, trigger, attribute-reset, named-result and
 * calibration-data calls to a remote service over gRPC, and converts the replies back into the
 * plain values and arrays that the callers receive. Each method follows the same path: it builds a
 * request that carries the session handle from the session info, gets the typed client from that
 * session's connection, makes one blocking call, copies the reply fields into the out and ref
 * parameters, and returns the reply's status code. The methods share no state beyond the session
 * info passed in, and none depends on another being called first. Three private helpers at the end
 * convert between complex and byte element types.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RFmx.NRGrpc.Internal;

namespace NationalInstruments.RFmx.NRGrpc.Internal
{
    internal static partial class RFmxNRMXGrpcMethods
    {
        #region SEM

        /// <summary>
        /// Returns the service's status code rather than throwing on a nonzero status. The out and
        /// ref parameters are written only after the remote call returns, so if the call throws,
        /// the caller's arrays keep their old contents.
        /// </summary>
        internal static int SEMFetchSpectrum(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] spectrum, ref float[] compositeMask, out int actualArraySize)
        {
            // Only the session handle, the selector and the timeout are sent. The caller's
            // spectrum and mask arrays are not sent, so their sizes do not limit what comes back.
            NationalInstruments.Grpc.NiRFmxNR.SEMFetchSpectrumRequest request = new Grpc.NiRFmxNR.SEMFetchSpectrumRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout
            };

            // This is a blocking unary call. A transport failure or a cancelled call surfaces as
            // an exception from the client, not as a status value.
            NationalInstruments.Grpc.NiRFmxNR.SEMFetchSpectrumResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().SEMFetchSpectrum(request);

            x0 = response.X0;
            dx = response.Dx;
            // ToArray allocates a new array, and the ref parameter is rebound to it. Elements are
            // not copied into the caller's existing buffer, so any other reference to the old
            // array does not see the new data.
            spectrum = response.Spectrum.ToArray();
            compositeMask = response.CompositeMask.ToArray();
            // The array size is taken from the reply as sent. It is not computed from the lengths
            // of the arrays above, and nothing here checks that they agree.
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Fills five parallel arrays from one reply. Each index means the same entry across all
        /// five, as long as the service sends them in step.
        /// </summary>
        internal static int SEMFetchUpperOffsetMarginArray(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref int[] measurementStatus, ref double[] margin, ref double[] marginFrequency, ref double[] marginAbsolutePower, ref double[] marginRelativePower, out int actualArraySize)
        {
            NationalInstruments.Grpc.NiRFmxNR.SEMFetchUpperOffsetMarginArrayRequest request = new Grpc.NiRFmxNR.SEMFetchUpperOffsetMarginArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout
            };

            NationalInstruments.Grpc.NiRFmxNR.SEMFetchUpperOffsetMarginArrayResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().SEMFetchUpperOffsetMarginArray(request);

            // Cast<int> unboxes each element to int. This works when the elements are int or an
            // int-backed enum. Any other element type would throw InvalidCastException here, after
            // the remote call has already succeeded.
            measurementStatus = response.MeasurementStatus.Cast<int>().ToArray();
            margin = response.Margin.ToArray();
            marginFrequency = response.MarginFrequency.ToArray();
            marginAbsolutePower = response.MarginAbsolutePower.ToArray();
            marginRelativePower = response.MarginRelativePower.ToArray();
            // If the call throws before this point, the out value is never assigned and the
            // exception propagates to the caller.
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Uses the same fetch-and-replace pattern as the margin array method. All five ref arrays
        /// are replaced with new arrays taken from the reply.
        /// </summary>
        internal static int SEMFetchUpperOffsetPowerArray(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref double[] totalAbsolutePower, ref double[] totalRelativePower, ref double[] peakAbsolutePower, ref double[] peakFrequency, ref double[] peakRelativePower, out int actualArraySize)
        {
            NationalInstruments.Grpc.NiRFmxNR.SEMFetchUpperOffsetPowerArrayRequest request = new Grpc.NiRFmxNR.SEMFetchUpperOffsetPowerArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout
            };

            NationalInstruments.Grpc.NiRFmxNR.SEMFetchUpperOffsetPowerArrayResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().SEMFetchUpperOffsetPowerArray(request);

            totalAbsolutePower = response.TotalAbsolutePower.ToArray();
            totalRelativePower = response.TotalRelativePower.ToArray();
            peakAbsolutePower = response.PeakAbsolutePower.ToArray();
            peakFrequency = response.PeakFrequency.ToArray();
            peakRelativePower = response.PeakRelativePower.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        #endregion

        #region CHP

        /// <summary>
        /// Fetches two parallel power arrays plus a reported size. Like the other fetches, it
        /// replaces the caller's arrays instead of filling them.
        /// </summary>
        internal static int CHPFetchComponentCarrierMeasurementArray(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, ref double[] absolutePower, ref double[] relativePower, out int actualArraySize)
        {
            NationalInstruments.Grpc.NiRFmxNR.CHPFetchComponentCarrierMeasurementArrayRequest request = new Grpc.NiRFmxNR.CHPFetchComponentCarrierMeasurementArrayRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout
            };

            NationalInstruments.Grpc.NiRFmxNR.CHPFetchComponentCarrierMeasurementArrayResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().CHPFetchComponentCarrierMeasurementArray(request);

            absolutePower = response.AbsolutePower.ToArray();
            relativePower = response.RelativePower.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        /// <summary>
        /// Uses the same pattern as the mask spectrum fetch but without a mask array. The start and
        /// step values are passed through unchanged, with no scaling or unit conversion.
        /// </summary>
        internal static int CHPFetchSpectrum(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, double timeout, out double x0, out double dx, ref float[] spectrum, out int actualArraySize)
        {
            NationalInstruments.Grpc.NiRFmxNR.CHPFetchSpectrumRequest request = new Grpc.NiRFmxNR.CHPFetchSpectrumRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                Timeout = timeout
            };

            NationalInstruments.Grpc.NiRFmxNR.CHPFetchSpectrumResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().CHPFetchSpectrum(request);

            x0 = response.X0;
            dx = response.Dx;
            spectrum = response.Spectrum.ToArray();
            actualArraySize = response.ActualArraySize;
            return response.Status;
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Takes no selector. The request carries only the session handle, so the call applies to
        /// the whole session.
        /// </summary>
        internal static int SendSoftwareEdgeTrigger(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo)
        {
            NationalInstruments.Grpc.NiRFmxNR.SendSoftwareEdgeTriggerRequest request = new Grpc.NiRFmxNR.SendSoftwareEdgeTriggerRequest
            {
                Instrument = sessionInfo.Session
            };

            // Returns the status straight from the reply without keeping the reply object, because
            // the reply has nothing else to read.
            return sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().SendSoftwareEdgeTrigger(request).Status;
        }
        #endregion

        #region Advanced

        internal static int ResetAttribute(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, int attributeIdentifier)
        {
            // The attribute identifier is cast to the generated enum without a range check. C#
            // accepts any int value here, so an unknown identifier is still sent, and only the
            // service can reject it through the returned status.
            NationalInstruments.Grpc.NiRFmxNR.ResetAttributeRequest request = new Grpc.NiRFmxNR.ResetAttributeRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString,
                AttributeId = (Grpc.NiRFmxNR.NiRFmxNRAttribute)(attributeIdentifier)
            };

            return sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ResetAttribute(request).Status;
        }

        /// <summary>
        /// Returns the names as one string exactly as the service sends it. Any splitting or
        /// parsing of that string is left to the caller.
        /// </summary>
        internal static int GetAllNamedResultNames(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, out string resultNames, out int defaultResultExists)
        {
            NationalInstruments.Grpc.NiRFmxNR.GetAllNamedResultNamesRequest request = new Grpc.NiRFmxNR.GetAllNamedResultNamesRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            };

            NationalInstruments.Grpc.NiRFmxNR.GetAllNamedResultNamesResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().GetAllNamedResultNames(request);

            // The string is assigned as received, with no trimming or null substitution applied
            // here.
            resultNames = response.ResultNames;
            defaultResultExists = response.DefaultResultExists;
            return response.Status;
        }

        #endregion

        #region Noise Calibration

        /// <summary>
        /// The selector is passed through. What it selects, and how much of the database is
        /// cleared, is decided by the service.
        /// </summary>
        internal static int ClearNoiseCalibrationDatabase(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString)
        {
            NationalInstruments.Grpc.NiRFmxNR.ClearNoiseCalibrationDatabaseRequest request = new Grpc.NiRFmxNR.ClearNoiseCalibrationDatabaseRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            };

            return sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ClearNoiseCalibrationDatabase(request).Status;
        }

        /// <summary>
        /// Unlike the general clear above, this request carries only the session handle, with no
        /// selector.
        /// </summary>
        internal static int ModAccClearNoiseCalibrationDatabase(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo)
        {
            NationalInstruments.Grpc.NiRFmxNR.ModAccClearNoiseCalibrationDatabaseRequest request = new Grpc.NiRFmxNR.ModAccClearNoiseCalibrationDatabaseRequest
            {
                Instrument = sessionInfo.Session
            };

            return sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccClearNoiseCalibrationDatabase(request).Status;
        }

        #endregion

        #region Status

        /// <summary>
        /// The validity value comes back through an int out parameter, so callers compare it
        /// numerically instead of against the generated reply type.
        /// </summary>
        internal static int AcpValidateNoiseCalibrationData(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, out int noiseCalibrationDataValid)
        {
            NationalInstruments.Grpc.NiRFmxNR.ACPValidateNoiseCalibrationDataRequest request = new Grpc.NiRFmxNR.ACPValidateNoiseCalibrationDataRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            };

            NationalInstruments.Grpc.NiRFmxNR.ACPValidateNoiseCalibrationDataResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ACPValidateNoiseCalibrationData(request);

            // The explicit cast narrows the reply's validity field to int. This requires the field
            // to be an enum or a numeric type.
            noiseCalibrationDataValid = (int)response.NoiseCalibrationDataValid;
            return response.Status;
        }

        internal static int ChpValidateNoiseCalibrationData(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, out int noiseCalibrationDataValid)
        {
            NationalInstruments.Grpc.NiRFmxNR.CHPValidateNoiseCalibrationDataRequest request = new Grpc.NiRFmxNR.CHPValidateNoiseCalibrationDataRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            };

            NationalInstruments.Grpc.NiRFmxNR.CHPValidateNoiseCalibrationDataResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().CHPValidateNoiseCalibrationData(request);

            noiseCalibrationDataValid = (int)response.NoiseCalibrationDataValid;
            return response.Status;
        }

        /// <summary>
        /// Follows the same validation pattern as the two noise-calibration checks, but reads a
        /// calibration-data field instead.
        /// </summary>
        internal static int ModAccValidateCalibrationData(NationalInstruments.RFmx.InstrGrpc.Internal.RFmxInstrMXGrpcSessionInfo sessionInfo, string selectorString, out int calibrationDataValid)
        {
            NationalInstruments.Grpc.NiRFmxNR.ModAccValidateCalibrationDataRequest request = new Grpc.NiRFmxNR.ModAccValidateCalibrationDataRequest
            {
                Instrument = sessionInfo.Session,
                SelectorString = selectorString
            };

            NationalInstruments.Grpc.NiRFmxNR.ModAccValidateCalibrationDataResponse response = sessionInfo.GrpcConnection.GetClient<NationalInstruments.Grpc.NiRFmxNR.NiRFmxNR.NiRFmxNRClient>().ModAccValidateCalibrationData(request);

            calibrationDataValid = (int)response.CalibrationDataValid;
            return response.Status;
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// This is a lazy iterator: nothing is converted until the result is enumerated, and each
        /// enumeration converts the input again. A null input fails on the first MoveNext, not at
        /// this call.
        /// </summary>
        private static IEnumerable<Grpc.Device.NIComplexNumberF32> ToNIComplexNumberF32(IEnumerable<ComplexSingle> input)
        {
            foreach (ComplexSingle num in input)
            {
                yield return new Grpc.Device.NIComplexNumberF32
                {
                    Real = num.Real,
                    Imaginary = num.Imaginary
                };
            }
        }

        /// <summary>
        /// This is the reverse of the conversion above, pairing real and imaginary parts one
        /// element at a time. It is also lazy, so a large reply is not copied until the caller
        /// materialises it.
        /// </summary>
        private static IEnumerable<ComplexSingle> ToComplexSingle(IEnumerable<Grpc.Device.NIComplexNumberF32> input)
        {
            foreach (Grpc.Device.NIComplexNumberF32 num in input)
            {
                yield return new ComplexSingle(num.Real, num.Imaginary);
            }
        }

        /// <summary>
        /// Narrows each int to sbyte. Select checks for a null input immediately, but it converts
        /// elements only when the result is enumerated.
        /// </summary>
        private static IEnumerable<sbyte> ToSbyte(IEnumerable<int> input)
        {
            // The unchecked cast keeps only the low 8 bits and never throws. For example, 200
            // becomes -56, 255 becomes -1 and 256 becomes 0, so values outside -128..127 wrap
            // silently.
            return input.Select(b => unchecked((sbyte)b));
        }

        #endregion
    }
}
