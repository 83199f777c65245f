/*
 * Lays out and draws drill-button images for a chart cell or an axis label, and maps a point back
 * to the button under it. The generic base keeps one rectangle per action, relative to the parent,
 * and calls the subclass Init from its constructor to fill and position them. TPTDrillCell takes
 * its actions from the cell's member or level interface and lines the buttons up horizontally
 * inside the cell padding. TPTDrillLabel always offers CollapseAll and Down, stacks them
 * vertically on a Y axis and horizontally otherwise, and draws them over a shadowed panel. Both
 * factories return null when no action was added.
 */
namespace SydeMex.WinForms.GridChart
{
	using System;
	using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using SydeMex.CommonChart;

    internal abstract class TPTDrillButtons<T> : TPTGlyphContainer where T : SydeMex.CommonChart.IPTPlacement
    {
        private T _DrillParent;

        /// <summary>
        /// Created on first use with transparent settings; TPTDrillLabel.Draw later overwrites its
        /// colours and shadow on every call.
        /// </summary>
        internal SydeMex.Common.TDrawData DrawData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_DrawData == null)
                {
                    Common.TSettings _Set = new SydeMex.Common.TSettings();
                    _Set.ResetToTransparent();
                    _DrawData = new SydeMex.Common.TDrawData(_Set);
                }

                return _DrawData;
            }
        }

        private SydeMex.Common.TDrawData _DrawData;
        
        protected SydeMex.Common.TPossibleDrillActions _TPossibleDrillActions;
        
        /// <summary>
        /// One rectangle per offered action, in coordinates relative to DrillParent. Init sets
        /// them, Actions hit-tests them and Draw offsets them by the parent's position.
        /// </summary>
        protected Dictionary<SydeMex.Common.TPossibleDrillActions, Rectangle> _Actions;
        
        protected abstract void Init();

        public T DrillParent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _DrillParent;
            }
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTDrillButtons(TChartsInternalGrid AChartGrid, T ADrillParent)
            : base(AChartGrid)
        {
            _DrillParent = ADrillParent;

            _TPossibleDrillActions = SydeMex.Common.TPossibleDrillActions.Nothing;
            
            _Bounds = Rectangle.Empty;
            
            _Actions = new Dictionary<SydeMex.Common.TPossibleDrillActions, Rectangle>();

            // Init is a virtual call from the base constructor, so it runs before the subclass
            // constructor body. It can rely only on _DrillParent, the empty _Bounds and the new
            // _Actions, which is why those are set first.
            Init();
        }

        /// <summary>
        /// Bounds width and height start at zero, and Init grows them as buttons are added.
        /// </summary>
        public override int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Bounds.Height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _Bounds.Height = value;
            }
        }

        public override int Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _Bounds.Left;
            }
        }

        public override int Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _Bounds.Top;
            }
        }

        public override int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Bounds.Width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set
            {
                _Bounds.Width = value;
            }
        }

        /// <summary>
        /// True when Init added at least one action; both factories return null otherwise.
        /// </summary>
        public bool ItsDrillable      
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Actions.Count != 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SydeMex.Common.TPossibleDrillActions Actions(Point ALocation)
        {
            // The point is converted to parent-relative coordinates to match the stored
            // rectangles. The first rectangle containing it wins. A parent drawn at further
            // offsets takes them off first in its override.
            ALocation.X -= DrillParent.Left;
            ALocation.Y -= DrillParent.Top;

            // Buttons are laid out in a row or column with 2 px gaps, so a point falls in at most
            // one rectangle.
            foreach (SydeMex.Common.TPossibleDrillActions key in this._Actions.Keys)
            {
                if (this._Actions[key].Contains(ALocation))
                {
                    return key;
                }
            }
            return SydeMex.Common.TPossibleDrillActions.Nothing;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g, Rectangle Clip)
        {
            IPTPlacement element = DrillParent;
            
            // Each stored rectangle is moved by the parent's Left and Top, and its image is drawn
            // at natural size at the resulting corner. The rectangle's size is not used for
            // drawing, and Clip is not consulted.
            Point pt = new Point(element.Left, DrillParent.Top);
            TOLAPGridBaseSettings AGridSettings = ((TOLAPControlGeneral)Parent.GridChart).OLAPGridSettingsGeneral;
            
            foreach (KeyValuePair<SydeMex.Common.TPossibleDrillActions, System.Drawing.Rectangle> pair in this._Actions)
            {               
                Rectangle rect = pair.Value;
                rect.Offset(pt.X, pt.Y);
                Image btnImage = AGridSettings.GetDrillButtonImage(pair.Key);
                g.DrawImage(btnImage, rect.Location);
            }
        }
    }

    internal class TPTDrillCell : TPTDrillButtons<TPTCell>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TPTDrillCell(TChartsInternalGrid AChartGrid, TPTCell ACell)
            : base(AChartGrid, ACell)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TPTDrillCell CreateDrillCell(TChartsInternalGrid AChartGrid, TPTCell ACell)
        {           
            TPTDrillCell btns = new TPTDrillCell(AChartGrid, ACell);

            if (btns.ItsDrillable)
            {
                return btns;
            }

            return null;            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Init()
        {
            // If the cell implements both interfaces, the level cell's actions replace the member
            // cell's.
            IMemberCell membercell = DrillParent.Cell as IMemberCell;
            ILevelCell levelcell = DrillParent.Cell as ILevelCell;

            SydeMex.Common.TPossibleDrillActions actions = SydeMex.Common.TPossibleDrillActions.Nothing;
            
            if (membercell != null)
            {
                actions = membercell.PossibleDrillActions;
            }
            
            if (levelcell != null)
            {
                actions = levelcell.PossibleDrillActions;
            }

            if (actions == SydeMex.Common.TPossibleDrillActions.Nothing)
            {
                return;
            }

            // Present actions are added in a fixed order: CollapseAll, ExpandAll, Down, Up.
            // _Actions is still empty here, so Add cannot meet a duplicate key.
            if (SydeMex.Common.TCommon.PresentParam(SydeMex.Common.TPossibleDrillActions.CollapseAll, actions))
            {
                _Actions.Add(SydeMex.Common.TPossibleDrillActions.CollapseAll, Rectangle.Empty);
            }

            if (SydeMex.Common.TCommon.PresentParam(SydeMex.Common.TPossibleDrillActions.ExpandAll, actions))
            {
                _Actions.Add(SydeMex.Common.TPossibleDrillActions.ExpandAll, Rectangle.Empty);
            }

            if (SydeMex.Common.TCommon.PresentParam(SydeMex.Common.TPossibleDrillActions.Down, actions))
            {
                _Actions.Add(SydeMex.Common.TPossibleDrillActions.Down, Rectangle.Empty);
            }
            if (SydeMex.Common.TCommon.PresentParam(SydeMex.Common.TPossibleDrillActions.Up, actions))
            {
                _Actions.Add(SydeMex.Common.TPossibleDrillActions.Up, Rectangle.Empty);
            }

            Padding constrains = DrillParent.DrawData.Constrains;

            TOLAPGridBaseSettings settings = base.Parent.Grid.OLAPGridSettingsGeneral;

            // Buttons start 2 px inside the cell's padding. Example: padding Left 3, Top 1 and two
            // 9 by 9 images give rectangles at (5,3) and (16,3), and bounds at (5,3) with width 22
            // and height 9.
            this._Bounds.X = constrains.Left + 2;
            this._Bounds.Y = constrains.Top + 2; 

            // Для инициализации координат
            Rectangle rect = new Rectangle(_Bounds.Location, settings.Collapsed.Size);

            // The keys are copied so the loop can assign new rectangles into the dictionary
            // without enumerating the collection it changes.
            List<SydeMex.Common.TPossibleDrillActions> lstKeys = new List<SydeMex.Common.TPossibleDrillActions>();

            lstKeys.AddRange(this._Actions.Keys);

            foreach (SydeMex.Common.TPossibleDrillActions key in lstKeys)
            {
                Image bmp = settings.GetDrillButtonImage(key);

                // The start size from Collapsed is replaced by each image's size. The next button
                // starts 2 px after this one, and the bounds height ends up as the last image's
                // height.
                rect.Size = bmp.Size;

                this._Actions[key] = rect;
                
                int Delta = rect.Width + 2;

                rect.X += Delta;

                _Bounds.Width += Delta;
                _Bounds.Height = bmp.Height;
            }
        }
    }

    internal class TPTDrillLabel : TPTDrillButtons<SydeMex.CommonChart.TChartLabel>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TPTDrillLabel(TChartsInternalGrid AChartGrid, SydeMex.CommonChart.TChartLabel ALabel)
            : base(AChartGrid, ALabel)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TPTDrillLabel CreateDrillCell(TChartsInternalGrid AChartGrid, SydeMex.CommonChart.TChartLabel ALabel)
        {            
            TPTDrillLabel btns = new TPTDrillLabel(AChartGrid, ALabel);
            if (btns.ItsDrillable)
            {
                return btns;
            }

            return null;


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Init()
        {
            object data = DrillParent.Data;

            // Label buttons are always CollapseAll and Down, so ItsDrillable is true and
            // CreateDrillCell returns the instance once Init completes.
            _Actions.Add(Common.TPossibleDrillActions.CollapseAll, Rectangle.Empty);            
            _Actions.Add(Common.TPossibleDrillActions.Down, Rectangle.Empty);

            TOLAPGridBaseSettings settings = base.Parent.Grid.OLAPGridSettingsGeneral;

            // A fixed 2 px offset from the label's corner, with no padding involved.
            this._Bounds.X = 2;
            this._Bounds.Y = 2;
            // Для инициализации координат
            Rectangle rect = new Rectangle(_Bounds.Location, settings.Collapsed.Size);

            List<SydeMex.Common.TPossibleDrillActions> lstKeys = new List<SydeMex.Common.TPossibleDrillActions>();

            lstKeys.AddRange(this._Actions.Keys);

            // On a Y axis the buttons stack downward: two 9 by 9 images give rectangles at (2,2)
            // and (2,13), a bounds height of 22 and a width of 9. On other axes they run rightward
            // the same way, with the roles of width and height swapped.
            if (DrillParent.Axis.Direction == TAxisDirection.AxisY)
            {

                foreach (SydeMex.Common.TPossibleDrillActions key in lstKeys)
                {
                    Image bmp = settings.GetDrillButtonImage(key);

                    rect.Size = bmp.Size;

                    this._Actions[key] = rect;

                    int Delta = rect.Height + 2;

                    rect.Y += Delta;

                    _Bounds.Height += Delta;
                    _Bounds.Width = bmp.Width;
                }
            }
            else
            {
                foreach (SydeMex.Common.TPossibleDrillActions key in lstKeys)
                {
                    Image bmp = settings.GetDrillButtonImage(key);

                    rect.Size = bmp.Size;

                    this._Actions[key] = rect;

                    int Delta = rect.Width + 2;

                    rect.X += Delta;

                    _Bounds.Width += Delta;
                    _Bounds.Height = bmp.Height;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override SydeMex.Common.TPossibleDrillActions Actions(Point ALocation)
        {
            // The buttons are drawn shifted by the axis and list-axis offsets as well (see Draw),
            // so those are taken off the point before the label-relative test.
            SydeMex.CommonChart.TPlotAxisBase axis = DrillParent.Axis;
            // Same sums that Draw adds, so hit-testing and drawing agree on where the buttons are.
            ALocation.X -= axis.Left + axis.ListAxis.Left;
            ALocation.Y -= axis.Top + axis.ListAxis.Top;
            return base.Actions(ALocation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g, Rectangle ARect)
        {
            // The clip is cleared so the buttons and their shadow can extend beyond the area being
            // painted, and the old clip is restored at the end.
            var oldClip = g.Clip;            
            g.ResetClip();
            SydeMex.CommonChart.TPlotAxisBase axis = DrillParent.Axis; 
            
            Point pt = Point.Empty;
            // The screen position adds the label's, the axis's and the list axis's offsets.
            pt.X = this.DrillParent.Left + axis.Left + axis.ListAxis.Left;
            pt.Y = this.DrillParent.Top + axis.Top + axis.ListAxis.Top;

            TOLAPChart grid = ((TOLAPChart)Parent.Grid);
            TOLAPGridBaseSettings settings = grid.OLAPGridSettingsGeneral; 
            TOLAPChartSettings cs = grid.OLAPChartSettings;
            
            Rectangle r = this.Bounds;
            r.Offset(pt.X, pt.Y);

            // The panel uses the Y axis background for both fill and border, and casts a 6 px
            // shadow offset by (5,4) that fades from the background to transparent. These settings
            // are rewritten into DrawData on each call.
            DrawData.Background = cs.AxisY.Background;
            DrawData.BorderColor = DrawData.Background;

            DrawData.FillType = SydeMex.Common.TFillType.StandartColorFill;

            DrawData.Shadow = new SydeMex.Common.TGradientColorMarginal();

            DrawData.Shadow.Colors = new Color[] { DrawData.Background, Color.Transparent };
            DrawData.Shadow.WidthUnit = SydeMex.Common.TWidthUnit.Pixel;
            DrawData.Shadow.WidthPixel = (6);
            DrawData.Shadow.Offset = new Point(5,4);

            SydeMex.Common.TDrawRouting.DrawBackground(g, DrawData, r);

            foreach (KeyValuePair<SydeMex.Common.TPossibleDrillActions, System.Drawing.Rectangle> pair in this._Actions)
            {                
                Rectangle rect = pair.Value;
                rect.Offset(pt.X, pt.Y);
                Image btnImage = settings.GetDrillButtonImage(pair.Key);
                g.DrawImage(btnImage, rect.Location);
            }

            g.Clip = oldClip;
        }   
    }
}
