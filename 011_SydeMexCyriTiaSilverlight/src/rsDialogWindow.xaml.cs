using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Silverlight
  {
  /// <summary>
  /// Raises the OkClick event when the OK button is clicked in the dialog window.
  /// </summary>
  public partial class DialogWindow : ChildWindow
    {
    /// <summary>
    /// Used for resource strings and fonts.
    /// </summary>
    OLAPControl _page;

    /// <summary>
    /// Fonts are copied before InitializeComponent so the dialog matches the page's text styling.
    /// </summary>
    public DialogWindow(OLAPControl page)
      {
      _page = page;
      FontFamily = page.FontFamily;
      FontSize = page.FontSize;
      FontStretch = page.FontStretch;
      FontStyle = page.FontStyle;
      FontWeight = page.FontWeight;
      InitializeComponent();
      }

    /// <summary>
    /// Occurs when the OK button is clicked.
    /// </summary>
    public event EventHandler OkClick;

    /// <summary>
    /// Show the dialog window.
    /// </summary>
    /// <param name="title"> the title of the dialog window.</param>
    /// <param name="content">defines the content of the dialog.</param>
    public void Show(string title, FrameworkElement content)
      {
      cnt.Content = content;
      Title = title;
      btCancel.Content = _page.GetResStr("rsCancel");
      btOk.Content = _page.GetResStr("rsOk");
      Show();
      }
    /// <summary>
    /// Handles click on the OK button in the DialogWindow.
    /// </summary>
    /// <param name="sender"> Source of the event.</param>
    /// <param name="e">EventArgs that contains event data.</param>
    private void btOk_Click(object sender, RoutedEventArgs e)
      {
      // Setting DialogResult closes the ChildWindow; OkClick is raised only when the result stays
      // true.
      this.DialogResult = true;
      // warn subscribers
      if (OkClick != null)
        {
        if (this.DialogResult == true)
          {
          OkClick(this, new EventArgs());
          }
        }
      }
    /// <summary>
    /// Handles click on the Cancel button in the DialogWindow.
    /// </summary>
    /// <param name="sender"> Source of the event.</param>
    /// <param name="e">EventArgs that contains event data.</param>
    private void btCancel_Click(object sender, RoutedEventArgs e)
      {
      this.Close();
      }

    /// <summary>
    /// Content is released on close only when nobody listens to OkClick, so subscribers can still
    /// read the content after OK.
    /// </summary>
    protected override void OnClosed(EventArgs e)
      {
      base.OnClosed(e);
      if (OkClick == null)
        cnt.Content = null;

      }
    }
  }
