/*
 * Provides a panel for editing a gradient's colour stops: the gradient is painted across the top,
 * and a marker per stop sits along the bottom at Width times the stop's position. Mouse handlers
 * edit the shared FList, and the Gradient getter copies FList back into the gradient. Hovering
 * picks the stop under the cursor; a single left press starts a drag or, with Control, deletes the
 * stop; right click recolours it; a double click adds a stop. The smaller classes hold a
 * colour/position pair and wrap it for labels and list editors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace SydeMex.Common {
  internal class TGradPanel : Panel {
    private enum TMode {
      moFree,
      moMove
    }

    /// <summary>
    /// Default two-stop gradient, so an empty panel still shows black to white.
    /// </summary>
    private TGradientColor _Gradient = new TGradientColorMarginal( new Color[] { Color.Black, Color.White } );
    private List<TPair> FList = new List<TPair>();
    private Size MarkerSize = new Size( 6, 9 );
    private TMode FMode;
    internal List<TPair> List {
      get {
        return FList;
      }
    }

    /// <summary>
    /// The default constructor fills FList from the default gradient's pairs.
    /// </summary>
    public TGradPanel()
      : base() {
      FList.AddRange( _Gradient.GetPairList() );
    }

    public TGradPanel( TGradientColor AGradient )
      : this() {
      _Gradient = AGradient;
      FList.Clear();
      FList.AddRange( _Gradient.GetPairList() );
    }

    public TGradientColor Gradient {
      get {
        // Pushes any edits made through the mouse into the gradient before handing it out.
        _Gradient.LoadFrom( FList );
        return _Gradient;
      }
      set {
        _Gradient = value;
        FList.Clear();
        FList.AddRange( _Gradient.GetPairList() );
      }
    }

    protected override void OnPaint( PaintEventArgs e ) {
      base.OnPaint( e );
      var vDrawData = new TDrawData( new TSettings(), true ) {
        FillType = TFillType.gtToRight, Gradient = Gradient
      };
      // The gradient strip leaves two marker heights free at the bottom; with Height 60 it is 42
      // pixels tall.
      TDrawRouting.DrawBackground(
        e.Graphics,
        vDrawData,
        new Rectangle( 0, 0, Width, Height - MarkerSize.Height * 2 )
      );
      vDrawData.FillType = TFillType.gtUsual;

      // Markers are 6 by 9 and start 2 pixels below the strip, at Height minus 16.
      var r = new Rectangle( 0, Height - MarkerSize.Height * 2 + 2, MarkerSize.Width, MarkerSize.Height );
      vDrawData.BorderColor = Color.Black;

      foreach( TPair pair in FList ) {
        r.X = Convert.ToInt32( Width * pair.Position );
        vDrawData.FillType = TFillType.gtUsual;
        vDrawData.Rect = r;
        vDrawData.Background = pair.Color;

        // Matching is by position, not reference, so any stop at the hovered stop's position is
        // drawn as a bubble.
        if( LastPair != null && pair.Position == LastPair.Position ) {
          TDrawRouting.DrawBackground( e.Graphics, vDrawData, TMarkerType.Bubble );
        } else {
          TDrawRouting.DrawBackground( e.Graphics, vDrawData, TMarkerType.Diamond );
        }
      }
    }

    /// <summary>
    /// Returns the first stop whose pixel position lies within one marker width of X by
    /// TCommon.InLine; with Width 200, a stop at 0.5 sits at pixel 100 and is tested against 94 to
    /// 106.
    /// </summary>
    private TPair GetPairAt( int X ) {
      foreach( TPair pair in FList )
        if( TCommon.InLine( pair.Position * Width, X - MarkerSize.Width, X + MarkerSize.Width ) )
          return pair;
      return null;
    }

    protected override void OnMouseDown( MouseEventArgs e ) {
      base.OnMouseDown( e );
      switch( e.Clicks ) {
        case 1: {
          if(e.Button == MouseButtons.Left) {
            // Stops at exactly 0 or 1 can't be deleted or dragged, though right click can still
            // recolour them.
            if(CurrentPair != null && CurrentPair.Position != 0f && CurrentPair.Position != 1f)
            {
              if(ModifierKeys == Keys.Control) {
                FList.Remove(CurrentPair);
              } else {
                FMode = TMode.moMove;
              }
            }
            Invalidate();
          } else {
            if(e.Button == MouseButtons.Right && CurrentPair != null) {
              var color = CurrentPair.Color;
              DialogAll.ShowDialog(ref color);
              CurrentPair.Color = color;
              Invalidate();
            }
          }
        } break;
        case 2: {
          var color = Color.Red;
          DialogAll.ShowDialog( ref color );
          // Converts the click to a fraction of the width; X 50 on Width 200 gives 0.25.
          var pos = 1.0f * e.X / Width;
          FList.Add( new TPair( color, pos ) );
          Invalidate();
        } break;
      }
    }

    protected override void OnMouseUp( MouseEventArgs e ) {
      base.OnMouseUp( e );
      // Releasing the button ends any drag, and the stop must then be found again by hovering.
      FMode = TMode.moFree;
      CurrentPair = null;
    }

    internal TPair CurrentPair {
      get;
      private set;
    }

    internal TPair LastPair {
      get;
      private set;
    }

    protected override void OnMouseMove( MouseEventArgs e ) {
      base.OnMouseMove( e );
      // While dragging, the grabbed stop is kept even if the cursor moves off it.
      if( FMode != TMode.moMove )
        CurrentPair = GetPairAt( e.X );
      // Computed before LastPair is updated, so it is true only when the hovered stop changed to a
      // different, non-null one.
      var last = (object)LastPair != (object)CurrentPair && CurrentPair != null;
      if(!(CurrentPair == null || CurrentPair.Equals(LastPair))) {
        LastPair = CurrentPair;
      }

      if(last && OnPairChanged != null && LastPair != null)
        OnPairChanged( this, EventArgs.Empty );
      switch(FMode) {
        case TMode.moFree: {
          CurrentPair = GetPairAt( e.X );
        } break;
        case TMode.moMove: {
          if( CurrentPair != null )
             CurrentPair.Position = 1.0f*e.X/Width;
          Invalidate(); 
        } break;
      }
    }

    /// <summary>
    /// Raised from mouse move when a new stop becomes LastPair.
    /// </summary>
    public event EventHandler OnPairChanged;
  }

  internal class TGPGradientPair {
    public Color _Color;
    public float _Position;

    public override string ToString() {
      return String.Format( "Color={0} Position={1}", _Color, _Position );
    }
  }

  internal class TGPLabel {
    private TPanelTransparent FPanel;
    private TGPGradientPair FPair;
    public TGPGradientPair Pair {
      get {
        return FPair;
      }
    }

    /// <summary>
    /// Only the position is set; the pair's colour keeps its default.
    /// </summary>
    public TGPLabel( TPanelTransparent APPanel, float APos ) {
      FPanel = APPanel;
      FPair = new TGPGradientPair() { _Position = APos };
    }
  }

  /// <summary>
  /// The list text is the pair's ToString, taken when the item is made.
  /// </summary>
  internal class TListItemPair : TListItem<TGPGradientPair> {
    public TListItemPair( TGPGradientPair APair )
      : base( APair.ToString(), APair ) {
    }

    public override string ToString() {
      return Data.ToString();
    }
  }

  internal class TGPListEditor : TOIListEditor<TGPGradientPair> {
    public TGPListEditor()
      : base() {
    }

    /// <summary>
    /// Exposes the base editor's Add inside the assembly.
    /// </summary>
    internal void AddItem( TListItem AListItem ) {
      Add( AListItem );
    }
  }
}
