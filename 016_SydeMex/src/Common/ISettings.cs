namespace SydeMex.Common
{
    /// <summary>
    /// The whole look of a cell or panel: colours, text and geometry together.
    /// </summary>
    internal interface ISettings : ISettingsColor, ISettingsText, ISettingsSizing
    {
    }
}
