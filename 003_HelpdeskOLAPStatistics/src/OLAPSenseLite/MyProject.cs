using System;
using System.Windows.Forms;

namespace OLAPSenseLite.My
{
    /// <summary>
    /// The program's My: the computer's file system, and the default instance of the report name
    /// dialog (created when first asked for or after it was disposed).
    /// </summary>
    internal static class MyProject
    {
        internal static readonly Microsoft.VisualBasic.Devices.Computer Computer = new Microsoft.VisualBasic.Devices.Computer();
        internal static readonly MyForms Forms = new MyForms();

        internal sealed class MyForms
        {
            private global::frmReportName m_frmReportName;

            public global::frmReportName frmReportName
            {
                get
                {
                    if (m_frmReportName == null || m_frmReportName.IsDisposed)
                        m_frmReportName = new global::frmReportName();
                    return m_frmReportName;
                }
            }
        }
    }
}
