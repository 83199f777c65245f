/*
 * Builds the cube editor's popup menu and its tree view. TContextMenu wraps a ContextMenuStrip and
 * adds top-level and nested items whose image comes from a resource name or an Image.
 * TCubeEditorTree owner-draws the selected node in system highlight colours. It sorts
 * TCubeEditorTreeItem nodes by image index, then by explicit sort order, then by text, where a
 * sort order of -1 means none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using SydeMex.Common;
using SydeMex.WinForms;
using System.Design;
using System.ComponentModel.Design;

#pragma warning disable 612, 618 //warning CS0618: 'SydeMex.TDataControllerCubeReadOnly' is obsolete
namespace SydeMex.WinForms.Desktop
{
  internal class TContextMenu
  {
    private ContextMenuStrip FContextMenuStrip = new ContextMenuStrip();

    public TContextMenu()
      : base()
    {

    }

    /// <summary>
    /// AImageName may be a resource name string or an Image. Any other value leaves the item
    /// without an image.
    /// </summary>
    public ToolStripMenuItem Add(string Name, EventHandler AEventHandler, object ATag, object AImageName, Color AColor)
    {
      ToolStripMenuItem item = new ToolStripMenuItem();
      FContextMenuStrip.Items.Add(item);
      item.Text = Name;
      item.Tag = ATag;
      if (AImageName is string) item.Image = TCommonWF.GetResBitmap((string)AImageName);
      if (AImageName is Image) item.Image = (Image)AImageName;
      item.ImageTransparentColor = AColor;
      // a parent item (its drop-down holds the commands) is added with no handler
      item.Click += AEventHandler;
      return item;
    }

    public ToolStripMenuItem AddDrop(ToolStripMenuItem ADropParent, string Name, EventHandler AEventHandler, object ATag, object AImageName, Color AColor)
    {
      ToolStripMenuItem item = new ToolStripMenuItem();
      ADropParent.DropDown.Items.Add(item);
      item.Text = Name;
      item.Tag = ATag;
      if (AImageName is string) item.Image = TCommonWF.GetResBitmap((string)AImageName);
      if (AImageName is Image) item.Image = (Image)AImageName;
      item.ImageTransparentColor = AColor;
      item.Click += new EventHandler(AEventHandler);
      return item;
    }

    public void AddSeparator()
    {
      TPivotManager.AddSeparator(FContextMenuStrip.Items);
    }

    /// <summary>
    /// Skips showing when nothing was added, so an empty strip never pops up.
    /// </summary>
    internal void Show(Point AScreen)
    {
      if (FContextMenuStrip.Items.Count > 0)
        FContextMenuStrip.Show(AScreen);
    }
  }

  #region TCube EditorTreeItem
  internal class TCubeEditorTreeItem : TTreeCubeViewNode
  {
    private TTreeNodeType FTreeNodeType;
    private int _SortOrder;
    public TCubeEditorTreeItem(string AStr, TTreeNodeType ANodeType, TOLAPControlGeneral.TImages Image1, TOLAPControlGeneral.TImages Image2)
      : base(AStr, Image1, Image2)
    {
      FTreeNodeType = ANodeType;
      // -1 marks "no explicit order" for the node sorter.
      _SortOrder = -1;
    }

    public TCubeEditorTreeItem(string AStr)
      :
      base(AStr)
    {
      _SortOrder = -1;
    }

    public TTreeNodeType TreeNodeType { get { return FTreeNodeType; } set { FTreeNodeType = value; } }
    public int SortOrder { get { return  _SortOrder; } set { _SortOrder = value; } }  
  }
  #endregion

  internal class TCubeEditorTree : TTreeCubeView
  {
    public TCubeEditorTree()
      : base()
    {
      // OwnerDrawText makes every node raise DrawNode.
      this.TreeViewNodeSorter = new TCubeEditorTree.NodeSorterCubeEditor();
      this.DrawMode = TreeViewDrawMode.OwnerDrawText;
      this.DrawNode += TreeView_DrawNode; 
    }

    private void TreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
    {
      // All nodes except the selected one use default drawing. The selected node is filled with
      // Highlight and its text is drawn in the Window colour.
      e.DrawDefault = true;
      if (e.Node == SelectedNode)
      {
        e.DrawDefault = false;
        Color ColorFon = SystemColors.Highlight;
        Color ColorChar = SystemColors.Window;

        System.Drawing.SolidBrush FSF = new SolidBrush(ColorFon);
        e.Graphics.FillRectangle(FSF, e.Bounds);
        FSF.Dispose();

        FSF = new SolidBrush(ColorChar);
        e.Graphics.DrawString(e.Node.Text, this.Font, FSF, e.Bounds.Location);
        FSF.Dispose();
      }
    }

    internal TCubeEditorTreeItem FindItemByName(TreeNodeCollection RootNodes, string AStr, bool SearchAllChild)
    {
      // Returns null when the found node is not a TCubeEditorTreeItem.
      return FindItemInternal(RootNodes, AStr, SearchAllChild) as TCubeEditorTreeItem;
    }

    /// <summary>
    /// Depth-first search that checks a node before its children and compares Tag by reference. A
    /// match is cast directly to TCubeEditorTreeItem.
    /// </summary>
    internal TCubeEditorTreeItem FindByTag(TreeNodeCollection nodes, object AData)
    {
      foreach (TreeNode n in nodes)
      {
        if (n.Tag == AData) return (TCubeEditorTreeItem) n;
        Object o = FindByTag(n.Nodes, AData);
        if (o != null) return (TCubeEditorTreeItem)o;
      }
      return null;
    }

    internal class NodeSorterCubeEditor : System.Collections.IComparer
    {
      /// <summary>
      /// With equal images and no sort orders, the text order alone decides. Otherwise, a differing
      /// image index adds or subtracts 10. So with a text result of -1, 0 or 1, the higher image
      /// index sorts later: for example, image 2 "A" against image 1 "B" gives -1 + 10 = 9. When
      /// both nodes have a sort order of 0 or more, the difference of those orders overrides
      /// everything.
      /// </summary>
      public virtual int Compare(object x, object y)
      {
        int result = 0;

        TCubeEditorTreeItem tx = x as TCubeEditorTreeItem;
        TCubeEditorTreeItem ty = y as TCubeEditorTreeItem;

        result = String.Compare(tx.Text, ty.Text);

        if ((tx.ImageIndex == ty.ImageIndex) && (tx.SortOrder == -1) && (ty.SortOrder == -1)) return result; 

        if (tx.ImageIndex != ty.ImageIndex)
          if (tx.ImageIndex > ty.ImageIndex) result = result + 10;
          else result = result - 10;

        if ((tx.SortOrder > -1) && (ty.SortOrder > -1))
          return tx.SortOrder - ty.SortOrder;
        return result;
      }
    }
  }

}
