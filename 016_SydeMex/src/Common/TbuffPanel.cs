/*
 * Panel that paints double-buffered and does all its painting in WM_PAINT, to reduce flicker when
 * it redraws.
 */
using System.Windows.Forms;
namespace SydeMex.Common
{
	/// <summary>
	/// TbuffPanel
	/// </summary>
	internal class TbuffPanel : Panel
	{
		public TbuffPanel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}
	}
}
