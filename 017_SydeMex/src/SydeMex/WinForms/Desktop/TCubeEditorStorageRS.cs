/*
 * Models the cube editor's table diagram, where each TArrow links two TAnchors: one at the
 * child-key end and one at the primary-key end. SetPlace stores the rectangle of an anchor's list
 * item and reads the opposite anchor's stored rectangle. It sets the facing sides of both anchors
 * and invalidates the editor. Draw then rebuilds the connector from the stored rectangles and
 * sides. TTablesCollection holds the cube tables and hit-tests the mouse against the 5-pixel
 * border around each table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using SydeMex.Common;
using SydeMex.WinForms;

namespace SydeMex.WinForms.Desktop
{
  /// <summary>
  /// Carries the current and the next focused radar list item.
  /// </summary>
  internal class TEventBeforFocusedItemChangedArgs : EventArgs
  {
    public TEventBeforFocusedItemChangedArgs(TRadarListItem old, TRadarListItem future)
    {
      FItemOld = old; 
      FItemNEw = future; 
    }
    private TRadarListItem FItemOld;
    internal TRadarListItem ItemOld { get { return FItemOld; } }
    private TRadarListItem FItemNEw;
    internal TRadarListItem ItemNew { get { return FItemNEw; } }
  }

  internal class TItemTable : ListViewItem
  {
    private TDataTable FTable;
    public TDataTable Table { get { return FTable; } set { FTable = value; } }
  }

  internal class TEventAnchorChanged : EventArgs
  {
  }

  /// <summary>
  /// One end of an arrow, with its side, point and the rectangle it was last placed against.
  /// </summary>
  internal class TAnchor
  {
    public TAnchorSide AnchorSide;
    public Point Location;

    private TArrow FArrow;
    /// <summary>
    /// Holds the rectangle last passed to SetPlace. Draw recomputes Location.X from it, and the
    /// opposite anchor's SetPlace reads it.
    /// </summary>
    internal TRectUsial _LastRect;
    /// <summary>
    /// Set by TAnchorCollection.Add. SetPlace uses its Height to centre the anchor vertically.
    /// </summary>
    internal TRadarListItem _ListItem;
    private TArrowClose FArrowEnd;
    public TArrowClose ArrowClose { get { return FArrowEnd; } }
    /// <summary>
    /// Loaded on first draw, and only for the primary-key end.
    /// </summary>
    private Image _Image;
    public TAnchor(TArrow AArrow, TArrowClose AArrowEnd)
    {
      FArrow = AArrow;
      FArrowEnd = AArrowEnd;
      Location = new Point();
    }

    public void SetPlace(TRectUsial ARU)
    {
      _LastRect = ARU;
      TRectUsial rU = ARU;

      // Centres on the item row, for example Top 40 and Height 16 give Y 48.
      Location.Y = ARU.Top + this._ListItem.Height / 2;

      TAnchor FOppositeAnchor;
      if (FArrowEnd == TArrowClose.eaChildKey) FOppositeAnchor = FArrow.AnchorByType(TArrowClose.eaPrimaryKey);   
      else FOppositeAnchor = FArrow.AnchorByType(TArrowClose.eaChildKey); 
      TRectUsial rC = FOppositeAnchor._LastRect;

      // Distances between the edge pairs: left-left, left-right, right-right, right-left.
      int[] d = new int[4];
      d[0] = Math.Abs(rU.Left - rC.Left);
      d[1] = Math.Abs(rU.Left - rC.Right);
      d[2] = Math.Abs(rU.Right - rC.Right);
      d[3] = Math.Abs(rU.Right - rC.Left);

      // Keeps the smallest distance, and a tie keeps the earlier index because the test is strict.
      // Example: this rectangle has Left 0 and Right 100, the other has Left 150 and Right 250.
      // Then d is 150, 250, 150, 50, so l is 3: this anchor goes right and the opposite anchor
      // goes left.
      int l = 0;
      int r = d[0];
      for (int i=1; i<4; i++) 
        if (r > d[i])  
        {
          r = d[i];
          l = i;
        }
      // Sets the sides of both anchors, so the arrow joins the two nearest edges.
      switch (l)
      {
        case 0: AnchorSide = TAnchorSide.asToLeft; FOppositeAnchor.AnchorSide = TAnchorSide.asToLeft; break;
        case 1: AnchorSide = TAnchorSide.asToLeft; FOppositeAnchor.AnchorSide = TAnchorSide.asRight; break;
        case 2: AnchorSide = TAnchorSide.asRight; FOppositeAnchor.AnchorSide = TAnchorSide.asRight; break;
        case 3: AnchorSide = TAnchorSide.asRight; FOppositeAnchor.AnchorSide = TAnchorSide.asToLeft; break;
      }
      Location.X = AnchorSide == TAnchorSide.asToLeft ? ARU.Left : ARU.Right;
      FArrow.CubeEditor.Invalidate();
    }

    /// <summary>
    /// Draws a square icon the height of the image, 4 px right of the smaller of the anchor X and
    /// the elbow X, and centred on the anchor's Y.
    /// </summary>
    internal void DrawImage(Graphics g, Point APoint)
    {
      if ((_Image == null) && (FArrowEnd == TArrowClose.eaPrimaryKey))
        _Image = TCommonD.GetResBitmap("Key");
      if (_Image == null) return;
      Rectangle FBounds = new Rectangle(Math.Min(Location.X, APoint.X) + 4, Location.Y, _Image.Height, _Image.Height);
      FBounds.Y = FBounds.Y - FBounds.Height / 2;
      g.DrawImage(_Image, FBounds);
    }
  }

  internal class TAnchorCollectionBase : IEnumerable
  {
    private List<TAnchor> FList = new List<TAnchor>();
    public TAnchorCollectionBase() : base() { }
    public virtual void Add(TAnchor AAnchor)
    {
      FList.Add(AAnchor);
    }
    public TAnchor this[int index] { get { return FList[index]; } }
    public int Count { get { return FList.Count; } }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return FList.GetEnumerator();
    }
  }

  /// <summary>
  /// Ties each added anchor to the owning list item, so SetPlace can read that item's height.
  /// </summary>
  internal class TAnchorCollection : TAnchorCollectionBase
  {
    internal TRadarListItem _ListItem; 
    public TAnchorCollection(TRadarListItem AListItem) : base() 
    { _ListItem = AListItem; }
    public override void Add(TAnchor AAnchor) 
    {
      base.Add(AAnchor); 
      AAnchor._ListItem = _ListItem;
    }
  }

  /// <summary>
  /// Links a child-key anchor (Anchor1) to a primary-key anchor (Anchor2).
  /// </summary>
  internal class TArrow
  {
    private TAnchor FAnchor1;
    private TAnchor FAnchor2;
    /// <summary>
    /// Length of the horizontal stub that leaves each table edge before the middle segment.
    /// </summary>
    private static Size FOffsetLine = new Size(20, 0);
    private TCubeEditor FCubeEditor;
    /// <summary>
    /// Elbow points, recomputed on every Draw.
    /// </summary>
    private Point FPointMinus;
    private Point FPointLess;
    public TCubeEditor CubeEditor { get { return FCubeEditor; } }
    public TAnchor Anchor1 { get { return FAnchor1; } }
    public TAnchor Anchor2 { get { return FAnchor2; } }

    public TArrow(TCubeEditor ACubeEditor) 
    {
      FCubeEditor = ACubeEditor;
      FAnchor1 = new TAnchor(this, TArrowClose.eaChildKey); 
      FAnchor2 = new TAnchor(this, TArrowClose.eaPrimaryKey);
    }

    /// <summary>
    /// Bounding box of the two anchor points. Its width or height is zero when they line up.
    /// </summary>
    public Rectangle Rect
    {
      get
      {
        return new Rectangle(Math.Min(FAnchor1.Location.X, FAnchor2.Location.X), Math.Min(FAnchor1.Location.Y, FAnchor2.Location.Y),
          Math.Abs(FAnchor1.Location.X - FAnchor2.Location.X), Math.Abs(FAnchor1.Location.Y - FAnchor2.Location.Y));
      }
    }

    public void Draw(Graphics AGraphics)
    {
      AGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
      // Rebuilds X from the stored rectangle and side, so the line follows the last placement.
      FAnchor1.Location.X = FAnchor1.AnchorSide == TAnchorSide.asToLeft ? FAnchor1._LastRect.Left : FAnchor1._LastRect.Right;
      FAnchor2.Location.X = FAnchor2.AnchorSide == TAnchorSide.asToLeft ? FAnchor2._LastRect.Left : FAnchor2._LastRect.Right;

      System.Drawing.Pen thickPen = new Pen(Brushes.Black, 1);
      System.Drawing.Pen thinPen = new Pen(Brushes.Black, .75f);
 
      // The stub points outward: 20 px left of a left-side anchor, or 20 px right of a right-side
      // anchor.
      if (FAnchor1.AnchorSide == TAnchorSide.asToLeft) FPointMinus = FAnchor1.Location - FOffsetLine;
      else FPointMinus = FAnchor1.Location + FOffsetLine;
      if (FAnchor2.AnchorSide == TAnchorSide.asToLeft) FPointLess = FAnchor2.Location - FOffsetLine;
      else FPointLess = FAnchor2.Location + FOffsetLine;
  
      // Drawn as three segments: child stub, middle connector, primary-key stub.
      AGraphics.DrawLine(thinPen, FAnchor1.Location, FPointMinus);
      AGraphics.DrawLine(thickPen, FPointMinus, FPointLess);
      AGraphics.DrawLine(thinPen, FPointLess, FAnchor2.Location); 
      
      // The "1" label sits above the primary-key stub.
      Rectangle FTextRect = GetTextBounds(FPointLess, FAnchor2.Location, AGraphics, FCubeEditor.Font, "1");
      AGraphics.DrawString("1", FCubeEditor.Font, Brushes.Black, FTextRect);

      // Builds a fork at the child end. For a left anchor at X, the tip is X-7 and the two prongs
      // end at X, 5 px above and 5 px below. A right anchor mirrors this at X+7.
      Point FPoint = new Point(0, FPointMinus.Y);
      Point FPoint1 = new Point(0, FPointMinus.Y + 5);
      Point FPoint2 = new Point(0, FPointMinus.Y - 5);
      if (FAnchor1.AnchorSide == TAnchorSide.asToLeft)
      {
        FPoint.X = Math.Max(FAnchor1.Location.X, FPointMinus.X) - 7;
        FPoint1.X = FPoint.X + 7;
      }
      else
      {
        FPoint.X = Math.Min(FAnchor1.Location.X, FPointMinus.X) + 7;
        FPoint1.X = FPoint.X - 7;
      }
      FPoint2.X = FPoint1.X;

      AGraphics.DrawLine(thinPen, FPoint, FPoint1);
      AGraphics.DrawLine(thinPen, FPoint, FPoint2); 

      FAnchor1.DrawImage(AGraphics, FPointMinus);
      FAnchor2.DrawImage(AGraphics, FPointLess);
    }

    /// <summary>
    /// Centres the text over the segment between the two points and lifts it by text height + 2.
    /// Example: X 100..120 with text 8x14 gives X = 110 - 4 = 106, Y = top - 16, and a padded size
    /// of 10x16.
    /// </summary>
    private Rectangle GetTextBounds(Point APoint, Point APointLess, Graphics g, Font AFont, string AStr) 
    {
      Size FSize = g.MeasureString(AStr, AFont).ToSize();
      Rectangle FRect = new Rectangle(Math.Min(APoint.X, APointLess.X), Math.Min(APoint.Y, APointLess.Y), Math.Abs(APoint.X - APointLess.X), FSize.Height + 1);
      FRect.X = (FRect.Right + FRect.Left)/ 2 - FSize.Width / 2;
      FRect.Y = FRect.Top - FSize.Height - 2;
      FSize.Width += 2;
      FSize.Height += 2;
      FRect.Size = FSize;
      return (FRect);
    }

    /// <summary>
    /// Returns Anchor1 when it matches and Anchor2 otherwise. The constructor makes Anchor1 the
    /// child-key end and Anchor2 the primary-key end, so either request resolves.
    /// </summary>
    public TAnchor AnchorByType(TArrowClose AArrowEnd)
    {
      if (FAnchor1.ArrowClose != AArrowEnd) return FAnchor2; 
      else return FAnchor1;

    }
  }

  internal class TArrowCollection : List<TArrow>
  {
    public TArrowCollection() : base() { }
    public void AddLink(TArrow ALink)
    { Add(ALink); }
    public void RemoveLink(TArrow ALink)
    { Remove(ALink); }
    /// <summary>
    /// Linear search over both ends of each arrow. Returns null when no arrow owns the anchor.
    /// </summary>
    public TArrow GetArrowByAnchor(TAnchor AAnchor)
    {
      foreach (TArrow FArrow in this)
      {
        if (FArrow.Anchor1 == AAnchor) return FArrow;
        if (FArrow.Anchor2 == AAnchor) return FArrow;
      }
      return null;
    }
  }

  internal class TTablesCollection : IEnumerable<TCubeTable>
  {
    private List<TCubeTable> FList = new List<TCubeTable>();
    public List<TCubeTable> List { get { return FList; } }
    public TTablesCollection() : base() { }
    public void Add(TCubeTable ATable)
    {
      FList.Add(ATable);
    }
    public void Remove(TCubeTable ATable)
    {
      FList.Remove(ATable);
    }
    public void Clear()
    {
      FList.Clear();
    }

    /// <summary>
    /// Returns the first table whose name matches exactly, or null.
    /// </summary>
    public TCubeTable Find(string ATableName)
    {
      TCubeTable FTable = null;
      foreach (TCubeTable FT in FList)
        if (FT.TableName == ATableName) return FT;
      return FTable; 
    }

    /// <summary>
    /// Same lookup as Find.
    /// </summary>
    public TCubeTable FindByName(string ATableName)
    {
      TCubeTable FTable = null;
      foreach (TCubeTable FT in FList)
        if (FT.TableName == ATableName) return FT;
      return FTable;
    }

    /// <summary>
    /// Only points outside the table but inside its 5-px inflated frame count, and the first table
    /// in list order wins. The corner square runs from re.Right-10 to re.Right and from
    /// re.Bottom-10 to re.Bottom. Beyond that, a point right of the table is the right side and a
    /// point below it is the bottom side. A point in the left or top border leaves mpNone, and the
    /// search goes on to the next table.
    /// </summary>
    public TCubeTable MousePlace(Point MousePos, out TMousePlace mp)
    {
      mp = TMousePlace.mpNone;
      foreach (TCubeTable t in FList)
      {
        Rectangle r = new Rectangle(t.Left, t.Top, t.Width, t.Height);
        Rectangle re = r;
        re.Inflate(5, 5);

        // Example: a table at 0,0 of size 100x50 inflates to -5,-5 with right 105 and bottom 55. A
        // mouse at (103,52) falls in the corner square, so the result is mpRightBottom.
        if (!r.Contains(MousePos) && re.Contains(MousePos))
          if (TCommon.RectangleLTRB(re.Right - 10, re.Bottom - 10, re.Right, re.Bottom).Contains(MousePos)) 
          { mp = TMousePlace.mpRightBottom; return t; }
          else if (MousePos.X > r.Right) {mp = TMousePlace.mpRightSide; return t;}
               else if (MousePos.Y > r.Bottom) { mp = TMousePlace.mpBottomSide; return t; }
      }
      return null;
    }

    #region IEnumerable<TCubeTable> Members

    public IEnumerator<TCubeTable> GetEnumerator()
    {
      return FList.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return FList.GetEnumerator();
    }

    internal int Count()
    {
      return FList.Count;
    }

    /// <summary>
    /// The setter replaces the table at that position in place.
    /// </summary>
    internal TCubeTable this[int index] 
    {
      get { return FList[index]; }
      set { FList[index] = value; }
    }

    #endregion  
  }
}
