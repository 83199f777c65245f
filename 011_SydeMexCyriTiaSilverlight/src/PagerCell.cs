/*
 * Builds page-navigation controls in the template StackPanel from the cell's MemberData, which
 * supplies the sibling count, the page size and the current page. Every clickable control sends a
 * string of the form "page|target|cell index" through Page.DoStringAction. Fewer than 8 pages show
 * every page number. Otherwise a compact navigator shows first, previous, an editable page box,
 * next and last. An "all" link is added whenever there is more than one page.
 */
namespace SydeMex.CyriTia.Silverlight
{
  using System.Windows.Controls;
  using System.Windows.Input;

  public class PagerCell : Cell
  {
    private StackPanel cnt;
    private TextBlock tbPages;

    public PagerCell(TInternalGrid g)
      : base(g)
    {
      this.DefaultStyleKey = typeof(PagerCell);
    }

    public PagerCell(RCell c, TInternalGrid g)
      : base(c, g)
    {
      this.DefaultStyleKey = typeof(PagerCell);
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      this.cnt = (StackPanel)this.GetTemplateChild("cnt");
      this.tbPages = (TextBlock)this.GetTemplateChild("tbPages");

      if (this.cnt != null)
      {
        // tbPages is used without its own check, so the template must provide it along with cnt.
        this.tbPages.Text = this.cell.Text;

        // This is ceiling division: 25 siblings at 10 per page give 24/10+1 = 3 pages, 20 give
        // 19/10+1 = 2, and 0 give 1 because -1/10 truncates to 0.
        int pages = (this.cell.MemberData.SiblingsCount - 1) / this.cell.MemberData.ItemsInPage + 1;
        if (pages < 8)
        {
          for (int i = 1; i <= pages; i++)
          {
            var tb = new TextBlock();
            tb.Text = i.ToString();
            tb.Margin = new System.Windows.Thickness(4, 0, 0, 0);
            this.cnt.Children.Add(tb);
            // The current page number is shown but gets no hand cursor and no click action.
            if (i != this.cell.MemberData.CurrentPage)
            {
              tb.Cursor = Cursors.Hand;
              tb.MouseLeftButtonUp += (a, b) =>
              {
                // tb is declared inside the loop, so each handler sends its own page number.
                Page.DoStringAction("page|" + tb.Text + "|" + this.cell.CellIndex.ToString(), this.cell);
              };
            }
          }
        }
        else
        {
          // The first-page and previous links appear only when the current page is not page 1, and
          // the previous target is computed at click time.
          if (this.cell.MemberData.CurrentPage != 1)
          {
            var tb = new TextBlock();
            tb.Text = "1";
            tb.Margin = new System.Windows.Thickness(4, 0, 0, 0);
            this.cnt.Children.Add(tb);
            tb.Cursor = Cursors.Hand;
            tb.MouseLeftButtonUp += (a, b) =>
            {
              Page.DoStringAction("page|" + (1).ToString() + "|" + this.cell.CellIndex.ToString(), this.cell);
            };
          
          
          tb = new TextBlock();
          tb.Text = "<<";
          tb.Margin = new System.Windows.Thickness(4, 0, 0, 0);
          this.cnt.Children.Add(tb);
          tb.Cursor = Cursors.Hand;
          tb.MouseLeftButtonUp += (a, b) =>
          {
            Page.DoStringAction("page|" + (this.cell.MemberData.CurrentPage - 1).ToString() + "|" + this.cell.CellIndex.ToString(), this.cell);
          };
          }
          var tb2 = new TextBox();
          tb2.Text = this.cell.MemberData.CurrentPage.ToString();
          tb2.Margin = new System.Windows.Thickness(4, 0, 0, 0);
          tb2.MinWidth = 25;
          this.cnt.Children.Add(tb2);

          // Only Enter submits; text that fails to parse or falls outside 1..pages is reset to the
          // current page and nothing is sent.
          tb2.KeyDown += (sender, e) =>
          {
            if (e.Key == Key.Enter)
            {
              int n = -1;
              try
              {
                n = int.Parse(tb2.Text);
              }
              catch
              {
                n = -1;
              }
              if ((n < 1) || (n > pages))
              {
                tb2.Text = this.cell.MemberData.CurrentPage.ToString();
                return;
              }
              Page.DoStringAction("page|" + n.ToString() + "|" + this.cell.CellIndex.ToString(), this.cell);
            }
          };

          // The next and last-page links are omitted when the current page is already the last
          // one.
          if (this.cell.MemberData.CurrentPage != pages)
          {
            var tb = new TextBlock();
            tb.Text = ">>";
            tb.Margin = new System.Windows.Thickness(4, 0, 0, 0);
            this.cnt.Children.Add(tb);
            tb.Cursor = Cursors.Hand;
            tb.MouseLeftButtonUp += (a, b) =>
            {
              Page.DoStringAction("page|" + (this.cell.MemberData.CurrentPage + 1).ToString() + "|" + this.cell.CellIndex.ToString(), this.cell);
            };

            tb = new TextBlock();
            tb.Text = pages.ToString();
            tb.Margin = new System.Windows.Thickness(4, 0, 0, 0);
            this.cnt.Children.Add(tb);
            tb.Cursor = Cursors.Hand;
            tb.MouseLeftButtonUp += (a, b) =>
            {
              Page.DoStringAction("page|" + pages.ToString() + "|" + this.cell.CellIndex.ToString(), this.cell);
            };
          }
        }
        // The label comes from the resource key "exprt_All", and the click sends "all" instead of
        // a page number.
        if (pages > 1)
        {
          var tb = new TextBlock();
          tb.Text = Page.GetResStr("exprt_All", "");
          tb.Margin = new System.Windows.Thickness(4, 0, 0, 0);
          this.cnt.Children.Add(tb);
          tb.Cursor = Cursors.Hand;
          tb.MouseLeftButtonUp += (a, b) =>
          {
            Page.DoStringAction("page|all|" + this.cell.CellIndex.ToString(), this.cell);
          };
        }
      }
    }
  }
}
