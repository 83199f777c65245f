using System;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Contains data for RenderPivot event.
    /// </summary>
    public class TRenderPivotArgs : EventArgs
    {
        #region private fields
        private Object fItemToRender = null;
        private String fText = "";
        #endregion

        #region constructors
        /// <summary>
        /// Internal, so only this assembly raises the event; handlers may only change Text.
        /// </summary>
        internal TRenderPivotArgs(Object itemToRender, String text)
        {
            fItemToRender = itemToRender;
            // Overwrites the empty-string default, so Text can start out null if null is passed.
            fText = text;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Pivot table element which is going to be rendered. The event parameters can contain it, if this element is render-able.
        /// </summary>
        public Object ItemToRender
        {
            get { return fItemToRender; }
        }

        /// <summary>
        /// Kind of custom text to be rendered.
        /// </summary>
        public String Text
        {
            get { return fText; }
            // Accepts null as well.
            set { fText = value; }
        }
        #endregion
    }
}
