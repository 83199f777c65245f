using System;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Cell painting settings that know the control and the grid settings they belong to.
    /// </summary>
    internal class TCellAdapterSettings : TSettings
    {
        private TOLAPControlGeneral FGrid;
        private TOLAPGridBaseSettings FGridSettings;

        public TCellAdapterSettings()
            : base()
        {
        }

        public TCellAdapterSettings(TOLAPControlGeneral AGrid, TOLAPGridBaseSettings AGS)
            : base()
        {
            FGrid = AGrid;
            FGridSettings = AGS;
        }

        internal TOLAPControlGeneral Grid
        {
            get { return FGrid; }
        }

        internal TOLAPGridBaseSettings GridSettings
        {
            get { return FGridSettings; }
        }
    }
}
