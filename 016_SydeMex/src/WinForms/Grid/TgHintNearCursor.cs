/*
 * Shows a hint at a given point with a caller-supplied text size, bypassing the header/message
 * split. PrepareHint positions the form and sizes it with a 4-pixel margin on each side. It puts
 * the text only in the message box and stores the span type and the text rectangle. Because
 * Setting and SetSizeHint are not used, this path does not read the parent grid's settings.
 */
using SydeMex.Common;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms.Grid;
namespace SydeMex.WinForms.Grid
{
    internal class TgHintNearCursor : TgCustomHintInternal
    {
        private TSpanType FSpanType;
        private Rectangle FTextRect;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  TgHintNearCursor() { 
        }

        /// <summary>
        /// This is an overload beside the base ActivateHint, not an override; it shows the form
        /// right after PrepareHint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ActivateHint (Point APosition, Point ASizeTextRect, string AText, TSpanType ASpanType) { 
            PrepareHint(APosition, ASizeTextRect, AText, ASpanType);
            this.Show();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrepareHint (Point APosition, Point ASizeTextRect, string AText, TSpanType ASpanType) { 
            SetPlacement(APosition.X, APosition.Y);
            // Example: a text size of 100x20 gives a 108x28 form, with the text rectangle at (4,4)
            // sized 100x20.
            this.Width = ASizeTextRect.X + 8;
            this.Height = ASizeTextRect.Y + 8;
            // Only the message box gets the text; the header box keeps whatever it held.
            this.MessageMemo.Text = AText;
            SetSpanType(ASpanType);
            SetTextRect(new Rectangle(4, 4, ASizeTextRect.X, ASizeTextRect.Y));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TSpanType GetSpanType () {
            return FSpanType;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetSpanType (TSpanType value) {
            FSpanType = value;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Rectangle GetTextRect () {
            return FTextRect;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetTextRect (Rectangle value) {
            FTextRect = value;
        }
    }
}
