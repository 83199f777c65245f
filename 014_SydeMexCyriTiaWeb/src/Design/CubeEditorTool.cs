/*
 * Supports the cube editor's design surface with several helpers: forwarders into TCubeEditor,
 * tree nodes that carry image indexes and a sort order, relation arrows drawn between table boxes,
 * a table collection that hit-tests resize edges, and a context-menu builder. A TArrow owns two
 * TAnchor objects, one for the child-key end and one for the primary-key end. An anchor gets its
 * list item when it is added to a TAnchorCollection, and SetPlace needs that item to compute Y.
 * SetPlace stores the table rectangle, compares it with the other end's last rectangle to choose
 * which sides face each other, and then invalidates the editor. Draw later derives both X
 * positions from those sides and paints the connector.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.Web.Design;
namespace SydeMex.CyriTia.Web.Design {
/// <summary>
/// Passes each call and its arguments straight to the matching static TCubeEditor method and
/// returns its result unchanged.
/// </summary>
internal static class Tools {
 internal static void TCubeEditor_AutoFillCubeStructure(TOLAPCube cube, string p0, string[] p) { TCubeEditor.AutoFillCubeStructure(cube, p0, p);}
 internal static bool TCubeEditor_Editor(TOLAPCube cube) { return TCubeEditor.Editor(cube);}
 internal static bool TCubeEditor_EditorNoEmpty(TOLAPCube cube) {return TCubeEditor.EditorNoEmpty(cube);}
}}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TTreeCubeViewNode : TreeNode
  {
    /// <summary>
    /// The enum value is cast to an int and used both as the normal image index and as the selected
    /// image index.
    /// </summary>
    public TTreeCubeViewNode(string AName, TImages AImage1) : base(AName, (int) AImage1, (int) AImage1)
    {
    }
 
    public TTreeCubeViewNode(string AName, TImages AImage1, TImages AImage2) : base(AName, (int) AImage1, (int) AImage2)
    {
    }
 
    /// <summary>
    /// Passes -1 for both image indexes instead of an enum value, so the node itself picks no
    /// image.
    /// </summary>
    public TTreeCubeViewNode(string AName) : base(AName, -1, -1)
    {
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TCubeEditorTool
  {
    static TCubeEditorTool()
    {
    }
 
    /// <summary>
    /// Empties the set first, then adds back only the default members flagged ShowDef. Each entry
    /// is looked up again through FindByBIMember by its member type rather than added as the
    /// iterated object.
    /// </summary>
    public static void ResetDefaultBIMembers(ref TrsBITypeSet ABIMembersTypeSet)
    {
      ABIMembersTypeSet.Clear();
      foreach (TMemberData memberData in TDefMembers.Members)
      {
        if (memberData.ShowDef)
          ABIMembersTypeSet.AddMemberData(TDefMembers.FindByBIMember(memberData.BIMembersType));
      }
    }
 
    /// <summary>
    /// Enum ToString gives the identifier name, or the number if the value is not a defined member.
    /// </summary>
    public static string NameBy(TBIMembersType ABIMembersType)
    {
      return ABIMembersType.ToString();
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TEventBeforFocusedItemChangedArgs : EventArgs
  {
    private TRadarListItem _RadarListItem1;
    private TRadarListItem _RadarListItem2;
 
    internal TRadarListItem ItemOld
    {
      get
      {
        return this._RadarListItem1;
      }
    }
 
    internal TRadarListItem ItemNew
    {
      get
      {
        return this._RadarListItem2;
      }
    }
 
    /// <summary>
    /// The first argument is the item losing focus and the second is the item about to receive it.
    /// </summary>
    public TEventBeforFocusedItemChangedArgs(TRadarListItem old, TRadarListItem future)
    {
      this._RadarListItem1 = old;
      this._RadarListItem2 = future;
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  /// <summary>
  /// A list-view row that carries the data table it shows.
  /// </summary>
  internal class TItemTable : ListViewItem
  {
    private TDataTable _Table;
 
    public TDataTable Table
    {
      get
      {
        return this._Table;
      }
      set
      {
        this._Table = value;
      }
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  /// <summary>
  /// Carries no data; the event itself is the signal.
  /// </summary>
  internal class TEventAnchorChanged : EventArgs
  {
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TAnchor
  {
    /// <summary>
    /// Which edge of the table box the line leaves from; chosen in SetPlace and read again in Draw.
    /// </summary>
    public TAnchorSide AnchorSide;
    public Point Location;
    private TArrow _Arrow;
    /// <summary>
    /// The rectangle last passed to SetPlace. The opposite anchor reads it to choose sides, and
    /// Draw reads it to recompute X.
    /// </summary>
    internal TRectUsial _LastRect;
    internal TRadarListItem _ListItem;
    private TArrowClose _ArrowEnd;
    private Image _Image;
 
    public TAnchor(TArrow AArrow, TArrowClose AArrowEnd)
    {
      this._Arrow = AArrow;
      this._ArrowEnd = AArrowEnd;
      this.Location = new Point();
    }
 
    public TArrowClose ArrowClose
    {
      get
      {
        return this._ArrowEnd;
      }
    }
 
    /// <summary>
    /// Tries all four edge pairings and keeps the one with the shortest horizontal gap. Example:
    /// this rect spans 100–200 and the other spans 300–400, giving distances 200, 300, 200 and 100.
    /// Index 3 wins, so this anchor takes the right side, the other takes the left side, and X
    /// becomes 200. Because the comparison is strict, a tie keeps the lower index.
    /// </summary>
    public void SetPlace(TRectUsial ARU)
    {
      this._LastRect = ARU;
      TRectUsial rect = ARU;
      // Y is the vertical middle of the list item's height measured from the rect top, so
      // _ListItem must already be set by TAnchorCollection.Add.
      this.Location.Y = ARU.Top + this._ListItem.Height / 2;
      TAnchor other;
      // Selects the anchor at the opposite end of the same arrow.
      if (this._ArrowEnd == TArrowClose.eaChildKey)
        other = this._Arrow.AnchorByType(TArrowClose.eaPrimaryKey);
      else
        other = this._Arrow.AnchorByType(TArrowClose.eaChildKey);
      TRectUsial otherRect = other._LastRect;
      int[] distances = new int[4]{Math.Abs(rect.Left - otherRect.Left), Math.Abs(rect.Left - otherRect.Right), Math.Abs(rect.Right - otherRect.Right), Math.Abs(rect.Right - otherRect.Left)};
      int minIndex = 0;
      int minDistance = distances[minIndex];
      for (int i = 1; i < 4; ++i)
      {
        if (minDistance > distances[i])
        {
          minDistance = distances[i];
          minIndex = i;
        }
      }
      switch (minIndex)
      {
        case 0:
          this.AnchorSide = TAnchorSide.asToLeft;
          other.AnchorSide = TAnchorSide.asToLeft;
          break;
        case 1:
          this.AnchorSide = TAnchorSide.asToLeft;
          other.AnchorSide = TAnchorSide.asRight;
          break;
        case 2:
          this.AnchorSide = TAnchorSide.asRight;
          other.AnchorSide = TAnchorSide.asRight;
          break;
        case 3:
          this.AnchorSide = TAnchorSide.asRight;
          other.AnchorSide = TAnchorSide.asToLeft;
          break;
      }
      // Only this anchor's X is set here; the other anchor's side changes, but its X is refreshed
      // later by Draw.
      this.Location.X = this.AnchorSide == TAnchorSide.asToLeft ? ARU.Left : ARU.Right;
      this._Arrow.CubeEditor.Invalidate();
    }
 
    /// <summary>
    /// Only the primary-key end lazily loads the key bitmap. A child-key anchor has no image, so it
    /// returns early. The image is a square of the bitmap's height, placed 4 px right of the
    /// smaller of the two X values and vertically centered on Location.Y.
    /// </summary>
    internal void DrawImage(Graphics g, Point APoint)
    {
      if (this._Image == null && this._ArrowEnd == TArrowClose.eaPrimaryKey)
      {
        this._Image = TCommon.GetResBitmap("Key");
      }
      if (this._Image == null)
        return;
      Rectangle imageRect = new Rectangle(Math.Min(this.Location.X, APoint.X) + 4, this.Location.Y, this._Image.Height, this._Image.Height);
      imageRect.Y = imageRect.Y - imageRect.Height / 2;
      g.DrawImage(this._Image, imageRect);
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  /// <summary>
  /// A list-backed anchor collection with an indexer, a count and non-generic enumeration; Add is
  /// virtual so subclasses can stamp extra data.
  /// </summary>
  internal class TAnchorCollectionBase : System.Collections.IEnumerable
  {
    private List<TAnchor> FList = new List<TAnchor>();
 
    public virtual void Add(TAnchor AAnchor)
    {
      this.FList.Add(AAnchor);
    }
 
    public TAnchor this[int index]
    {
      get
      {
        return this.FList[index];
      }
    }
 
    public int Count
    {
      get
      {
        return this.FList.Count;
      }
    }
 
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.FList.GetEnumerator();
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TAnchorCollection : TAnchorCollectionBase
  {
    internal TRadarListItem _ListItem;
 
    public TAnchorCollection(TRadarListItem AListItem)
    {
      this._ListItem = AListItem;
    }
 
    /// <summary>
    /// Stamps the owning list item on each anchor, which SetPlace relies on for its height.
    /// </summary>
    public override void Add(TAnchor AAnchor)
    {
      base.Add(AAnchor);
      AAnchor._ListItem = this._ListItem;
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TArrow
  {
    private static Size _OffsetLine;
    private TCubeEditor _CubeEditor;
    private TAnchor _Anchor1;
    private TAnchor _Anchor2;
    private Point _p1 = new Point();
    private Point _p2 = new Point();
 
    public TCubeEditor CubeEditor
    {
      get
      {
        return this._CubeEditor;
      }
    }
 
    public TAnchor Anchor1
    {
      get
      {
        return this._Anchor1;
      }
    }
 
    public TAnchor Anchor2
    {
      get
      {
        return this._Anchor2;
      }
    }
 
    static TArrow()
    {
      // The fixed length of the horizontal stub drawn outward from each table edge.
      TArrow._OffsetLine = new Size(20, 0);
    }
 
    public TArrow(TCubeEditor ACubeEditor)
    {
      this._CubeEditor = ACubeEditor;
      // The child-key end is always _Anchor1 and the primary-key end is always _Anchor2; Draw puts
      // the arrowhead on the first and the "1" caption on the second.
      this._Anchor1 = new TAnchor(this, TArrowClose.eaChildKey);
      this._Anchor2 = new TAnchor(this, TArrowClose.eaPrimaryKey);
    }
 
    public Rectangle Rect
    {
      get
      {
        // Bounding box of the two anchor points; its width or height is zero when the points share
        // X or Y.
        return new Rectangle(Math.Min(this._Anchor1.Location.X, this._Anchor2.Location.X), Math.Min(this._Anchor1.Location.Y, this._Anchor2.Location.Y), Math.Abs(this._Anchor1.Location.X - this._Anchor2.Location.X), Math.Abs(this._Anchor1.Location.Y - this._Anchor2.Location.Y));
      }
    }
 
    /// <summary>
    /// X is recomputed from AnchorSide and _LastRect so that a side changed by the other anchor's
    /// SetPlace is honored. Each stub runs 20 px outward: leftward on a left side, rightward on a
    /// right side. Three segments follow: a thin stub, a thick connector and a thin stub.
    /// </summary>
    public void Draw(Graphics AGraphics)
    {
      AGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
      this._Anchor1.Location.X = (this._Anchor1.AnchorSide == TAnchorSide.asToLeft ? this._Anchor1._LastRect.Left : this._Anchor1._LastRect.Right);
      this._Anchor2.Location.X = (this._Anchor2.AnchorSide == TAnchorSide.asToLeft ? this._Anchor2._LastRect.Left : this._Anchor2._LastRect.Right);
      Pen thickPen = new Pen(Brushes.Black, 1.0F);
      Pen thinPen = new Pen(Brushes.Black, 0.75F);
      if (this._Anchor1.AnchorSide == TAnchorSide.asToLeft)
        this._p1 = this._Anchor1.Location - TArrow._OffsetLine;
      else
        this._p1 = this._Anchor1.Location + TArrow._OffsetLine;
      if (this._Anchor2.AnchorSide == TAnchorSide.asToLeft)
        this._p2 = this._Anchor2.Location - TArrow._OffsetLine;
      else
        this._p2 = this._Anchor2.Location + TArrow._OffsetLine;
      AGraphics.DrawLine(thinPen, this._Anchor1.Location, this._p1);
      AGraphics.DrawLine(thickPen, this._p1, this._p2);
      AGraphics.DrawLine(thinPen, this._p2, this._Anchor2.Location);
      Rectangle captionRect = this.PlaceCaption(this._p2, this._Anchor2.Location, AGraphics, this._CubeEditor.Font, "1");
      AGraphics.DrawString("1", this._CubeEditor.Font, Brushes.Black, captionRect);
      // The arrowhead is a chevron on the child-key end. For a left side at X=100 the stub ends at
      // 80, the tip sits at 93, and the wings sit at 100 with Y ±5. A right side is mirrored.
      Point tip = new Point(0, this._p1.Y);
      Point wing1 = new Point(0, this._p1.Y + 5);
      Point wing2 = new Point(0, this._p1.Y - 5);
      if (this._Anchor1.AnchorSide == TAnchorSide.asToLeft)
      {
        tip.X = Math.Max(this._Anchor1.Location.X, this._p1.X) - 7;
        wing1.X = tip.X + 7;
      }
      else
      {
        tip.X = Math.Min(this._Anchor1.Location.X, this._p1.X) + 7;
        wing1.X = tip.X - 7;
      }
      wing2.X = wing1.X;
      AGraphics.DrawLine(thinPen, tip, wing1);
      AGraphics.DrawLine(thinPen, tip, wing2);
      this._Anchor1.DrawImage(AGraphics, this._p1);
      this._Anchor2.DrawImage(AGraphics, this._p2);
    }
 
    /// <summary>
    /// Centers the text horizontally between the two points and places it just above them. Example:
    /// points at X 200 and 220 with Y 50 and text 8×13 give X=206 and Y=50−13−2=35, with the size
    /// grown to 10×15.
    /// </summary>
    private Rectangle PlaceCaption(Point p1, Point p2, Graphics g, Font font, string AText)
    {
      Size textSize = g.MeasureString(AText, font).ToSize();
      Rectangle rect = new Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p1.X - p2.X), textSize.Height + 1);
      rect.X = (rect.Right + rect.Left) / 2 - textSize.Width / 2;
      rect.Y = rect.Top - textSize.Height - 2;
      textSize.Width += 2;
      textSize.Height += 2;
      rect.Size = textSize;
      return rect;
    }
 
    /// <summary>
    /// Only Anchor1 is compared; any value that does not match it returns Anchor2 without checking.
    /// </summary>
    public TAnchor AnchorByType(TArrowClose AArrowEnd)
    {
      if (this._Anchor1.ArrowClose != AArrowEnd)
        return this._Anchor2;
      else
        return this._Anchor1;
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TArrowCollection : System.Collections.Generic.List<TArrow>
  {
    public void AddLink(TArrow ALink)
    {
      this.Add(ALink);
    }
 
    public void RemoveLink(TArrow ALink)
    {
      this.Remove(ALink);
    }
 
    /// <summary>
    /// Compares anchors by reference and returns the first arrow using the anchor at either end, or
    /// null if none does.
    /// </summary>
    public TArrow GetArrowByAnchor(TAnchor AAnchor)
    {
      foreach (TArrow arrow in this)
      {
        if (arrow.Anchor1 == AAnchor || arrow.Anchor2 == AAnchor)
          return arrow;
      }
      return null;
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TTablesCollection : System.Collections.Generic.IEnumerable<TCubeTable>, System.Collections.IEnumerable
  {
    private System.Collections.Generic.List<TCubeTable> FList = new System.Collections.Generic.List<TCubeTable>();
 
    public System.Collections.Generic.List<TCubeTable> List
    {
      get
      {
        return this.FList;
      }
    }
 
    public void Add(TCubeTable ATable)
    {
      this.FList.Add(ATable);
    }
 
    public void Remove(TCubeTable ATable)
    {
      this.FList.Remove(ATable);
    }
 
    public void Clear()
    {
      this.FList.Clear();
    }
 
    /// <summary>
    /// Find and FindByName behave the same: they return the first table whose name matches with
    /// ordinal, case-sensitive string equality, or null.
    /// </summary>
    public TCubeTable Find(string ATableName)
    {
      TCubeTable result = null;
      foreach (TCubeTable table in this.FList)
      {
        if (table.TableName == ATableName)
          return table;
      }
      return result;
    }
 
    public TCubeTable FindByName(string ATableName)
    {
      TCubeTable result;
      foreach (TCubeTable table in this.FList)
      {
        if (table.TableName == ATableName)
          return table;
      }
      result = null;
      return result;
    }
 
    /// <summary>
    /// Tests a 5 px band just outside each table, and the first table in list order that matches
    /// wins. Example: a table at 0,0 sized 100×50 has an outer box from −5,−5 to 105,55 and a
    /// corner from 95,45 to 105,55. The point 103,20 is outside the corner but right of 100, so it
    /// reports the right side. Points in the top or left band match nothing, and the search moves
    /// on.
    /// </summary>
    public TCubeTable MousePlace(Point MousePos, out TMousePlace mp)
    {
      mp = TMousePlace.mpNone;
      foreach (TCubeTable table in this.FList)
      {
        Rectangle bounds = new Rectangle(table.Left, table.Top, table.Width, table.Height);
        Rectangle outer = bounds;
        outer.Inflate(5, 5);
        if (!bounds.Contains(MousePos) && outer.Contains(MousePos))
        {
          Rectangle corner = TCommon.RectangleLTRB(outer.Right - 10, outer.Bottom - 10, outer.Right, outer.Bottom);
          if (corner.Contains(MousePos))
          {
            mp = TMousePlace.mpRightBottom;
            return table;
          }
          else
          {
            if (MousePos.X > bounds.Right)
            {
              mp = TMousePlace.mpRightSide;
              return table;
            }
            else if (MousePos.Y > bounds.Bottom)
            {
              mp = TMousePlace.mpBottomSide;
              return table;
            }
          }
        }
      }
      return null;
    }
 
    public System.Collections.Generic.IEnumerator<TCubeTable> GetEnumerator()
    {
      return this.FList.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.FList.GetEnumerator();
    }
 
    /// <summary>
    /// A method rather than a property, so callers must write Count().
    /// </summary>
    internal int Count()
    {
      return this.FList.Count;
    }
 
    internal TCubeTable this[int index]
    {
      get
      {
        return this.FList[index];
      }
      set
      {
        this.FList[index] = value;
      }
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TContextMenu
  {
    private ContextMenuStrip _ContextMenuStrip = new ContextMenuStrip();
 
    /// <summary>
    /// Appends a top-level item with its text, tag, resource image, transparent color and click
    /// handler, and returns it so AddDrop can nest items under it.
    /// </summary>
    public ToolStripMenuItem Add(string Name, EventHandler AEventHandler, object ATag, string AImageName, Color AColor)
    {
      ToolStripMenuItem item = new ToolStripMenuItem();
      this._ContextMenuStrip.Items.Add(item);
      item.Text = Name;
      item.Tag = ATag;
      item.Image = TCommon.GetResImage(AImageName);
      item.ImageTransparentColor = AColor;
      item.Click += AEventHandler;
      return item;
    }
 
    /// <summary>
    /// Same setup as Add, but the item goes into the given parent's drop-down list.
    /// </summary>
    public ToolStripMenuItem AddDrop(ToolStripMenuItem ADropParent, string Name, EventHandler AEventHandler, object ATag, string AImageName, Color AColor)
    {
      ToolStripMenuItem item = new ToolStripMenuItem();
      ADropParent.DropDown.Items.Add(item);
      item.Text = Name;
      item.Tag = ATag;
      item.Image = TCommon.GetResImage(AImageName);
      item.ImageTransparentColor = AColor;
      item.Click += AEventHandler;
      return item;
    }
 
    public void AddSeparator()
    {
      ToolStripSeparator separator = new ToolStripSeparator();
      this._ContextMenuStrip.Items.Add(separator);
    }
 
    internal void Show(Point AScreen)
    {
      // An empty strip is not shown at all.
      if (this._ContextMenuStrip.Items.Count <= 0)
        return;
      this._ContextMenuStrip.Show(AScreen);
    }
  }
}

namespace SydeMex.CyriTia.Web.Design
{
  internal class TCubeEditorTreeItem : TTreeCubeViewNode
  {
    private TTreeNodeType _TreeNodeType;
    /// <summary>
    /// -1 in both constructors; the string-only constructor also leaves TreeNodeType at its enum
    /// default.
    /// </summary>
    private int _SortOrder;
 
    public TCubeEditorTreeItem(string AStr, TTreeNodeType ANodeType, TImages Image1, TImages Image2) : base(AStr, Image1, Image2)
    {
      this._TreeNodeType = ANodeType;
      this._SortOrder = -1;
    }
 
    public TCubeEditorTreeItem(string AStr) : base(AStr)
    {
      this._SortOrder = -1;
    }
 
    public TTreeNodeType TreeNodeType
    {
      get
      {
        return this._TreeNodeType;
      }
      set
      {
        this._TreeNodeType = value;
      }
    }
 
    public int SortOrder
    {
      get
      {
        return this._SortOrder;
      }
      set
      {
        this._SortOrder = value;
      }
    }
  }
}
