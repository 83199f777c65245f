using System;

namespace SydeMex.CommonChart
{
    #region TModificatorTo
    /// <summary>
    /// There are modifications.
    /// </summary>
    [Flags]
    internal enum TModificatorTo { mtNone = 0x00, mtSize = 0x02, mtColor = 0x04 };
    #endregion

}
