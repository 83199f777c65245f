/*
 * Adds a grid-span reference, CellParent, to the two-part hint window. ActivateHint clears that
 * reference after showing the hint, and disposal clears it as well.
 */
using System;
using SydeMex.Common;
using System.Drawing;
using System.Windows.Forms;
namespace SydeMex.WinForms.Grid
{
    internal class TgHintInternal : TgCustomHintInternal
    {
        private TCustomSpan FCellParent;

        //public constructor
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  TgHintInternal() { { 
            // The base constructor already subscribes its own handler, so disposal runs both
            // handlers.
            this.Disposed += OnHintDisposed;
          }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHintDisposed (object sender, EventArgs e) { 
            FCellParent = null;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ActivateHint (Rectangle Rect, Point MousePos, string AHint) { { 
            base.ActivateHint(Rect, MousePos, AHint);
            // The reset runs after the base shows the hint, so a CellParent assigned before
            // activation does not survive it.
            FCellParent = null;
         }
        }

        internal TCustomSpan CellParent { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                {
                return FCellParent;
              }
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                {
                FCellParent = value;
              }
            }
         }
    }
}
