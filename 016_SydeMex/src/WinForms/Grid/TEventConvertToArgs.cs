/*
 * Passes one cell value and its column statistics (min, max, average, part) to a user conversion
 * handler. The handler writes the colour it picks into Result, which the value constructor starts
 * as Transparent.
 */
using System;
using SydeMex.Common;
using System.Drawing;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms.Grid
{
    public class TEventConvertToArgs
    {
        private Boolean FDefaultPaint = true;
        private Rectangle FCellRectangle = Rectangle.Empty;
        private Rectangle FOutBoundsRectangle = Rectangle.Empty;
        
        private double FMin;
        private double FMax;
        private double FAverage;
        private double FPart;
        private double FValue;
        private Color FResult;
        private Graphics FGraphics;
        private TSettings FDrawSettings;

        public TSettings DrawSettings
        {
            get
            {
                return FDrawSettings;
            }
            set
            {
                FDrawSettings = value;
            }
        }

        internal TEventConvertToArgs()
        {

        }

        /// <summary>
        /// Stores all values directly; part is not range-checked here, unlike in the Part setter.
        /// </summary>
        internal TEventConvertToArgs(double min, double max, double average, double part, double value)
        {
            FMin = min;
            FMax = max;
            FAverage = average;
            FPart = part;
            FValue = value;
            FResult = Color.Transparent;
        }
        
        public double Min
        {
            get
            {
                return FMin;
            }
        }

        public double Max
        {
            get
            {
                return FMax;
            }
        }

        public double Average
        {
            get
            {
                return FAverage;
            }
        }

        public double Part
        {
            get
            {
                return FPart;
            }
            set
            {
                // Accepts the closed range 0 to 1: setting 0.5 is stored, while 1.2 or -0.1 throws
                // ArgumentException.
                if ((value < 0) || (value > 1))
                    throw new ArgumentException("Part must be between 0 to 1 !");
                
                FPart = value;
            }
        }

        public double Value
        {
            get
            {
                return FValue;
            }
        }

        public Color Result
        {
            get
            {
                return FResult;
            }
            // The handler sets the chosen colour here; if it never does, Result stays Transparent.
            set
            {
                FResult = value;
            }
        }
    }
}
