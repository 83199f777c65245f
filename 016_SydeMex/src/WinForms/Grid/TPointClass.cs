/*
 * Mutable reference wrapper around an X/Y pair that converts implicitly to and from
 * System.Drawing.Point, copying both coordinates in each direction.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    internal class TPointClass
    {
        private int fX;
        private int fY;

        // Methods
        public static implicit operator TPointClass(Point point)
        {
            return new TPointClass { X = point.X, Y = point.Y };
        }

        /// <summary>
        /// This conversion reads X and Y from the instance, so converting a null TPointClass
        /// throws.
        /// </summary>
        public static implicit operator Point(TPointClass point)
        {
            return new Point { X = point.X, Y = point.Y };
        }

        // Properties
        public int X
        {
            get
            {
                return fX;
            }
            set
            {
                fX = value;
            }
        }

        public int Y
        {
            get
            {
                return fY;
            }
            set
            {
                fY = value;
            }
        }
    }
}
