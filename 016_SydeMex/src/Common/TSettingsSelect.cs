using System.ComponentModel;

namespace SydeMex.Common
{
    /// <summary>
    /// Represents the type selector
    /// </summary>
    public class TSettingsSelect : TSettings, ISettingsSizing, ISettingsText
    {
        private TSelectMode FSelectMode;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public TSettingsSelect():base()
        {
            // The mode starts as None to match the DefaultValue attribute, so the designer does
            // not serialize it unless it is changed.
            FSelectMode = TSelectMode.None;

            this.ResetToTransparent();
        }

        /// <summary>
        /// Specifies the selection mode of the object under the mouse.
        /// </summary>
        [DefaultValue(TSelectMode.None)]
        [Description("Mode of select under mouse object")]
        public TSelectMode SelectMode
        {
            get { return FSelectMode; }
            set { FSelectMode = value; }
        }

        /// <summary>
        /// Assigns the other property to the current.
        /// </summary>
        /// <param name="o">Another object.</param>
        public override void Assign(object o)
        {
            // Base fields are copied first. The mode is copied only when the source is also a
            // TSettingsSelect, and for other sources it is left as it was.
            base.Assign(o);

            TSettingsSelect s = o as TSettingsSelect;

            if (s == null)
            {
                return;
            }

            SelectMode = s.SelectMode;
        }
    }
}
