using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// The changeable draw data the cells of one control share: cells that look alike get one
    /// object, so a large cell set does not hold a copy of the settings per cell.
    /// </summary>
    internal class TDrawDataPool
    {
        private readonly TOLAPControlGeneral FGrid;
        private readonly List<TDrawDataChangeAble> FList = new List<TDrawDataChangeAble>();

        public TDrawDataPool(TOLAPControlGeneral AGrid)
        {
            FGrid = AGrid;
        }

        /// <summary>
        /// The pooled object equal to AData; AData itself joins the pool when none is.
        /// </summary>
        internal T DataSimilarCopy<T>(T AData) where T : TDrawDataChangeAble
        {
            if (AData == null) return null;
            for (int i = FList.Count - 1; i >= 0; i--)
            {
                TDrawDataChangeAble d = FList[i];
                if (d.IsDisposed)
                {
                    FList.RemoveAt(i);
                    continue;
                }
                T t = d as T;
                if (t != null && t.Equals(AData))
                    return t;
            }
            FList.Add(AData);
            return AData;
        }

        /// <summary>
        /// The pooled draw data of the grid's standard settings for cells of type ASpanType.
        /// </summary>
        internal TDrawDataChangeAbleCell DataByStandart(TSpanType ASpanType)
        {
            TSettings s = TCommonWF.SettingsBySpanType(FGrid.OLAPGridSettingsGeneral, ASpanType);
            TDrawDataChangeAbleCell c = new TDrawDataChangeAbleCell(new TSettings());
            TDrawDataChangeAble.LoadToClone(c, s);
            return DataSimilarCopy(c);
        }

        internal void Clear()
        {
            FList.Clear();
        }
    }
}
