using System.Collections.Generic;
using SydeMex.WinForms;

namespace SydeMex.Common
{
    public static partial class RadarUtils
    {
        /// <summary>
        /// Gives the export options the cell look of one of the control's skins: each kind of cell
        /// (caption, member, total, group, data) takes the skin's background, text colour, font
        /// and alignment. Without a control the options stay as they are.
        /// </summary>
        internal static void LoadTo(TExportOptions AOptions, TOLAPControlGeneral AGrid, TSkinType ASkinType)
        {
            if (AGrid == null)
                return;
            TSettingsAll skin = AGrid.InstanceFabrica.GetSkinFactory().CreateSettings(AGrid, ASkinType);
            object grid;
            if (!skin.Properties.TryGetValue(TSettingElement.Grid, out grid))
                return;
            TOLAPBaseSettings<TGridCells, TSettings> cells = grid as TOLAPBaseSettings<TGridCells, TSettings>;
            if (cells == null)
                return;
            foreach (KeyValuePair<TGridCells, TCellView> view in AOptions.Properties)
            {
                TSettings s;
                if (!cells.Properties.TryGetValue(view.Key, out s))
                    continue;
                view.Value.Background = s.Background;
                view.Value.ForeColor = s.ForeColor;
                view.Value.Font = s.Font;
                view.Value.AlignText = s.AlignText;
                view.Value.AlignLine = s.AlignLine;
            }
        }
    }
}
