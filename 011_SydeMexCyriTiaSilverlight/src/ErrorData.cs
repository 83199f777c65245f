using System.Xml.Serialization;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.CyriTia.Silverlight
#endif
{
  /// <summary>
  /// Error details sent back to the client through OLAPResponse.ErrorData.
  /// </summary>
  public partial class ErrorData {
    public string Message;
    public string GridVersion;
    public string CubeVersion;
    public string StackTrace;
    public string RequestInfo;

    public string Support;
  }
}
