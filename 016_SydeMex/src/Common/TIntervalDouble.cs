namespace SydeMex.Common
{
    public class TIntervalDouble
    {
    }
}
