/*
 * Defines a sealed text element that hands its content, font size, font, coordinates, stroke
 * colour and text settings unchanged to the textElement base. It adds a settable GDI rectangle and
 * public dec, asc and height integers.
 */
using SydeMex;
using SydeMex.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
	#region TPDFText class

	// displays a string at a position
	internal sealed class TPDFText : textElement
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TPDFText(string newContent, int newFontSize, pdfAbstractFont newFontType, int newCoordX, int newCoordY, pdfColor newStrokeColor, params ISettingsText[] ATF) : base(newContent, newFontSize, newFontType, newCoordX, newCoordY, newStrokeColor, ATF) { }

		System.Drawing.Rectangle rectangleGDI = new System.Drawing.Rectangle();
		public System.Drawing.Rectangle RectangleGDI {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return rectangleGDI; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { rectangleGDI = value; }
		}

		/// <summary>
		/// These start at 0 and the class itself never changes them, so they only hold what callers
		/// assign.
		/// </summary>
		public int dec = 0;
		public int asc = 0;
		public int height = 0;

	}
	#endregion
}
