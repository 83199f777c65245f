using System;
using System.Data;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Arguments of the grid's OnDrillthrough event: the fact rows behind a data cell. A handler that
    /// shows them itself sets Handled, so that the grid does not show them too.
    /// </summary>
    public class DrillthroughActionArgs : EventArgs
    {
        private readonly DataSet fDrillthroughData;

        public DrillthroughActionArgs(DataSet drillthroughData)
        {
            fDrillthroughData = drillthroughData;
        }

        /// <summary>The rows of the drillthrough.</summary>
        public DataSet DrillthroughData
        {
            get { return fDrillthroughData; }
        }

        /// <summary>True when the handler has shown the rows.</summary>
        public bool Handled { get; set; }
    }
}
