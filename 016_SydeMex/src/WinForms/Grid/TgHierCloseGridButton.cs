/*
 * Draws a small close image on a grid cell for a hierarchy level and removes that level when the
 * mouse button is released. Two 13x13 bitmaps are prepared up front: one for the focused state and
 * one for the unfocused state. A click either pivots the hierarchy out of its axis, hides the
 * level in chart mode, or collapses the parent level's nodes. Close releases both bitmaps before
 * the base cleanup.
 */
using System;
using SydeMex.Common;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms;


namespace SydeMex.WinForms.Grid
{
    internal class TgHierCloseGridButton : TgFilterGridButton
    {
        private Bitmap FActiveImage;
        private Bitmap FInactiveImage;

        //public constructor
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  TgHierCloseGridButton( TOLAPControlGeneral AGrid, TSpanMember ACellSpan)
            : base( AGrid,  ACellSpan) { { 
            // Both resource images are scaled to 13x13 so they match regardless of their source
            // size.
            FActiveImage = new Bitmap(TCommonWF.GetResBitmap("delete_item"), new Size(13, 13));
            FInactiveImage = new Bitmap(TCommonWF.GetResBitmap("delete_item_inactive"), new Size(13, 13));
            DrawData.Image = FActiveImage;
          }

        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint (PaintEventArgs e) { { 
            Graphics G = e.Graphics;
            IDrawData DD = DrawData;
            // The bounds are one pixel smaller than the control so that edge pixels fall inside.
            Rectangle BRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (DrawData ==  null) { 
                base.OnPaint(e);
                return;
             }
            DrawData.ResetChanges();
            DrawData.Rect = BRect;
            TLines3D l3d = DD.Lines3D;
            // When pressed, the 3D lines are swapped only if l3d.All is null, and the gradient is
            // reversed.
            if (Pressed) { 
                if (l3d.All == null) { 
                    l3d.SwapLines();
                 }
                DD.Gradient.Reverse();
             }
            DD.Lines3D =  l3d;
            DD.ClipInPaint = true;
            // An alpha of 0 makes the outer colour fully transparent while keeping its RGB.
            DD.Outer = Color.FromArgb(0, DD.Outer);
            Padding C = DrawData.Constraints;
            Size Shift = SettingsGRID.ButtonFilterSize;
            // Centres the image using the configured button size. For example, a width of 21 and a
            // size of 13 give X = (21-13)/2 = 4.
            Point P = new Point((this.Width - Shift.Width) / 2, (this.Height - Shift.Height) / 2);
            if (FFocused) { 
                DrawData.Image = FActiveImage;
             }
            else { 
                DrawData.Image = FInactiveImage;
             }
            G.DrawImage(DrawData.Image, P.X, P.Y);
            DrawData.ResetChanges();
         }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseUp (MouseEventArgs e) { { 
            FPressed = false;
            this.Invalidate();
            CloseLevel();
         }
        }

        /// <summary>
        /// The cell must implement ILevelCell, or l is null and l.Level throws. The first level of
        /// a hierarchy in grid mode removes the whole hierarchy. In chart mode the level is hidden.
        /// Otherwise the previous level's nodes are collapsed, which hides this level.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseLevel () { { 
            ILevelCell l = FCellSpan.Cell as ILevelCell;
            IDescriptionable ds = l.Level;
            if ((ds is TLevel)) { 
                TLevel lv = (TLevel)ds;
                if ((object)(lv.Hierarchy.Levels[0]) == (object)(lv) && lv.Grid.CellsetMode == TCellsetMode.cmGrid) { 
                    ds = lv.Hierarchy;
                 }
                else if (lv.Grid.CellsetMode == TCellsetMode.cmChart) { 
                    lv.Visible = false;
                 }
                else { 
                    lv = lv.Hierarchy.Levels[lv.Hierarchy.Levels.IndexOf(lv) - 1];
                    lv.Grid.CellSet.CollapseAllNodes(lv);
                 }
             }
            if ((ds is THierarchy)) { 
                THierarchy h = (THierarchy)ds;
                // The area is laColumn when the column axis holds the hierarchy, and laRow
                // otherwise.
                h.Dimension.Grid.PivotingOut(h, (l.Level.Grid).AxesLayout.ColumnAxis.Contains(l.Level.Hierarchy) ? TLayoutArea.laColumn : TLayoutArea.laRow);
             }
         }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Close (bool disposing) { { 
            if (FActiveImage != null) { 
                FActiveImage.Dispose();
                // Fields are nulled so a repeated Close skips the already disposed bitmaps.
                FActiveImage = null;
             }
            if (FInactiveImage != null) { 
                FInactiveImage.Dispose();
                FInactiveImage = null;
             }
            base.Close(disposing);
         }
        }

    }
}
