using System;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    public abstract partial class TCustomOLAPControl
    {
        /// <summary>
        /// Shows the measure on the axis of the measures (rows or columns), makes it the colour item,
        /// or hides it (laNone); the derived controls place it in their other areas.
        /// </summary>
        internal virtual void Pivoting_Inner(TMeasure source, TLayoutArea destArea)
        {
            if (source == null) return;
            BeginUpdate();
            try
            {
                switch (destArea)
                {
                    case TLayoutArea.laNone:
                        source.Visible = false;
                        break;
                    case TLayoutArea.laColor:
                        FLayout.ColorBackAxisItem = source;
                        break;
                    case TLayoutArea.laColorFore:
                        FLayout.ColorForeAxisItem = source;
                        break;
                    case TLayoutArea.laRow:
                    case TLayoutArea.laColumn:
                        FLayout.fMeasureLayout = destArea;
                        source.Visible = true;
                        break;
                    default:
                        source.Visible = true;
                        break;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Pivots the hierarchy of the level (the level's own hierarchy when it has none of its own).</summary>
        internal virtual void Pivoting_Inner(TLevel aLevel, TLayoutArea destArea)
        {
            if (aLevel == null) return;
            Pivoting(aLevel.ConvertLevelToHierarchy() ?? aLevel.Hierarchy, destArea, 999, TLayoutArea.laNone);
        }
    }
}
