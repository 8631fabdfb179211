#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace NationalInstruments.Grpc.NiRFmxNR {

  /// <summary>Holder for reflection information generated from nirfmxnr.proto</summary>
  internal static partial class NirfmxnrReflection {

    #region Descriptor
    /// <summary>
    /// The file descriptor that the generated code builds from niRFmxNR.proto.
    /// </summary>
    private static pbr::FileDescriptor descriptor = NiRFmxNRReflection.Descriptor;
    /// <summary>
    /// Callers resolve message and service definitions through this descriptor.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    #endregion
  }
}

#endregion Designer generated code
