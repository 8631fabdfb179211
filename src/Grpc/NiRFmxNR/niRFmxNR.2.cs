#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace NationalInstruments.Grpc.NiRFmxNR {

  #region Messages

  /// <summary>
  /// Values that determine how RFmx measures error vector magnitude (EVM) [FDD, TDD, EVM]
  /// </summary>
  internal enum ModAccMeasurementMode {
    /// <summary>
    /// Measure EVM [FDD, TDD, EVM].
    /// </summary>
    [pbr::OriginalName("MODACC_MEASUREMENT_MODE_MEASURE")] Measure = 0,
    /// <summary>
    /// Perform noise calibration to calculate the measurement noise floor due to the instrument [FDD, TDD, EVM].
    /// </summary>
    [pbr::OriginalName("MODACC_MEASUREMENT_MODE_CALIBRATE_NOISE_FLOOR")] CalibrateNoiseFloor = 1,
  }

  /// <summary>
  /// Boolean value enumeration for mod acc
  /// </summary>
  internal enum ModAccNoiseCompensationEnabled {
    /// <summary>
    /// Disables noise compensation.
    /// </summary>
    [pbr::OriginalName("MODACC_NOISE_COMPENSATION_ENABLED_FALSE")] False = 0,
    /// <summary>
    /// Enables noise compensation.
    /// </summary>
    [pbr::OriginalName("MODACC_NOISE_COMPENSATION_ENABLED_TRUE")] True = 1,
  }

  #endregion

}

#endregion Designer generated code
