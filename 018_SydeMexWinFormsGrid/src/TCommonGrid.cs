/*
 * Grid-wide static helpers. The static constructor runs before any member is first used. It builds
 * one ResourceManager for the grid's resources and registers three enum-to-XML-kind pairs with
 * TxmlSerializator, so both are ready before the first helper call. The bitmap and XML-stream
 * helpers pass that shared manager to TCommon.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.IO;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// Common resource helpers for the grid classes
	/// </summary>
	internal class TCommonGrid
	{
		private static System.Resources.ResourceManager rmg;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TCommonGrid()
		{
			Type t = typeof(TCommonGrid);

			// Resolving the type by its name again lands on the same assembly as t. The resources
			// are looked up in that assembly under the given base name.
			rmg = new System.Resources.ResourceManager("SydeMex.WinForms.Grid.Properties.ResourcesG", (System.Type.GetType(t.ToString())).Assembly);

			// Each entry pairs a grid enum with the XML type that TxmlSerializator converts it to.
			TxmlSerializator._ConvertTo.Add(typeof (TFormatType), typeof (TxmlFormatKind));
			TxmlSerializator._ConvertTo.Add(typeof (TActivityType), typeof (TxmlActivityKind));
			TxmlSerializator._ConvertTo.Add(typeof (TColorSchemes), typeof (TxmlColorSchemes));
        }

        // получить ресурс типа Bitmap
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.Image GetResBitmap(string ResourceName)
        {
            return TCommon.GetResBitmap(rmg, ResourceName);
        }

        // получить XML-ресурс в виде потока
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.IO.Stream GetResXmlStream(string ResourceName)
        {
            // XML resources are read with Encoding.Unicode.
            return TCommon.GetResXmlStream(rmg, ResourceName, Encoding.Unicode, false, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PresentDataBIT(TSpanType AST)
		{
			// Only the rsData and rsDataTotal span types count as carrying data.
			return (AST == TSpanType.rsData) || (AST == TSpanType.rsDataTotal);
		}
	}
}
