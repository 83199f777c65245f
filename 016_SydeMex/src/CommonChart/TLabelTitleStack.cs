namespace SydeMex.CommonChart
{
    internal class TLabelTitleStack
    {
    }
}
