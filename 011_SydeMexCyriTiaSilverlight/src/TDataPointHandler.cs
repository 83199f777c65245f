/*
 * Holds the client-side context of one chart point: area, series, cell details, ChartCell and
 * RCell. It forwards selection, background and opacity to the chart DataPoint that is assigned
 * later through the explicit IDataPointHandler.DataPoint setter. Before that assignment,
 * IsSelected reads false and ignores writes. Background and Opacity have no such guard and need
 * the assigned DataPoint to implement IDataPoint.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Controls.DataVisualizationModified;
using System.Windows.Controls.DataVisualizationModified.Charting;

namespace SydeMex.CyriTia.Silverlight
{
    internal class TDataPointHandler: IDataPointHandler, IDataPoint
    {
        private ClientChartArea _ChartArea;
        private ClientChartSeries _Series;
        private ClientChartCellDetails _Details;
        private ChartCell _ChartCell;
        private RCell _RCell;
        private DataPoint _DataPoint;
        private IDataPoint _iDataPoint;
        public TDataPointHandler(ClientChartArea Area, ChartCell ACell, RCell ARCell, ClientChartSeries ASeries, ClientChartCellDetails Arg)
        {
            _ChartArea = Area;
            _ChartCell = ACell;
            _RCell = ARCell;
            _Series = ASeries;
            _Details = Arg;
            _DataPoint = null;
        }

		public ClientChartArea ChartArea
		{
			get
			{
				return _ChartArea;
			}
		}

		public ClientChartSeries Series
		{
			get
			{
				return _Series;
			}
		}

        public ClientChartCellDetails Details
        {
            get
            {
                return _Details;
            }
        }

        public bool IsSelected
        {
            get
            {
                if (_DataPoint == null)
                    return false;
                return _DataPoint.IsSelected;
            }
            set
            {
                if (_DataPoint != null)
                    _DataPoint.IsSelected = value;
            }
        }

        public ChartCell ChartCell
        {
            get
            {
                return _ChartCell;
            }
        }

        public RCell RCell
        {
            get
            {
                return _RCell;
            }
        }

        /// <summary>
        /// Write-only, and visible only through the interface. Setting it updates both references
        /// together, so the selection and the colour members always refer to the same point.
        /// </summary>
        DataPoint IDataPointHandler.DataPoint
        {
            set
            {
                _DataPoint = value;
                _iDataPoint = value as IDataPoint;
            }
        }

        public Color Background
        {
            get
            {
                return _iDataPoint.Background;
            }
            set
            {
                _iDataPoint.Background = value;
            }
        }

        public double Opacity
        {
            get
            {
                return _iDataPoint.Opacity;
            }
            set
            {
                _iDataPoint.Opacity = value;
            }
        }

        private EventHandler ei;
        /// <summary>
        /// Handlers are combined into and removed from the private delegate ei.
        /// </summary>
        public event EventHandler BackgroundChanged
        {
            add
            { ei = (EventHandler)Delegate.Combine(ei, value); }
            remove
            { ei = (EventHandler)Delegate.Remove(ei, value); }
        }
    }
}
