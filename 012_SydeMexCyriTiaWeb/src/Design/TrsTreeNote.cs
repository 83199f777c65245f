/*
 * Builds a tree view whose nodes stay sorted and can be looked up by text or by key. TrsTreeNode
 * is a TreeNode whose two image indices come from the TImages values cast to int.
 * TgTreeCubeViewBase installs NodeSorter in both constructors, so nodes are ordered as soon as
 * they are added. The lookup methods cast what they find to TrsTreeNode, so they expect every node
 * in the tree to be one.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web.Design {
  internal class TrsTreeNode : TreeNode, IDisposable {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TrsTreeNode(string AStr, TImages Image1, TImages Image2)
        : base(AStr, (int)Image1, (int)Image2) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TrsTreeNode(string AStr)
        : base(AStr) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() {
    }
  }

  internal class TgTreeCubeViewBase : TreeView {
    /// <summary>
    /// Grid this view serves; the parameterless constructor leaves it null.
    /// </summary>
    protected TOLAPGridGeneric FGrid;

    // Support for sorting of tree nodes
    internal class NodeSorter : IComparer {
      /// <summary>
      /// Orders nodes by Text, then shifts the result by 10 when the image indices differ. For
      /// example, Text "A" on image 2 against "B" on image 0 gives a text result of -1, which
      /// becomes 9, so the higher image index sorts after.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public int Compare(object x, object y) {
        int result = 0;
        TreeNode tx = x as TreeNode;
        TreeNode ty = y as TreeNode;

        result = string.Compare(tx.Text, ty.Text);

        if (tx.ImageIndex == ty.ImageIndex) {
          return result;
        }

        if (tx.ImageIndex != ty.ImageIndex) {
          if (tx.ImageIndex > ty.ImageIndex) {
            result += 10;
          }
          else {
            result -= 10;
          }
        }

        return result;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TgTreeCubeViewBase() {
      TreeViewNodeSorter = new NodeSorter();
      // Repaints the whole control on every resize, not just the newly exposed area.
      ResizeRedraw = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TgTreeCubeViewBase(TOLAPGridGeneric AGrid) {
      FGrid = AGrid;
      ResizeRedraw = true;
      TreeViewNodeSorter = new NodeSorter();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TrsTreeNode FindItemInternal(TreeNodeCollection Nodes, string AStr, bool SearchAllChild) {
      TreeNode Result = null;
      foreach (TreeNode LTNode in Nodes) {
        if (LTNode.Text == AStr) return (TrsTreeNode)LTNode;
        if (SearchAllChild) {
          Result = FindItemInternal(LTNode.Nodes, AStr, SearchAllChild);
        }
        // Stops at the first subtree that yields a match, so later siblings are never visited.
        if (Result != null)
          return (TrsTreeNode)Result;
      }
      return (TrsTreeNode)Result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TrsTreeNode FindItemByName(TreeNodeCollection RootNodes, string AStr, bool SearchAllChild) {
      return FindItemInternal(RootNodes, AStr, SearchAllChild);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TrsTreeNode FindItemByNameInParent(string AStr, TreeNode AParent) {
      TreeNode[] Res;

      if (AParent == null)
        Res = this.Nodes.Find(AStr, false);
      else
        Res = AParent.Nodes.Find(AStr, false);
      if ((Res != null) && (Res.Length > 0))
        return (TrsTreeNode)Res[0];

      return null;
    }

  }

}
