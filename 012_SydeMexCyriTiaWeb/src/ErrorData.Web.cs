using System;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The server's part of the error details: filled from the exception a callback raised.
    /// </summary>
    public partial class ErrorData
    {
        public ErrorData()
        {
        }

        internal ErrorData(Exception e, TOLAPGridGeneric grid)
        {
            Message = e.Message;
            StackTrace = e.StackTrace;
            GridVersion = grid.GetType().Assembly.GetName().Version.ToString();
            CubeVersion = grid.Cube == null ? string.Empty : grid.Cube.GetType().Assembly.GetName().Version.ToString();
            RequestInfo = grid.Page == null ? string.Empty : grid.Page.Request.RawUrl;
            Support = grid.SupportEMail;
        }
    }
}
