/*
 * Stands for one grid position inside a cell set. It looks up the real cell only when first
 * needed, keeps the actions attached to that position, and caches the cell's value as a double.
 * Disposing it disposes every attached action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
 internal class TOICell : SydeMex.Common.IIsDisposable
  {
   private ICell FCell;
   private TSpanData FSpanData;
   private TCellSet FCellSet;
   private Point FLocation;
   private List<TOIActionEmpty> FOIActions;
   private double? FDoubleValue;
   private bool FIsDisposed;

   public TOICell (int ACol, int ARow, TCellSet ACellSet) {
    FLocation = new Point(ACol, ARow);
    FCellSet = ACellSet;
    FOIActions = new List<TOIActionEmpty>();
   }

   public ICell Cell
   {
    // The cell is looked up through FCellSet.Cells(column, row) on first access and cached. It
    // returns null once the cell set has been cleared.
    get { if (FCell == null && FCellSet != null) FCell = FCellSet.Cells(FLocation.X, FLocation.Y); return FCell; }
   }

   public Point Location { get { return FLocation; } }

   public List<TOIActionEmpty> OIActions { get { return FOIActions; } }
   public TOIActionEmpty this[int index] { get { return FOIActions[index];} }

   public TSpanData SpanData
   {
    get { return FSpanData; }
    set { FSpanData = value; }
   }

   /// <summary>
   /// The result is computed once and then cached. The cache is set to 0 before the conversion, so
   /// a cell with no data or of another kind keeps returning 0.
   /// </summary>
   public double ToDouble() {
    if (FDoubleValue != null) return (double)FDoubleValue ;
    FDoubleValue = 0 ;
    IDataCell vCell = Cell as IDataCell;
    if (vCell == null) return 0;
    if (vCell.Data == null) return 0;
    double vDV = 0;
    Type vType = vCell.Data.GetType();
    if (vType==typeof(double)) {
     FDoubleValue = (double)vCell.Data;
     return (double)FDoubleValue;
    }
    if (vType==typeof(DateTime)) {
     DateTime vDT = (DateTime)vCell.Data;
     FDoubleValue = vDT.ToOADate();
     return (double)FDoubleValue;
    }
    // A string that does not parse, such as "abc", gives 0. "12.5" gives 12.5 when the current
    // culture uses a dot as its decimal separator.
    if (vType==typeof(string)) {
     double.TryParse((string)vCell.Data, out vDV);
     FDoubleValue = vDV;
     return (double)FDoubleValue;
    }
    FDoubleValue = Convert.ToDouble(vCell.Data);
    return (double)FDoubleValue;
   }
   public override string ToString() {
    return Cell.Value;
   }

   public bool IsDisposed { get { return FIsDisposed; } }

   public void Dispose()
   {
    this.Close();
    this.FIsDisposed = true;
   }

   protected virtual void Close()
   {
    FCell = null;
    FCellSet = null;
    // Every attached action is disposed before the list is cleared and dropped.
    foreach (TOIActionEmpty vOIA in FOIActions) vOIA.Dispose();
    FOIActions.Clear();
    FOIActions = null;
    FSpanData = null;
    FDoubleValue = null;
   }
  }
}
