
/*
 * Grid-specific settings type that adds nothing to TOLAPControlSettings.
 */
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    public class TOLAPControlSettingsGrid : TOLAPControlSettings
    {
        public TOLAPControlSettingsGrid()
        {
        }
   }
}
