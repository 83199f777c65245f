/*
 * Each item is wrapped in a TListItem that holds its text and the item itself, shown in an
 * owner-drawn list box, and read back in list order through ToArray. The three side buttons call
 * Move and Remove, which change the list box in place and then raise OnChanged. LoadFrom replaces
 * the items without raising it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// Edits a list of items: the items in a list box (a colour gradient drawn as its strip,
    /// anything else as its text) and buttons that move the chosen item up or down or remove it.
    /// OnChanged follows every change.
    /// </summary>
    internal class TOIListEditor<T> : UserControl
    {
        private readonly ListBox lbItems;

        public event TEventItemChange OnChanged;

        public TOIListEditor()
        {
            // Owner drawing with a fixed item height sends every row through lbItems_DrawItem.
            lbItems = new ListBox { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 18, IntegralHeight = false };
            lbItems.DrawItem += lbItems_DrawItem;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 32 };
            buttons.Controls.Add(NewButton("\u25B2", delegate { Move(-1); }));
            buttons.Controls.Add(NewButton("\u25BC", delegate { Move(1); }));
            buttons.Controls.Add(NewButton("\u2715", delegate { Remove(); }));
            Controls.Add(lbItems);
            Controls.Add(buttons);
        }

        private static Button NewButton(string AText, EventHandler AClick)
        {
            Button b = new Button { Text = AText, Size = new Size(24, 24) };
            b.Click += AClick;
            return b;
        }

        /// <summary>Shows the items, dropping those shown before.</summary>
        public void LoadFrom(T[] AItems)
        {
            lbItems.Items.Clear();
            // Convert.ToString gives the text shown for each item; a null item gives an empty
            // string.
            foreach (T item in AItems)
                Add(new TListItem<T>(Convert.ToString(item), item));
        }

        /// <summary>The items in their order.</summary>
        public T[] ToArray()
        {
            // OfType keeps only TListItem<T> entries, so an item added through Add that is not of
            // that type is left out of the result.
            return lbItems.Items.OfType<TListItem<T>>().Select(x => x.Data).ToArray();
        }

        protected void Add(TListItem AItem)
        {
            lbItems.Items.Add(AItem);
        }

        private void Move(int ADelta)
        {
            int i = lbItems.SelectedIndex, j = i + ADelta;
            // Nothing happens without a selection or when the move would leave the list: Move(-1)
            // on the first row or Move(1) on the last returns at once, without OnChanged.
            if (i < 0 || j < 0 || j >= lbItems.Items.Count) return;
            object item = lbItems.Items[i];
            lbItems.Items.RemoveAt(i);
            lbItems.Items.Insert(j, item);
            // Reselecting the moved row lets repeated clicks keep moving the same item.
            lbItems.SelectedIndex = j;
            Changed();
        }

        private void Remove()
        {
            if (lbItems.SelectedIndex < 0) return;
            lbItems.Items.RemoveAt(lbItems.SelectedIndex);
            Changed();
        }

        private void Changed()
        {
            if (OnChanged != null)
                OnChanged(this, new TEventItemChangeArgs());
        }

        private void lbItems_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // A negative index comes with an empty list box; only the background is painted then.
            if (e.Index < 0) return;
            TListItem item = (TListItem)lbItems.Items[e.Index];
            TGradientColor g = item.Tag as TGradientColor;
            Rectangle r = Rectangle.Inflate(e.Bounds, -2, -2);
            // Only a gradient with at least two colours is drawn as a strip; a missing or
            // one-colour gradient falls back to the item's text.
            if (g != null && g.Colors != null && g.Colors.Length > 1 && r.Width > 0)
            {
                using (LinearGradientBrush b = new LinearGradientBrush(r, g.Colors[0], g.Colors[g.Colors.Length - 1], LinearGradientMode.Horizontal))
                {
                    // Positions are used only when there is one for each colour; otherwise the
                    // blend is built from the colours alone.
                    b.InterpolationColors = g.Positions != null && g.Positions.Length == g.Colors.Length
                        ? TGradientColor.ColorBlend(g.Colors, g.Positions) : TGradientColor.ColorBlend(g.Colors);
                    e.Graphics.FillRectangle(b, r);
                }
            }
            else
                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, r, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }
    }
}
