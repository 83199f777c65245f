/*
 * Keeps the program's shared objects: one Computer object for file-system access, and a MyForms
 * holder that gives out one instance of each dialog. A property getter builds its form on first
 * use, or again after the old one was disposed, so callers can close and reopen a dialog through
 * the same property. Assigning null disposes the held form.
 */
using System;
using System.Windows.Forms;

namespace HelpdeskOLAPStatistics.My
{
    /// <summary>
    /// The program's My: the computer's file system, and one default instance of each dialog
    /// (created when first asked for or after it was disposed; setting it to null disposes it).
    /// </summary>
    internal static class MyProject
    {
        internal static readonly Microsoft.VisualBasic.Devices.Computer Computer = new Microsoft.VisualBasic.Devices.Computer();
        internal static readonly MyForms Forms = new MyForms();

        internal sealed class MyForms
        {
            private global::frmReportName m_frmReportName;
            private frmViews m_frmViews;
            private frmPredefinedViews m_frmPredefinedViews;

            public global::frmReportName frmReportName
            {
                get { return Create(ref m_frmReportName); }
                set { Dispose(ref m_frmReportName, value); }
            }

            public frmViews frmViews
            {
                get { return Create(ref m_frmViews); }
                set { Dispose(ref m_frmViews, value); }
            }

            public frmPredefinedViews frmPredefinedViews
            {
                get { return Create(ref m_frmPredefinedViews); }
                set { Dispose(ref m_frmPredefinedViews, value); }
            }

            /// <summary>
            /// Returns the held form, first replacing it with a new one when it is null or already
            /// disposed, so a closed dialog comes back fresh.
            /// </summary>
            private static T Create<T>(ref T instance) where T : Form, new()
            {
                if (instance == null || instance.IsDisposed)
                    instance = new T();
                return instance;
            }

            /// <summary>
            /// Only null may really be assigned. Assigning the form already held, or null when
            /// nothing is held, returns at once; any other form throws.
            /// </summary>
            private static void Dispose<T>(ref T instance, T value) where T : Form
            {
                if (value == instance)
                    return;
                if (value != null)
                    throw new ArgumentException("Property can only be set to null");
                instance.Dispose();
                instance = null;
            }
        }
    }
}
