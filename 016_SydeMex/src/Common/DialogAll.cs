/*
 * Keeps one shared instance each of a font dialog, a color picker, a picture dialog and open and
 * save file dialogs, and wraps them in ShowDialog overloads that return the user's choice. Each
 * overload sets up or shows its dialog, then returns the new value on OK or the value passed in
 * otherwise. The ref overloads also write the choice back into the caller's variable.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SydeMex.Common
{
    internal static class DialogAll
    {
        private static TColorPicker FDialogColor;
        private static FontDialog FFontDialog;
        private static PicturesDialog FFindImage;
        private static OpenFileDialog FOpenFile;
        private static SaveFileDialog FSaveFile;


        /// <summary>
        /// Runs once before first use, so every ShowDialog call reuses these same dialog objects
        /// and any state they keep between calls.
        /// </summary>
        static DialogAll()
        {
            FFontDialog = new FontDialog();
            FDialogColor = new TColorPicker();
            FFindImage = new PicturesDialog();
            FOpenFile = new OpenFileDialog();
            FSaveFile = new SaveFileDialog();

            FFontDialog.FontMustExist = true;
            FFontDialog.ShowEffects = true;
        }

        /// <summary>
        /// Returns the chosen font and writes the chosen color back through AColor; on cancel the
        /// returned font is AFont and AColor keeps its value.
        /// </summary>
        public static Font ShowDialog(Font AFont, ref Color AColor)
        {
            Font result = AFont;
            FFontDialog.Font = AFont;
            FFontDialog.ShowColor = true;
            FFontDialog.Color = AColor;
            if (FFontDialog.ShowDialog() == DialogResult.OK)
            {
                result = FFontDialog.Font;
                AColor = FFontDialog.Color;
            }
            return result;
        }

        public static Color ShowDialog(ref Color AColor)
        {
            // On OK the picker's SelectColor overwrites the caller's variable, so that variable
            // and the return value always agree.
            if (FDialogColor.ShowDialog(AColor) == DialogResult.OK)
            {
                AColor = FDialogColor.Picker.SelectColor;
            }
            return AColor;
        }

        /// <summary>
        /// The caller's color is left unchanged; the original is returned when the picker is not
        /// closed with OK.
        /// </summary>
        public static Color ShowDialog(Color AColor)
        {
            Color RESULT;
            if (FDialogColor.ShowDialog(AColor) == DialogResult.OK)
            {
                RESULT = FDialogColor.Picker.SelectColor;
            }
            else
            {
                RESULT = AColor;
            }
            return RESULT;
        }

        /// <summary>
        /// Accepts the picked image only if it exists and is exactly ASize; with ASize 16x16, a
        /// 16x17 image shows "The image size should be 16x16 pixels" and AImage is returned as it
        /// was, as on cancel.
        /// </summary>
        public static Bitmap ShowDialog(ref Bitmap AImage, Size ASize)
        {
            Bitmap RESULT;
            if (FFindImage.ShowDialog() == DialogResult.OK)
            {
                Bitmap I = FFindImage.Image;
                if (I != null && I.Size == ASize)
                {
                    AImage = I;
                    RESULT = I;
                    return RESULT;
                }
                MessageBox.Show("The image size should be " + ASize.Width + "x" + ASize.Height + " pixels");
            }
            RESULT = AImage;
            return RESULT;
        }

        /// <summary>
        /// Unlike the sized overload, on OK AImage takes whatever Image holds, with no size or null
        /// check.
        /// </summary>
        public static Bitmap ShowDialog(ref Bitmap AImage)
        {
            if (FFindImage.ShowDialog() == DialogResult.OK)
            {
                AImage = FFindImage.Image;
            }
            return AImage;
        }
    }
}
