using System;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Event data for rendering a pivot item. It carries the item, which cannot be changed, and
    /// text that a handler can read and replace.
    /// </summary>
    public class TRenderPivotArgs : EventArgs
    {
        /// <summary>
        /// Internal, so only code in this assembly can create these arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TRenderPivotArgs(object itemToRender, string text)
        {
            fItemToRender = itemToRender;
            fText = text;
        }

        #region Properties
        public object ItemToRender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fItemToRender; }
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fText; }
            // Handlers assign here to change the text that is passed on.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fText = value; }
        }
        #endregion

        #region Private variables
        private object fItemToRender;
        private string fText;

        #endregion

    }
}
