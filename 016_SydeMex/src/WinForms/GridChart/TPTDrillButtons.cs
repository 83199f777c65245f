/*
 * Base for a strip of drill buttons positioned relative to a parent glyph. The constructor starts
 * with no actions and empty bounds, then calls the abstract Init. A subclass's Init fills _Actions
 * with one rectangle per button, relative to the parent's top-left corner, and grows _Bounds to
 * fit. Actions hit-tests a chart point against those rectangles, and Draw paints each button's
 * image at the same parent offset. ItsDrillable reports whether Init added any button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	internal abstract class TPTDrillButtons<T> : TPTGlyphContainer
		where T : IPTPlacement
	{
		private T _DrillParent;
		protected TPossibleDrillActions _TPossibleDrillActions;

		protected abstract void Init();

		/// <summary>
		/// Maps each available drill action to its button rectangle, in coordinates relative to
		/// DrillParent's Left and Top.
		/// </summary>
		protected Dictionary<TPossibleDrillActions, Rectangle> _Actions;

		private TDrawData __DrawData = null;
		internal TDrawData DrawData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Created on first read with settings reset to transparent; subclasses may
				// overwrite its colours before drawing.
				if (__DrawData == null)
				{
					TSettings settings = new TSettings();
					settings.ResetToTransparent();
					__DrawData = new TDrawData(settings);
				}

				return __DrawData;
			}
		}

		public T DrillParent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._DrillParent; 
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TPTDrillButtons(SliceChart AChartGrid, T ADrillParent)
			: base(AChartGrid)
		{
			this._DrillParent = ADrillParent;
			this._TPossibleDrillActions = TPossibleDrillActions.esNone;
			this._Bounds = Rectangle.Empty;
			_Actions = new Dictionary<TPossibleDrillActions, Rectangle>();
			// Init runs before any derived constructor body, so it may use only DrillParent, the
			// fields set just above and the inherited Parent.
			this.Init();
		}

		public override int Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Bounds.Height;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				this._Bounds.Height = value;
			}
		}

		public override int Left
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Bounds.Left;
			}
		}

		public override int Top
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Bounds.Top;
			}
		}

		public override int Width
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Bounds.Width;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal set
			{
				this._Bounds.Width = value;
			}
		}

		public bool ItsDrillable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True when Init added at least one action; the factories return null otherwise.
				return _Actions.Count != 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual TPossibleDrillActions Actions(Point ALocation)
		{
			// Turns the chart point into parent-relative coordinates to match the stored
			// rectangles. Example: parent at (100, 40), click at (105, 45) gives (5, 5). A parent
			// drawn at further offsets takes them off first in its override.
			ALocation.X = ALocation.X - this.DrillParent.Left;
			ALocation.Y = ALocation.Y - this.DrillParent.Top;

			// The first rectangle containing the point wins. Init lays buttons side by side with a
			// 2-pixel gap, so they do not overlap.
			foreach (TPossibleDrillActions a in _Actions.Keys)
				if (this._Actions[a].Contains(ALocation))
					return a;

			return TPossibleDrillActions.esNone;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g, Rectangle Clip)
		{
			// The Clip argument is not used; each image is drawn at its stored rectangle shifted
			// by the parent's position, with no background.
			Point p = new Point(this.DrillParent.Left, this.DrillParent.Top);
			TOLAPGridBaseSettings bgs = this.Parent.Grid.OLAPGridSettingsGeneral;

			foreach (var kv in this._Actions)
			{
				Rectangle r = kv.Value;
				r.Offset(p.X, p.Y);

				Image e = bgs.GetDrillButtonImage(kv.Key);

				g.DrawImage(e, r.Location);
			}
		}
	}
}
