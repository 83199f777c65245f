namespace SydeMex.WinForms
{
    using SydeMex.Common;
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Data passed with drillthroug action event.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class DrillthroughActionArgs
        : EventArgs
    {
        private DataSet FDrillthroughData;

        /// <summary>
        /// Constructor for create an instance of the DrillthroughActionArgs control.
        /// </summary>
        /// <param name="drillthroughData">Represents a memory-resident data.</param>
        internal DrillthroughActionArgs(DataSet drillthroughData)
        {
            // The DataSet is kept as given and returned unchanged.
            FDrillthroughData = drillthroughData;
        }

        /// <summary>
        /// Represents a memory-resident data.
        /// </summary>
        public DataSet DrillthroughData
        {
            get
            {
                return FDrillthroughData;
            }
        }
    }

    /// <summary>
    /// Base for the settings dialogs. They are shown modally and reduced to a yes or no result.
    /// </summary>
    internal class TSettingsDialogBase : Form
    {
        internal bool ShowDialogInternal()
        {
            // Only an OK result counts as accepted. Cancel and any other DialogResult give false.
            return ShowDialog() == DialogResult.OK;
        }
    }
}
