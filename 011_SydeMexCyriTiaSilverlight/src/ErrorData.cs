using System.Xml.Serialization;

namespace SydeMex.CyriTia.Silverlight {
  /// <summary>
  /// Error details sent back to the client through OLAPResponse.ErrorData.
  /// </summary>
  public class ErrorData {
    public string Message;
    public string GridVersion;
    public string CubeVersion;
    public string StackTrace;
    public string RequestInfo;

    public string Support;
  }
}
