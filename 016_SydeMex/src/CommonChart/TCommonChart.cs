/*
 * Provides shared static helpers for the chart: constants, a direction switch for rotated text and
 * access to the chart's embedded resources.
 */
using System;
using System.Drawing.Imaging;
using SydeMex.Common;
using System.Drawing.Drawing2D;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
namespace SydeMex.CommonChart
{
    internal class TCommonChart
    {

        public const double __360 = 360.0;
        public static readonly int __MaxBmp = 16 * 1000;

        #region Statics
        /// <summary>
        /// Horizontal axes use the horizontal routine, and every other direction goes to the
        /// vertical one.
        /// </summary>
        internal static void DrawTextByAngle(Graphics g, TChartDrawData AData, int AAngle,
            TAxisDirection ADir, Point ARotateCenter)
        {
            if (ADir == TAxisDirection.adHorizontal)
                TDrawRouting.DrawTextImageByAngleHorizontal(g, AData, AAngle, ARotateCenter);
            else
                TDrawRouting.DrawTextImageByAngleVertical(g, AData, AAngle, ARotateCenter);
        }
        #region Resources

        private static ResourceManager ResourceName;

        /// <summary>
        /// The resource manager is built once, on first use of the class, from the assembly that
        /// holds this type.
        /// </summary>
        static TCommonChart()
        {
            ResourceName = new ResourceManager("SydeMex.WinForms.Properties.ResourceCC", Type.GetType(typeof(TCommonChart).ToString()).Assembly);
        }

        internal static System.Drawing.Image GetResBitmap(String ResourceName)
        {
            return TCommon.GetResBitmap(TCommonChart.ResourceName, ResourceName);
        }

        /// <summary>
        /// Returns null when the resource table has no string of that name.
        /// </summary>
        internal static String GetStringCHART(String ResourceName)
        {
            return TCommonChart.ResourceName.GetString(ResourceName);
        }

        #endregion

        #endregion


    }
}
