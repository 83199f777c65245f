namespace SydeMex.WinForms.Design
{
    /// <summary>
    /// Designer editor of the pivot panels' settings: the same modal property grid over the value
    /// as the grid settings' editor.
    /// </summary>
    internal class OLAPPanelEditor : GridSettingsEditor
    {
    }
}
