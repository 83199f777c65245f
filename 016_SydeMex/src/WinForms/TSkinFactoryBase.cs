using System;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Makes the settings of each skin for a control and loads them into it; the settings of the
    /// default skin serve as the start values of a new control.
    /// </summary>
    internal abstract class TSkinFactoryBase
    {
        private TSettingsAll FDefaultSettings;

        public abstract TSkinType DefaultSkinType { get; }

        /// <summary>
        /// The settings of the default skin, made on first use.
        /// </summary>
        internal TSettingsAll DefaultSettings
        {
            get
            {
                if (FDefaultSettings == null)
                    FDefaultSettings = CreateSettings(null, DefaultSkinType);
                return FDefaultSettings;
            }
        }

        /// <summary>
        /// New settings of the skin ASkinType.
        /// </summary>
        internal abstract TSettingsAll CreateSettings(TOLAPControlGeneral AGrid, TSkinType ASkinType);

        /// <summary>
        /// Gives the control the look of the skin ASkinType.
        /// </summary>
        internal void AssignTo(TOLAPControlGeneral AGrid, TSkinType ASkinType)
        {
            CreateSettings(AGrid, ASkinType).LoadTo(AGrid);
        }

        /// <summary>
        /// Last touches a skin builder gives its settings; the subclasses add their own.
        /// </summary>
        protected virtual void SetSelectAndFocused(TSettingsAll ASF)
        {
        }

        /// <summary>
        /// ADest takes the look of ASource but keeps its own image.
        /// </summary>
        internal static void SetWithoutImage(TSettings ASource, TSettings ADest)
        {
            Image image = ADest.Image;
            ADest.Assign(ASource);
            ADest.Image = image;
        }
    }
}
