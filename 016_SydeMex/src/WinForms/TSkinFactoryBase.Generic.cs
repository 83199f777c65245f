using System;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The skin factory of one kind of control: TGrid the control, TSettingsFull its settings.
    /// </summary>
    internal abstract class TSkinFactoryBase<TGrid, TSettingsFull> : TSkinFactoryBase
        where TGrid : TOLAPControlGeneral
        where TSettingsFull : TSettingsAll
    {
        private readonly TGrid FGrid;

        protected TSkinFactoryBase(TGrid AGrid)
        {
            FGrid = AGrid;
        }

        internal TGrid Grid
        {
            get { return FGrid; }
        }

        protected abstract TSettingsFull GetSkinnedSettings(TSkinType ASkinType);

        internal override TSettingsAll CreateSettings(TOLAPControlGeneral AGrid, TSkinType ASkinType)
        {
            return GetSkinnedSettings(ASkinType);
        }
    }
}
