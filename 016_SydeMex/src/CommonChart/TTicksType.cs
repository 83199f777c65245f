namespace SydeMex.CommonChart
{
    #region TTicksType

    /// <summary>
    /// Determines the draw position of the mark (tick) on the axis, as well as its visibility.
    /// </summary>
    public enum TTicksType { tkNone, tkInner, tkOuter, tkAcross };

    #endregion
}
