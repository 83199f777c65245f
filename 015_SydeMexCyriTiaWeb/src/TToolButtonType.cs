namespace SydeMex.CyriTia.Web
{
    /// <summary>What a custom toolbox button is: a button, or a separator between buttons.</summary>
    public enum TToolButtonType
    {
        btButton,
        btSeparator
    }
}
