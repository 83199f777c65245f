using System;

namespace SydeMex.WinForms.Desktop
{
    /// <summary>
    /// Arguments for <see cref="RadarDataSetControl.FilterDataSource"/> event handling.
    /// </summary>
    public class FilterDataSourceEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        public object DataSource { get; set; }
    }
}
