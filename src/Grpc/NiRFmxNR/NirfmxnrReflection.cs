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
    /// Only the file descriptor built from nirfmxnr.proto belongs here; no code in this file
    /// assigns it, so it stays null unless set elsewhere in the partial class.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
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
