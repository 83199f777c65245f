/*
 * Passes one item and its text to handlers of a pivot rendering event. The item is fixed at
 * construction and read-only, while Text has a setter, so a handler can replace the text that was
 * passed in.
 */
namespace SydeMex.CyriTia.Web
{
    using System;

    public class TRenderPivotArgs : EventArgs
    {
        private object fItemToRender;
        private string fText;

        /// <summary>
        /// Internal, so only code in this assembly can create instances; neither argument is
        /// checked, so both may be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TRenderPivotArgs(object itemToRender, string text)
        {
            fItemToRender = itemToRender;
            fText = text;
        }

        public object ItemToRender
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fItemToRender;
            }
        }

        public string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return fText;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // No null or empty check, so a handler may set Text to null.
                fText = value;
            }
        }
    }
}
