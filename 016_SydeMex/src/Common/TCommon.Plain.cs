using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
#if CYRITIA_WEB
using System.Windows.Forms;
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// The plain helpers of TCommon (no controls or docking): compiled into the WinForms library
    /// and, with CYRITIA_WEB, into the web library.
    /// </summary>
    internal partial class TCommon
    {
        /// <summary>
        /// проверить и если что то переставить
        /// </summary>
        /// <param name="AVar"></param>
        /// <param name="MinX"></param>
        /// <param name="MaxX"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestrictInteger(ref Int32 AVar, Int32 MinX, Int32 MaxX)
        {
            // The lower bound is checked first, so when MinX is greater than MaxX the result is
            // MinX.
            if (AVar < MinX)
            {
                AVar = MinX;
                return;
            }
            else
            {
                if (AVar > MaxX)
                {
                    AVar = MaxX;
                }
            }
        }//TCommon.RestrictInteger

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 RestrictInteger(Int32 AVar, Int32 MinX, Int32 MaxX)
        {
            Int32 I = AVar;
            RestrictInteger(ref I, MinX, MaxX);
            return I;
        }//TCommon.RestrictInteger

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Rectangle RectangleLTRB(Int32 l, Int32 t, Int32 r, Int32 b)
        {
            return new Rectangle(l, t, r - l, b - t);
        }//TCommon.RectangleLTRB

        /// <summary>
        /// Проверка АValue на нахождение его в отрезке
        /// [в отличии от InSegment содержит строгие условия, то есть содержит отрезки]
        /// </summary>
        /// <param name="AValue"></param>
        /// <param name="AMin"></param>
        /// <param name="AMax"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean InLine(Int32 AValue, Int32 AMin, Int32 AMax)
        {
            return ((AValue >= AMin) && (AValue <= AMax));
        }//TCommon.InLine

        /// <summary>
        /// Проверка AValue на нахождение его в отрезке
        /// [в отличии от InSegment содержит строгие условия, то есть содержит отрезки]
        /// </summary>
        /// <param name="AValue"></param>
        /// <param name="AMin"></param>
        /// <param name="AMax"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean InLine(Double AValue, Double AMin, Double AMax)
        {
            return ((AValue >= AMin) && (AValue <= AMax));
        }//TCommon.InLine

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Color ColorBrightDown(Color AColor, Int32 ABright)
        {
            // The percentage must be from 0 to 100; anything outside returns the colour unchanged.
            // Each channel is scaled and truncated toward zero: with ABright 50, R=201 becomes
            // 100. Alpha is kept.
            if ((ABright > 100) || (ABright < 0))
            {
                return AColor;
            }
            Int32 r = AColor.R;
            Int32 g = AColor.G;
            Int32 b = AColor.B;
            r = System.Math.Min(255, (Int32)(r * (ABright / 100.0)));
            g = System.Math.Min(255, (Int32)(g * (ABright / 100.0)));
            b = System.Math.Min(255, (Int32)(b * (ABright / 100.0)));
            return Color.FromArgb(AColor.A, r, g, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static Boolean PresentParam(Int32 AllData, Int32 AParam, Boolean ANotZero)
        {
            // A zero flag never counts as present, even though AllData & 0 == 0 always holds.
            // ANotZero is ignored. For example, PresentParam(6, 2) is true, PresentParam(6, 3) is
            // false and PresentParam(6, 0) is false.
            return ((AllData & AParam) == AParam) && (AParam != 0);
        }//TCommon.PresentParam AllData, AParam, Boolean ANotZero

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static Boolean PresentParam(Int32 AllData, Int32 AParam)
        {
            return PresentParam(AllData, AParam, false);
        }//TCommon.PresentParam AllData, AParam

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static Boolean PresentParam(Object AllData, Object AParam, Boolean ANotZero)
        {
            // Enums and boxed numbers are converted to Int32. This throws for values outside the
            // Int32 range or for types that are not convertible.
            Int32 AllDataInt = Convert.ToInt32(AllData);
            Int32 AParamInt = Convert.ToInt32(AParam);
            return PresentParam(AllDataInt, AParamInt, ANotZero);
        }//TCommon.PresentParam AllData, AParam, Boolean ANotZero

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static Boolean PresentParam(Object AllData, Object AParam)
        {
            return PresentParam(AllData, AParam, false);
        }//TCommon.PresentParam AllData, AParam

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image GetResBitmap(ResourceManager AResourceManager, String ResourceName)
        {
            // The cast throws if the resource exists but is not a Bitmap. A missing resource or a
            // zero-sized image raises the generic exception below.
            Bitmap hold = ((Bitmap)AResourceManager.GetObject(ResourceName));
            if ((hold != null) && (hold.Width != 0) && (hold.Height != 0))
            {
                // MakeTransparent with no argument uses the image's lower-left pixel colour as the
                // transparent key. It changes the bitmap in place, and that bitmap is then
                // returned.
                hold.MakeTransparent();
                return hold;
            }
            else
            {
                throw new Exception("The resource \"" + ResourceName + "\" isn't found!");
            }
        }

        /// <summary>
        /// Where there is no GDI to read a system font from, fontconfig names the TrueType file it
        /// draws the font with.
        /// </summary>
        internal static string SystemFontFile(Font AFont)
        {
            string style = AFont.Bold && AFont.Italic ? "Bold Italic" : AFont.Bold ? "Bold" : AFont.Italic ? "Italic" : "Regular";
            ProcessStartInfo si = new ProcessStartInfo("fc-match", "-f %{file} \"" + AFont.FontFamily.Name + ":style=" + style + ":fontformat=TrueType\"");
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            si.CreateNoWindow = true;
            string file = null;
            try
            {
                using (Process p = Process.Start(si))
                {
                    file = p.StandardOutput.ReadToEnd().Trim();
                    p.WaitForExit();
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                throw new InvalidOperationException("No font file found for '" + AFont.Name + "': fontconfig (fc-match) is not available; name the file in the OnGetFontFile event.", ex);
            }
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                throw new InvalidOperationException("No font file found for '" + AFont.Name + "'; name the file in the OnGetFontFile event.");
            return file;
        }

#if CYRITIA_WEB
        /// <summary>An image of the web library's resources (the design-time cube editor's).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image GetResBitmap(String ResourceName)
        {
            return GetResBitmap(OLAPRes.ResourceManager, ResourceName);
        }

        internal static Image GetResImage(String ResourceName)
        {
            return GetResBitmap(ResourceName);
        }

        /// <summary>The image the measuring surfaces draw on; it lives as long as they may.</summary>
        private static readonly Bitmap fMeasureImage = new Bitmap(1, 1);

        /// <summary>A graphics surface to measure text on, apart from any control.</summary>
        internal static Graphics CreateGraphics()
        {
            lock (fMeasureImage)
                return Graphics.FromImage(fMeasureImage);
        }

        /// <summary>Whether the key code of the keys pressed (modifiers aside) is the key.</summary>
        internal static Boolean PresentKeyCodeIn(Keys keyData, Keys key)
        {
            return (keyData & Keys.KeyCode) == key;
        }
#endif
    }
}
