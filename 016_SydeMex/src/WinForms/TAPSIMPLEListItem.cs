/*
 * Presents one model object as a drawable, measurable entry of a TAPSIMPLEList. Its draw data is
 * built lazily from the grid's appearance settings. Building it also measures the text and sets
 * the item's minimum, recommended and actual sizes. A change to the grid's appearance only
 * discards the draw data, so the next access rebuilds it. Position setters raise a Resize event
 * unless BeginResize/EndResize brackets are open. Drawing runs through the list manager's overdraw
 * hooks, and Close detaches from the grid and releases the list and draw data.
 */
namespace SydeMex.WinForms
{
   using SydeMex.Common;
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;

   internal class TAPSIMPLEListItem : TViewModel<object>, IDescriptionable, IOLAPGridParent, IAPContainer, IPTPlacementGetSet, IMinSizeable,
                                      IDisposable, IEventCleaner, IAPDragItem, IAPDrag
   {
      #region Internal
      #region Внутренние переменные

      /// <summary>
      /// When true, CreateDrawData skips the font-based and MinSize height floors, so the height
      /// comes from MinSizeFULL alone.
      /// </summary>
      public bool Smallest { get; set; }

      protected TAPSIMPLEList _List;
      protected TDrawDataAdvanced _DrawData;
      internal Image _ImageDrawData;
      internal TDrawDataChangeAbleAdvanced _ddcaa;
      /// <summary>
      /// Text captured by React before the draw data is discarded; CreateDrawData prefers it over
      /// the model's DisplayName.
      /// </summary>
      private string _textStart;

      #endregion Внутренние переменные

      #region IMinSizeable

      Size IMinSizeable.MaxSize
      {
         get => _maxSize;
         set => _maxSize = value;
      }

      Size IMinSizeable.MinSize
      {
         get => _minSize;
         set => _minSize = value;
      }

      Size IAPContainer.RecomendedSize
      {
         get => _recomendedSize;
         // Setting the recommended size also overwrites DesiredSize, while setting DesiredSize
         // leaves the recommended size untouched.
         set
         {
            if (_recomendedSize == value)
            {
               return;
            }
            _recomendedSize = value;
            _desiredSize = value;
         }
      }

      public Size DesiredSize
      {
         get => _desiredSize;
         set
         {
            if (_desiredSize == value)
            {
               return;
            }
            _desiredSize = value;
         }
      }

      private Size _recomendedSize;
      private Size _desiredSize;
      private Size _minSize = Size.Empty;
      private Size _maxSize = Size.Empty;

      #endregion IMinSizeable

      #region IAPContainer

      /// <summary>
      /// Virtual so subclasses can draw with a different appearance element; CreateDrawData reads
      /// it each time it rebuilds.
      /// </summary>
      internal virtual ISettings Settings => _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotHierarchyItem];

      ISettings IAPContainer.Settings => Settings;

      TDrawDataAdvanced IAPContainer.DrawData => DrawData;

      void IAPContainer.Refresh()
      {
         _List.Refresh();
      }

      void IAPContainer.Invalidate()
      {
         // After Close, _List is null, so this early return keeps an invalidate request on a
         // disposed item from reaching the list.
         if (IsDisposed)
         {
            return;
         }

         IAPContainer acnt = this;
         _List.Invalidate(new Rectangle(acnt.Left, acnt.Top, acnt.Width, acnt.Height));
      }

      void IAPContainer.Invalidate(Rectangle ARect)
      {
         _List.Invalidate(ARect);
      }

      private event EventHandler InternalResize;

      event EventHandler IAPContainer.Resize
      {
         add => InternalResize += value;
         remove => InternalResize -= value;
      }

      private event PaintEventHandler InternalPaint;

      event PaintEventHandler IAPContainer.Paint
      {
         add { InternalPaint += value; }
         remove { InternalPaint -= value; }
      }

      #endregion IAPContainer

      #endregion Internal

      #region Properties

      #region BonusProperties

      /// <summary>
      /// Lazy accessor: any read of Top, Left, Width or Height after InvalidateDrawData triggers a
      /// full rebuild and re-measure through CreateDrawData.
      /// </summary>
      protected TDrawDataAdvanced DrawData
      {
         get
         {
            if (_DrawData == null)
            {
               CreateDrawData();
            }
            return _DrawData;
         }
      }

      #endregion BonusProperties

      #region Position

      public int Top
      {
         get => DrawData.Rect.Top;
         // Each position setter ignores an unchanged value, replaces the whole rectangle, raises
         // Resize (suppressed while a resize bracket is open) and then reports the property
         // change.
         set
         {
            if (Top == value)
            {
               return;
            }
            DrawData.Rect = new Rectangle(DrawData.Rect.X, value, DrawData.Rect.Width, DrawData.Rect.Height);
            RaiseResize();
            RaisePropertyChanged(nameof(Top));
         }
      }

      public int Left
      {
         get => DrawData.Rect.Left;
         set
         {
            if (Left == value)
            {
               return;
            }
            DrawData.Rect = new Rectangle(value, DrawData.Rect.Y, DrawData.Rect.Width, DrawData.Rect.Height);
            RaiseResize();
            RaisePropertyChanged(nameof(Left));
         }
      }

      public virtual int Width
      {
         get => DrawData.Rect.Width;
         set
         {
            if (Width == value)
            {
               return;
            }
            DrawData.Rect = new Rectangle(DrawData.Rect.X, DrawData.Rect.Y, value, DrawData.Rect.Height);
            RaiseResize();
            RaisePropertyChanged(nameof(Width));
         }
      }

      public virtual int Height
      {
         // Reads through DrawData, which rebuilds the draw data when it has been discarded.
         get => DrawData.Rect.Height;
         set
         {
            if (Height == value)
            {
               return;
            }
            DrawData.Rect = new Rectangle(DrawData.Rect.X, DrawData.Rect.Y, DrawData.Rect.Width, value);
            RaiseResize();
            RaisePropertyChanged(nameof(Height));
         }
      }

      #endregion Position

      /// <summary>
      /// Fires only when no resize bracket is open, so a batch of position changes inside
      /// BeginResize/EndResize produces one event from EndResize.
      /// </summary>
      private void RaiseResize()
      {
         if (InternalResize != null && _resizeCounter == 0)
         {
            InternalResize(this, EventArgs.Empty);
         }
      }
      #region IDescriptionable

      string IDescriptionable.DisplayName
      {
         get
         {
            // Used as the default text when draw data is built; a model that does not implement
            // IDescriptionable gives an empty caption.
            if (Model is IDescriptionable)
            {
               return ((IDescriptionable)Model).DisplayName;
            }
            return string.Empty;
         }
      }

      string IDescriptionable.UniqueName
      {
         get
         {
            if (Model is IDescriptionable)
            {
               return ((IDescriptionable)Model).UniqueName;
            }
            return string.Empty;
         }
      }

      string IDescriptionable.Description
      {
         get
         {
            if (Model is IDescriptionable)
            {
               return ((IDescriptionable)Model).Description;
            }
            return string.Empty;
         }
      }

      #endregion IDescriptionable

      #endregion Properties

      #region IMethods

      #region Базовые методы

      /// <summary>
      /// Loads ADrawDataChange into a change-able draw data object of the item's own, then
      /// subscribes to appearance changes; Close must remove that subscription.
      /// </summary>
      protected TAPSIMPLEListItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, object AData) : base(AData)
      {
         _List = AList;
         _ddcaa = new TDrawDataChangeAbleAdvanced(new TSettings());
         TDrawDataChangeAble.LoadToClone(this._ddcaa, ADrawDataChange);
         ((IOLAPGridParent)this).Grid.OLAPPivotAppearanceGeneral.OnChanged += React;
         _visible = true;
      }

      private void React(object a, EventArgs b)
      {
         // Only discards the draw data, keeping its text (a size legend's range is not the
         // model's name). The rebuild and re-measure happen on the next DrawData access.
         if (_DrawData != null)
         {
            // Text is saved only while draw data exists; if it was already discarded, the text
            // saved earlier stays in _textStart.
            _textStart = _DrawData.TextSTART;
         }
         InvalidateDrawData();
      }

      internal void InvalidateDrawData()
      {
         _DrawData = null;
      }

      /// <summary>
      /// Bracketed by the list's BeginLayout/EndLayout so the size changes below happen inside a
      /// list layout pass.
      /// </summary>
      protected virtual void CreateDrawData()
      {
         _List.BeginLayout();

         IAPContainer cnt = this;

         // _DrawData is assigned before the size setters below run, so their reads through
         // DrawData do not re-enter this method.
         _DrawData = TDrawDataAdvanced.Create(Settings);
         _DrawData.TextSTART = _textStart ?? cnt.DisplayName;
         // Measures against a very large rectangle rather than the item's current bounds, before
         // the minimum sizes are read.
         _DrawData.Rect = new Rectangle(0, 0, 32767, 32767);
         _DrawData.RefreshStringLimited();

         int w = 0;
         int h = Math.Max(0, _DrawData.MinSizeFULL.Height);
         h = Math.Max(h, _DrawData.MinSizeFULL.Height);
         // Example: MinSizeFULL height 18, font size 8 and Constraints.Vertical 4 give 8*2.25 =
         // 18, plus 4 = 22, so h = 22 unless MinSize height is larger; Convert.ToInt32 rounds half
         // to even, so size 10 gives 22.5 → 22.
         if (!Smallest)
         {
            h = Math.Max(h, Convert.ToInt32(_DrawData.Model.Font.Size * 2.25) + _DrawData.Constraints.Vertical);
            h = Math.Max(h, _DrawData.MinSize.Height);
         }
         // The minimum width is 0, so only height is constrained; the recommended width adds 4 to
         // the measured text width (100 → 104), and the actual width fills the list.
         cnt.MinSize = new Size(w, h);
         w = _DrawData.MinSizeFULL.Width + 4;
         cnt.RecomendedSize = new Size(w, h);
         cnt.Height = h;
         cnt.Width = _List.Width;

         _List.EndLayout();
      }

      /// <summary>
      /// True when the model, or the hierarchy TDragDroper.GetFromData gives for it, has a
      /// hierarchy filter or a level filter. Otherwise a member is mapped to the measure with its
      /// unique name. A measure counts as filtered when it has its own filter or is the grid's
      /// measure-visibility filter measure.
      /// </summary>
      protected bool IsDataFiltered
      {
         get
         {
            if (Model == null)
            {
               return false;
            }


            THierarchy h = Model as THierarchy;
            TDragDroper.GetFromData(Model, ref h);
            if (h != null)
            {
               return h.Filtered || h.FilteredByLevelFilters;
            }

            TMeasure m = Model as TMeasure;
            TMember member = Model as TMember;

            if (member != null)
            {
               m = member.FLevel.FMeasures.FGrid.Measures.Find(member.UniqueName);
            }

            if (m != null)
            {
               TMeasureFilter mf = ((TOLAPControlGeneral)m.Grid)._MeasureFilterVisiblity;
               // The cast to object makes this a reference comparison with the filter's measure.
               return m.Filter != null || (mf != null && (object)mf.Measure == m);
            }

            return false;
         }

      }

      /// <summary>
      /// Steps run in a fixed order: background, the manager's back overdraw, text refresh with
      /// wrapping turned off, the manager's last overdraw, text, then Paint subscribers. The saved
      /// rectangle is then put back, so changes made to Rect while drawing do not persist, and the
      /// change flags are reset.
      /// </summary>
      protected virtual void OnDraw(PaintEventArgs e)
      {
         Rectangle rect = DrawData.Rect;
         TDrawRouting.DrawBackground(e.Graphics, _DrawData);
         _List.Manager.OverDrawDataBack(e.Graphics, this, _DrawData);
         _DrawData.RefreshStringLimited();
         _DrawData.StringFormat.FormatFlags |= StringFormatFlags.NoWrap;
         _List.Manager.OverDrawDataLast(e.Graphics, this, _DrawData, null);
         // Text is skipped when the item is no wider than the font size in whole units, e.g. width
         // 9 with a 9-point font draws no text.
         if (rect.Width > Convert.ToInt32(_DrawData.Font.Size))
         {
            TDrawRouting.DrawTextImage(e.Graphics, _DrawData);
         }
         if (InternalPaint != null)
         {
            InternalPaint(this, e);
         }
         _DrawData.Rect = rect;
         _DrawData.ResetChanges();
      }

      /// <summary>
      /// The mouse handlers do nothing here; subclasses override the ones they need, and the
      /// IAPContainer APMouse* members forward to them.
      /// </summary>
      protected virtual void OnMouseMove(MouseEventArgs e)
      {
      }

      protected virtual void OnMouseDown(MouseEventArgs e)
      {
      }

      protected virtual void OnMouseUp(MouseEventArgs e)
      {
      }

      protected virtual void OnMouseLeave(EventArgs e)
      {
      }

      protected virtual void OnMouseWheel(MouseEventArgs e)
      {
      }

      TOLAPControlGeneral IOLAPGridParent.Grid { get { return _List.Grid; } }
      void IOLAPGridParent.Init(TOLAPControlGeneral AGrid)
      {
      }
      #endregion Базовые методы

      #region Drag&Drop

      Boolean IAPDragItem.DragAvaliable { get { return true; } }
      Object IAPDragItem.Data { get { return Model; } }
      DragDropEffects IAPDragItem.DoDragDrop(Object data, DragDropEffects allowedEffects)
      {
         return _List.DoDragDrop(data, allowedEffects);
      }

      IAPContainer IAPDrag.Sender { get { return this; } }
      /// <summary>
      /// A TDescription model always drags as a measure placement. Otherwise the list's panel type
      /// is tested against a fixed priority: column, row, series, list series, list-list series,
      /// measure, page. The first one TCommon.PresentParam reports present is returned, and with
      /// none the list's value is returned unchanged. For example, a type containing both pptRow
      /// and pptMeasure gives pptRow.
      /// </summary>
      TPivotPanelType IAPDrag.PanelType
      {
         get
         {
            IAPDragItem dragItem=_List;
            if (Model is TAPSIMPLEListHier.TDescription)
            {
               return TPivotPanelType.pptMeasurePlacement;
            }
            if (TCommon.PresentParam(dragItem.PanelType, TPivotPanelType.pptCol))
            {
               return TPivotPanelType.pptCol;
            }
            if (TCommon.PresentParam(dragItem.PanelType, TPivotPanelType.pptRow))
            {
               return TPivotPanelType.pptRow;
            }
            if (TCommon.PresentParam(dragItem.PanelType, TPivotPanelType.pptSeries))
            {
               return TPivotPanelType.pptSeries;
            }
            if (TCommon.PresentParam(dragItem.PanelType, TPivotPanelType.pptListSeries))
            {
               return TPivotPanelType.pptListSeries;
            }
            if (TCommon.PresentParam(dragItem.PanelType, TPivotPanelType.pptListListSeries))
            {
               return TPivotPanelType.pptListListSeries;
            }
            if (TCommon.PresentParam(dragItem.PanelType, TPivotPanelType.pptMeasure))
            {
               return TPivotPanelType.pptMeasure;
            }
            if (TCommon.PresentParam(dragItem.PanelType, TPivotPanelType.pptPage))
            {
               return TPivotPanelType.pptPage;
            }
            return dragItem.PanelType;
         }
      }

      #endregion Drag&Drop

      #region IAPContainer

      void IAPContainer.Draw(PaintEventArgs e)
      {
         OnDraw(e);
      }

      void IAPContainer.APMouseMove(MouseEventArgs e)
      {
         OnMouseMove(e);
      }

      void IAPContainer.APMouseDown(MouseEventArgs e)
      {
         OnMouseDown(e);
      }

      void IAPContainer.APMouseUp(MouseEventArgs e)
      {
         OnMouseUp(e);
      }

      void IAPContainer.APMouseLeave(EventArgs e)
      {
         OnMouseLeave(e);
      }

      void IAPContainer.APMouseWheel(MouseEventArgs e)
      {
         OnMouseWheel(e);
      }

      private Image _image;
      public Image Image { get => _image; set => _image = value; }

      /// <summary>
      /// The item has no child containers.
      /// </summary>
      IEnumerable<IAPContainer> IAPContainer.Items { get { return null; } }

      Image IAPContainer.Image
      {
         get
         {
            throw new Exception("The method or operation is not implemented.");
         }
         set
         {
            throw new Exception("The method or operation is not implemented.");
         }
      }

      /// <summary>
      /// Layout brackets on the item map onto the resize counter, so IAPContainer callers can batch
      /// size changes.
      /// </summary>
      void IAPContainer.BeginLayout()
      {
         BeginResize();
      }

      void IAPContainer.EndLayout()
      {
         EndResize();
      }

      public virtual void ClearEvents() { }

      private bool _visible;
      bool IAPContainer.Visible { get => _visible; set => _visible = value; }

      void IAPContainer.ClearEvents()
      {
         ClearEvents();
      }

      #endregion IAPContainer

      #region ResizeHelper

      /// <summary>
      /// Nesting depth of open resize brackets. Begin, Begin, End leaves 1 and raises nothing; the
      /// final End brings it to 0 and raises one Resize. Each BeginResize needs a matching
      /// EndResize or Resize stays suppressed.
      /// </summary>
      private int _resizeCounter;

      internal void BeginResize()
      {
         _resizeCounter++;
      }

      internal void EndResize()
      {
         if (--_resizeCounter == 0)
         {
            RaiseResize();
         }
      }

      public bool ResizeEnabled => _resizeCounter == 0;

      #endregion ResizeHelper

      #region IDisposable
      private Boolean _isDisposed;
      public Boolean IsDisposed { get { return _isDisposed; } }

      /// <summary>
      /// Order matters: the remover runs while the item is still intact. The grid is reached
      /// through _List, so _List is checked and kept until the unsubscribe is done, and that
      /// happens only while the grid is alive. IsDisposed is set last, which makes later Invalidate
      /// calls return early.
      /// </summary>
      protected virtual void Close()
      {
         _ddcaa = null;
         _ImageDrawData = null;
         if (_eventHandlerRemover != null)
         {
            _eventHandlerRemover(this);
         }
         IAPContainer acnt = this;
         if (_List != null && acnt.Grid != null && !acnt.Grid.IsDisposed && !acnt.Grid.IsDisposed2)
         {
            acnt.Grid.OLAPPivotAppearanceGeneral.OnChanged -= React;
         }
         acnt = null;
         if (_DrawData != null)
         {
            _DrawData.Dispose();
            _DrawData = null;
         }
         _List = null;
         CleanUp();
         _isDisposed = true;
      }

      public void Dispose()
      {
         Close();
      }

      #endregion IDisposable

      #region IEventCleaner

      /// <summary>
      /// Set from outside through IEventCleaner and invoked with this item as its argument during
      /// Close.
      /// </summary>
      private Action<Object> _eventHandlerRemover;
      Action<Object> IEventCleaner.EventHandlerRemover { get => _eventHandlerRemover; set => _eventHandlerRemover = value; }

      #endregion IEventCleaner

      #endregion IMethods
   }
}
