namespace SydeMex.CommonChart
{
    internal class TPalettePool
    {
    }
}
