/*
 * A grid cell that carries a legend entry and sizes itself to its image. When an image is present,
 * Width and Height report the image's pixel size; otherwise they report the stored base size, and
 * setters always store into the base.
 */
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	internal class TCell_Image : TCell
	{
		#region Конструкторы

		public TCell_Image(TOLAPControlGeneral Grid, TExportBase AExportBase, T_Legend ACell, int aCol)
			: base(null, AExportBase, ACell, aCol, 0, 0, 0)
		{
			_Cell = ACell;

			// The cell gets its own view with a zero-width, transparent border, so no frame is
			// drawn around the image.
			View = new TCellView();
			View.BorderWidth = 0;
			View.BorderColor = Color.Transparent;
		}

		#endregion

		#region Переопределенные виртуальные методы и свойства

		public override int Height
		{
			get
			{
				// The image size wins over any set value: a 16x12 image reports Height 12 whatever
				// was assigned.
				if (this.Image != null) return this.Image.Height;
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}

		public override int Width
		{
			get
			{
				if (this.Image != null) return this.Image.Width;
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		#endregion
	}
}
