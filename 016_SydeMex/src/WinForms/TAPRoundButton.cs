/*
 * Draws a filter button inside a container, with one image for each of four states: filtered or
 * not, focused or not. SetState chooses the state. The State setter then takes the image from
 * ButtonImages when it has an entry, otherwise from the grid's general settings, sizes the button
 * to the configured filter size and repaints it. Top and Left are computed on every read, so the
 * button follows the container's draw data. A left mouse-up while focused raises OnMouseClick with
 * button-relative coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal class TAPRoundButton : IPTPlacementGetSet
	{
		private IAPContainer FAPContainer;
		private Image FImage;
		public bool Focused;
		private Rectangle FRectangle;
		/// <summary>
		/// Read and written only through HeightPlaced; Height and Bounds use the rectangle's height
		/// instead.
		/// </summary>
		private int FHeight;
		private TButtonState FState;
		/// <summary>
		/// Per-state image overrides that callers fill in; the map starts empty, so the settings
		/// images apply until entries are added.
		/// </summary>
		private Dictionary<TButtonState, Image> FButtonImages;

		public int HeightPlaced
		{
			get
			{
				return FHeight;
			}
			set
			{
				FHeight = value;
			}
		}

		public Dictionary<TButtonState, Image> ButtonImages
		{
			get
			{
				return FButtonImages;
			}
			set
			{
				FButtonImages = value;
			}
		}

		protected virtual TButtonState State
		{
			get
			{
				return FState;
			}
			set
			{
				FState = value;

				// An override entry wins even when its image is null; the size then stays
				// unchanged, but the area is still invalidated.
				if (FButtonImages.ContainsKey(FState))
				{
					FImage = FButtonImages[FState];
					if (FImage != null && FAPContainer.Grid != null)
						FRectangle.Size = FAPContainer.Grid.OLAPGridSettingsGeneral.ButtonFilterSize;
					FAPContainer.Invalidate(Bounds);
				}
				else
				{
					// Without a container, grid or settings, the image and size keep their
					// previous values and nothing repaints.
					if (FAPContainer != null && FAPContainer.Grid != null && FAPContainer.Grid.OLAPGridSettingsGeneral != null)
					{
						// bsUsial and any other state fall through to the not-filtered image.
						switch (FState)
						{
							case TButtonState.bsFocused:
								FImage = FAPContainer.Grid.OLAPGridSettingsGeneral.ButtonNotFilteredFocused;
								break;
							case TButtonState.bsFocusedFilter:
								FImage = FAPContainer.Grid.OLAPGridSettingsGeneral.ButtonFilteredFocused;
								break;
							case TButtonState.bsUsialFilter:
								FImage = FAPContainer.Grid.OLAPGridSettingsGeneral.ButtonFiltered;
								break;
							default:
								FImage = FAPContainer.Grid.OLAPGridSettingsGeneral.ButtonNotFiltered;
								break;
						}

						if (FImage != null)
							FRectangle.Size = FAPContainer.Grid.OLAPGridSettingsGeneral.ButtonFilterSize;
						FAPContainer.Invalidate(Bounds);
					}
				}
			}
		}

		public TAPRoundButton(IAPContainer AContainer)
			: base()
		{
			FAPContainer = AContainer;
			FAPContainer.Resize += new EventHandler(AAPContainerResize);

			FButtonImages = new Dictionary<TButtonState, Image>();

			Focused = false;
		}

		private void AAPContainerResize(object sender, EventArgs e)
		{
		}

		private void InternalDraw(object sender, PaintEventArgs e)
		{
		}

		internal void Draw(Graphics g, Rectangle ARect)
		{
			// Bounds is rebuilt from Left and Top on each read, so this check uses the container's
			// current layout.
			if (!Bounds.IntersectsWith(ARect))
				return;

			if (FImage == null)
				return;

			// Stretches the image into Bounds, whose size comes from ButtonFilterSize rather than
			// from the image.
			g.DrawImage(FImage, Bounds);
		}

		public int Top
		{
			get
			{
				Rectangle lp_rect = FAPContainer.DrawData.ContentRectangle;
				// Centers vertically: content height 20 and button height 16 give an offset of 2.
				int lp_center = (lp_rect.Height - Height) / 2;
				return lp_rect.Top + lp_center;
			}
			set
			{
				FRectangle.Y = value;
			}
		}

		public int Left
		{
			get
			{
				TDrawDataBase lp_ddb = FAPContainer.DrawData;
				Rectangle lp_Rect = lp_ddb.ContentRectangle;

				int lp_center = (lp_Rect.Height - Height) / 2;
				// The right inset is capped at 2; content height 24 with button height 16 gives 4,
				// reduced to 2.
				lp_center = Math.Min(lp_center, 2);

				if (FAPContainer is IAPDragItem)
				{
					THierarchy lp_h = ((IAPDragItem)FAPContainer).Data as THierarchy;
					if (lp_h == null)
					{
						TLevel lp_l = ((IAPDragItem)FAPContainer).Data as TLevel;
						if (lp_l != null)
						{
							lp_h = lp_l.Hierarchy;
						}
					}
					// Leaves room for a hierarchy close button: the button width plus 2, at least
					// 12; width 16 adds 18.
					if (lp_h != null && lp_h.Dimension != null && lp_h.Dimension.Grid != null && lp_h.Dimension.Grid.ShowHierarchyCloseButton)
					{
						/* +2 отступ. */
						lp_center += Math.Max(Width + 2, 12);
					}

					/* Обработка для меры */
					if (lp_h == null)
					{
						// Measures are checked only when the data is neither a hierarchy nor a
						// level; a member of measure type is resolved to its measure by unique
						// name through the grid.
						TMeasure lp_m = ((IAPDragItem)FAPContainer).Data as TMeasure;
						if (lp_m == null)
						{
							TMember lp_mem = ((IAPDragItem)FAPContainer).Data as TMember;
							if (lp_mem != null)
							{
								if (lp_mem.MemberType == TMemberType.mtMeasure)
								{
									if (lp_mem.Level != null && lp_mem.Level.Grid != null)
									{
										lp_m = lp_mem.Level.Grid.Measures.Find(lp_mem.UniqueName);
									}
								}
							}
						}

						if (lp_m != null && lp_m.Grid != null && lp_m.Grid.ShowMeasureCloseButton)
						{
							/* +2 отступ. */
							lp_center += Math.Max(Width + 2, 12);
						}
					}
				}
				// Right-aligns the button, e.g. right edge 200, right constraint 4, width 16 and
				// inset 2 give 178.
				return lp_ddb.Rect.Right - lp_ddb.Constraints.Right - Width - lp_center;
			}
			set
			{
				// Stored, but the getter ignores it and always computes the position.
				FRectangle.X = value;
			}
		}

		public int Width
		{
			get
			{
				return FRectangle.Width;
			}
			set
			{
				FRectangle.Width = value;
			}
		}

		public int Height
		{
			get
			{
				return FRectangle.Height;
			}
			set
			{
				FRectangle.Height = value;
			}
		}

		public Rectangle Bounds
		{
			get
			{
				return new Rectangle(Left, Top, Width, Height);
			}
		}

		internal void MouseMove(MouseEventArgs e)
		{
		}

		internal void MouseUp(MouseEventArgs e)
		{
			// The click fires only on a left release while in the unfiltered focused state.
			if (FOnMouseClick != null && e.Button == MouseButtons.Left && State == TButtonState.bsFocused)
			{
				// Converts the coordinates so they are relative to the button's top-left corner.
				MouseEventArgs lp_args = new MouseEventArgs(e.Button, e.Clicks, e.X - Left, e.Y - Top, e.Delta);
				FOnMouseClick(this, lp_args);
				// Drops back to the unfocused state, which also switches to the not-focused image.
				State = TButtonState.bsUsial;
			}
		}

		internal void MouseLeave(EventArgs e)
		{
			FAPContainer.Invalidate();
		}

		internal void MouseDown(MouseEventArgs e)
		{
			// Repaints the whole container on a left press over the focused button.
			if (FState == TButtonState.bsFocused && e.Button == MouseButtons.Left)
				FAPContainer.Invalidate();
		}

		private MouseEventHandler FOnMouseClick;

		public event MouseEventHandler OnMouseClick
		{
			add
			{
				FOnMouseClick = (MouseEventHandler)Delegate.Combine(FOnMouseClick, value);
			}
			remove
			{
				FOnMouseClick = (MouseEventHandler)Delegate.Remove(FOnMouseClick, value);
			}
		}

		internal void SetState(bool ADataFiltered, bool AFocused)
		{
			/* Данные в поле зафильтрованы или нет */
			if (ADataFiltered)
			{
				// Maps the two flags to the four states, e.g. filtered and not focused gives
				// bsUsialFilter.
				State = AFocused ? TButtonState.bsFocusedFilter : TButtonState.bsUsialFilter;
			}
			else
			{
				State = AFocused ? TButtonState.bsFocused : TButtonState.bsUsial;
			}
		}

		internal void Dispose()
		{
			FAPContainer = null;
		}
	}
}
