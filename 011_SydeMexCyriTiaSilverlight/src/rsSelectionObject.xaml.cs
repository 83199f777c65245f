/*
 * A selection overlay tied to a TInternalGrid, whose background and border come from a
 * ClientAppearance or from two brush dependency properties. Setting Mode reapplies the grid's
 * current selection rectangle. A modifier other than None hides the background and passes the mode
 * to each selectable cell in the rectangle. None shows the background again and asks the grid to
 * restore its selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Silverlight
  {
  public partial class SelectionObject : UserControl
    {
    TInternalGrid grid;
    public SelectionObject(TInternalGrid g)
      {
      InitializeComponent();
      grid = g;
      }
    /// <summary>
    /// Only appearance values that are set are applied, so unset parts keep their current brushes.
    /// </summary>
    internal void ApplyAppearance(ClientAppearance a)
      {
      if (a.sBackground != null)
        LayoutRoot.Background = a.sBackground.GetBrush();
      if (!string.IsNullOrEmpty(a.sBorderBrush))
        LayoutRoot.BorderBrush = new SolidColorBrush(RadarUtils.ColorFromString(a.sBorderBrush));
      }
    #region Registration

    /// <summary>
    /// Registers a dependency property as backing store for the SelectionBackground property.
    /// </summary>
    public static readonly DependencyProperty SelectionBackgroundProperty =
        DependencyProperty.Register(
        "SelectionBackground",
        typeof(Brush),
        typeof(SelectionObject),
        new PropertyMetadata(SelectionObject.HeaderPropertiesChanged));

    /// <summary>
    /// Registers a dependency property as backing store for the SelectionBorderBrush property.
    /// </summary>
    public static readonly DependencyProperty SelectionBorderBrushProperty =
        DependencyProperty.Register(
        "SelectionBorderBrush",
        typeof(Brush),
        typeof(SelectionObject), 
        new PropertyMetadata(SelectionObject.HeaderPropertiesChanged));

    #endregion Registration

    #region Properties

    public Brush SelectionBackground
      {
      get { return (Brush)this.GetValue(SelectionBackgroundProperty); }
      set { SetValue(SelectionBackgroundProperty, value); }
      }
    public Brush SelectionBorderBrush
      {
      get { return (Brush)this.GetValue(SelectionBorderBrushProperty); }
      set { SetValue(SelectionBorderBrushProperty, value); }
      }
    ModifierKeys fMode;
    public ModifierKeys Mode
      {
      get { return fMode; }
      set
        {
        fMode = value;
        // Opacity is changed on the existing background brush, so LayoutRoot.Background must not
        // be null when Mode is set. The brush is visible only while no modifier is held.
        LayoutRoot.Background.Opacity = fMode == ModifierKeys.None ? 1 : 0;
        // Both branches are skipped when the grid has no selection (Rect.Empty).
        if (grid.Selection != System.Windows.Rect.Empty && fMode != ModifierKeys.None)
          ApplySelection();
        if (grid.Selection != System.Windows.Rect.Empty && fMode == ModifierKeys.None)
          grid.RestoreSelection();
        }
      }
    /// <summary>
    /// Visits every cell from the rounded Left up to, but not including, Right, and from Top up to,
    /// but not including, Bottom. For example, Left=1, Right=3, Top=0, Bottom=2 visits (1,0),
    /// (1,1), (2,0) and (2,1). Cells that are not ISelectable are skipped.
    /// </summary>
    public void ApplySelection()
      {
      ISelectable sel;
      int l =Convert.ToInt32(grid.Selection.Left);
      while (l< grid.Selection.Right)
        {
        int t= Convert.ToInt32(grid.Selection.Top);
        while (t<grid.Selection.Bottom)
          {
          sel = this.grid.data[l, t] as ISelectable;
          if (sel != null) sel.ApplySelection(Mode);
          t++;
          }
        l++;
        }
      }
    #endregion Properties
    #region Callbacks

    /// <summary>
    /// Handles changes to the selection design properties.
    /// </summary>
    /// <param name="d">Dependency object that changed.</param>
    /// <param name="e">Property changed event parameters.</param>
    private static void HeaderPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
      SelectionObject owner = (SelectionObject)d;


      // The LayoutRoot null check covers callbacks raised before InitializeComponent has assigned
      // the named element.
      if (e.Property == SelectionObject.SelectionBackgroundProperty &&
        owner.LayoutRoot != null)
        owner.LayoutRoot.Background = e.NewValue as Brush;


      if (e.Property == SelectionObject.SelectionBorderBrushProperty &&
        owner.LayoutRoot != null)
        owner.LayoutRoot.BorderBrush = e.NewValue as Brush;
      }
    #endregion Callbacks
    }
  }
