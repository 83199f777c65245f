/*
 * Paints backgrounds, borders, markers, shadows, inner light, sort arrows, and text with images
 * onto a GDI+ Graphics from the settings of an IDrawData. DrawBackground chooses between DrawRect
 * for square corners, DrawRadiusRectangle for rounded, diamond, bubble and None shapes, and
 * DrawMarker for outline markers. Each of these fills through DrawFillRegion, adds the shadow and
 * light effects, draws borders, and stores the shape's GraphicsPath back on the IDrawData. Text
 * and image placement comes from CalcEmptySizes; the rotated variants change the Graphics
 * transform and put the saved one back afterwards. The static FPath is shared by several methods,
 * so a path that GetRoundedGraphicsPath returns is overwritten by the next call that resets FPath.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Point = System.Drawing.Point;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
namespace SydeMex.Common {
	internal static class TDrawRouting {
		/// <summary>
		/// Scratch path reused by DrawSortedSymbol and GetRoundedGraphicsPath, which Reset it on
		/// each call; DrawMarker's DiamondBorder case replaces it with a different path object.
		/// </summary>
		private static GraphicsPath FPath;

		static TDrawRouting() {
			FPath = new GraphicsPath();
		}

		/// <summary>
		/// корректно для Dock = Fill
		/// </summary>
		public static void DrawSortedSymbol(Graphics g, Pen APen, Rectangle ARect, TValueSortingDirection Asort) {
			// Maps the value-sorting enum onto TSortingDirection; a value other than ascending or
			// descending draws nothing, and null is passed for ADraw, which the other overload
			// does not read.
			switch(Asort) {
				case TValueSortingDirection.sdAscending:
					DrawSortedSymbol(g,APen,ARect,TSortingDirection.sdAscending, null);
					break;
				case TValueSortingDirection.sdDescending:
					DrawSortedSymbol(g,APen,ARect,TSortingDirection.sdDescending, null);
					break;
			}
		}
		//корректно для Dock = Fill
		public static void DrawSortedSymbol(Graphics g, Pen APen,Rectangle ARect, TSortingDirection Asort, IDrawData ADraw) {
			// Clears whatever figure the shared path held from the previous call before the
			// triangle is added.
			FPath.Reset();
			switch(Asort){
				case TSortingDirection.sdAscending:
					// Base along the bottom edge with the apex at the top middle; for rect
					// (0,0,10,8) the points are (0,8), (5,0), (10,8), with the midpoint found by
					// integer division.
					FPath.AddLines(new[] { new Point(ARect.Left, ARect.Bottom), new Point((ARect.Right + ARect.Left)/2, ARect.Top), new Point(ARect.Right, ARect.Bottom) });
					g.FillPath(DrawCaches.GetBrush(APen.Color), FPath);
					break;
				case TSortingDirection.sdNone:
					// ARect is a struct copy, so this only shrinks the local value: a 10x8 rect at
					// (0,0) becomes a 6x4 square marker at (2,2).
					ARect.Inflate(-2,-2);
					g.FillRectangle(DrawCaches.GetBrush(APen.Color), ARect);
					break;
				case TSortingDirection.sdDescending:
					// Mirror of ascending: the base lies on the top edge and the apex at the
					// bottom middle.
					FPath.AddLines(new[] { new Point(ARect.Left, ARect.Top), new Point((ARect.Right + ARect.Left)/2, ARect.Bottom), new Point(ARect.Right, ARect.Top) });
					g.FillPath(DrawCaches.GetBrush(APen.Color),FPath);
					break;
			}
		}
		// рисует рамку из линий
		static void DrawBorder3DRect(Graphics g, Rectangle Rect, TLines3D l3d) {
			// A null line set means no 3D border at all.
			if(l3d==null) return;
			Rectangle R = Rect;
			// Lines start one pixel inside Rect, so the outermost pixel row stays free.
			R.Inflate(-1,-1);
			// Per-side arrays are used only when All is null; otherwise All draws whole nested
			// rectangles.
			if(l3d.All == null) {
				// Index i is the inset in pixels, and the loop runs inner to outer. With Left =
				// {A, B}, B is drawn at R.Left+1 from Top+1 to Bottom-1, then A at R.Left. A
				// Transparent entry skips its line but keeps its inset.
				if(l3d.Left != null)
					for(int i = l3d.Left.Length - 1; i >= 0; i--)
						if(l3d.Left[i] != Color.Transparent)
							g.DrawLine(DrawCaches.GetPen(l3d.Left[i]), R.Left + i, R.Top + i, R.Left + i, R.Bottom - i);
				if(l3d.Top != null)
					for(int i = l3d.Top.Length - 1; i >= 0; i--)
						if(l3d.Top[i] != Color.Transparent)
							g.DrawLine(DrawCaches.GetPen(l3d.Top[i]), R.Left + i, R.Top + i, R.Right - i, R.Top + i);
				if(l3d.Right != null)
					for(int i = l3d.Right.Length - 1; i >= 0; i--)
						if(l3d.Right[i] != Color.Transparent)
							g.DrawLine(DrawCaches.GetPen(l3d.Right[i]), R.Right - i, R.Top + i, R.Right - i, R.Bottom - i);
				if(l3d.Bottom != null)
					for(int i = l3d.Bottom.Length - 1; i >= 0; i--)
						if(l3d.Bottom[i] != Color.Transparent)
							g.DrawLine(DrawCaches.GetPen(l3d.Bottom[i]), R.Left + i, R.Bottom - i, R.Right - i, R.Bottom - i);
			}
			else {
				// Here All[last] is drawn outermost and All[0] innermost. The inset advances only
				// after a drawn color, so Transparent entries leave no gap, unlike the per-side
				// arrays.
				for(int i = l3d.All.Length - 1; i >= 0; i--) {
					if(l3d.All[i] != Color.Transparent) {
						g.DrawRectangle(DrawCaches.GetPen(l3d.All[i]), R);
						R.Inflate(-1,-1);
					}
				}
			}
		}
		private static void DrawClipperBorder3DRect(Graphics g, Rectangle Rect, Region ARegion, TLines3D l3d) {
			// Saves the caller's clip, limits the border to ARegion (for example a rounded shape),
			// and puts the saved clip back.
			Region reg = g.Clip;
			g.Clip = ARegion;
			DrawBorder3DRect(g,Rect,l3d);
			g.Clip = reg;
		}



		// создает пути
		public static GraphicsPath GetRoundedGraphicsPath(Rectangle ARect, TRadiuses ARS) {
			// Radii that do not fit are zeroed on ARS itself for the duration of the build; these
			// saved values are written back before return.
			int savedLeftTop = ARS.LeftTop, savedRightTop = ARS.RightTop;
			int savedLeftBottom = ARS.LeftBottom, savedRightBottom = ARS.RightBottom;
			// If two radii on one side add up to at least that side's length, both of its corners
			// become square. For width 10 with LeftTop 6 and RightTop 5, 11 >= 10, so both top
			// corners are square. A corner cleared by an earlier check adds zero to the later
			// sums.
			if(ARS.LeftTop + ARS.RightTop >= ARect.Width) {
				ARS.LeftTop = 0;
				ARS.RightTop = 0;
			}
			if(ARS.LeftBottom + ARS.RightBottom >= ARect.Width) {
				ARS.LeftBottom = 0;
				ARS.RightBottom = 0;
			}
			if(ARS.LeftBottom + ARS.LeftTop >= ARect.Height) {
				ARS.LeftTop = 0;
				ARS.LeftBottom = 0;
			}
			if(ARS.RightBottom + ARS.RightTop >= ARect.Height) {
				ARS.RightBottom = 0;
				ARS.RightTop = 0;
			}
			// d holds the current corner's diameter; it is recomputed before each arc.
			int d = 0;
			TCornersRound Ar = ARS.CornersRound;
			FPath.Reset();

			Rectangle R = new Rectangle(ARect.Location, new Size(d, d));
			// A corner is rounded only when its flag is set in CornersRound; otherwise its radius
			// is ignored and the edges meet at the exact corner point.
			bool LB = (Ar & TCornersRound.crLeftBottom) == TCornersRound.crLeftBottom;
			bool LT = (Ar & TCornersRound.crLeftTop) == TCornersRound.crLeftTop;
			bool RT = (Ar & TCornersRound.crRightTop) == TCornersRound.crRightTop;
			bool RB = (Ar & TCornersRound.crRightBottom) == TCornersRound.crRightBottom;
			Point Left = ARect.Location;
			Point Right = ARect.Location;


			// The arc's bounding square has side 2*radius at the rect's top-left corner, and it
			// sweeps from 180 to 270 degrees (left to top).
			d = 2 * ARS.LeftTop;
			R.Width = d;
			R.Height = d;
			if(LT) {
				FPath.AddArc(R, 180, 90);
				// When the corner is rounded, the top edge starts where the arc ends.
				Left.X += d;
			}

			Right.X = (RT) ? ARect.Right - ARS.
			RightTop : ARect.Right;


			// The figure is traced clockwise: top edge, top-right arc, right edge, bottom-right
			// arc, bottom edge, bottom-left arc, left edge. Consecutive segments join into one
			// figure.
			FPath.AddLine(Left, Right);


			d = 2 * ARS.RightTop;
			R.Width = d;
			R.Height = d;
			if(RT) {
				// R.Y is still ARect.Top from its construction, so only X has to move for the
				// top-right arc.
				R.X = ARect.Right - d;
				FPath.AddArc(R, 270, 90);
			}




			// The right edge runs from below the top-right arc to above the bottom-right arc, or
			// corner to corner when those are square.
			Left.X = ARect.Right;
			Left.Y = (RT) ? ARect.Top + ARS.RightTop : ARect.Top;

			Right.X = ARect.Right;
			Right.Y = (RB) ? ARect.Bottom - ARS.RightBottom : ARect.Bottom;
			FPath.AddLine(Left, Right);

			d = 2 * ARS.RightBottom;
			R.Width = d;
			R.Height = d;
			if(RB) {
				R.X = ARect.Right - d;
				R.Y = ARect.Bottom - d;
				FPath.AddArc(R, 0, 90);
			}




			Left.Y = ARect.Bottom;
			Left.X = (RB) ? ARect.Right - ARS.RightBottom : ARect.Right;

			Right.Y = ARect.Bottom;
			Right.X = (LB) ? ARect.Left + ARS.LeftBottom : ARect.Left;
			FPath.AddLine(Left, Right);


			d = 2 * ARS.LeftBottom;
			R.Width = d;
			R.Height = d;
			if(LB) {
				R.X = ARect.Left;
				R.Y = ARect.Bottom - d;
				FPath.AddArc(R, 90, 90);
			}


			Left.X = ARect.Left;
			Left.Y = (LB) ? ARect.Bottom - ARS.LeftBottom : ARect.Bottom;

			Right.X = ARect.Left;
			Right.Y = (LT) ? ARect.Top + ARS.LeftTop : ARect.Top;
			FPath.AddLine(Left, Right);

			// Puts back the radii that the fit checks may have zeroed.
			ARS.LeftTop = savedLeftTop;
			ARS.RightTop = savedRightTop;
			ARS.LeftBottom = savedLeftBottom;
			ARS.RightBottom = savedRightBottom;
			// The shared FPath itself is returned, and the next call resets it; use
			// GetRoundedGraphicsPathNew to keep a path.
			return FPath;
		}
		public static GraphicsPath GetRoundedGraphicsPathNew(Rectangle ARect, TRadiuses ARS) {
			// The clone is independent of FPath and belongs to the caller, who should dispose it.
			return (GraphicsPath)GetRoundedGraphicsPath(ARect, ARS).Clone();
		}

		/// <summary>
		/// Builds a new path for the marker kind; kinds without a case here, such as None, return
		/// an empty path.
		/// </summary>
		public static GraphicsPath GetGraphicsPath(Rectangle ARect,TRadiuses ARS, TMarkerType markerType) {
			GraphicsPath GP = new GraphicsPath();
			switch(markerType) {
				case TMarkerType.Square: { GP = GetRoundedGraphicsPathNew(ARect,ARS); break; }
				case TMarkerType.Bubble: {
					GP.AddEllipse(ARect);
					break;
				}
				case TMarkerType.Diamond: {
					// The rect is moved right by half its width and up by (sqrt2-1)/2 of its
					// height, then rotated 45 degrees about its new corner. For 20x20 at (0,0) the
					// corner is (10,-4), and the vertices become (10,-4), (24.14,10.14),
					// (10,24.28), (-4.14,10.14): a diamond centred on the original rect.
					ARect.Location = new Point(ARect.X + ARect.Width/2, ARect.Y - Convert.ToInt32((Math.Sqrt(2) - 1)/2*ARect.Height));
					GP = GetGraphicsPath(ARect, ARS, TMarkerType.Square);
					Matrix M = new Matrix();
					PointF[] P = new PointF[GP.PointCount];
					PointF[] P1 = GP.PathPoints;
					// Rotation is about the shifted location, the diamond's top vertex, so the
					// rounded corners rotate with the square.
					M.RotateAt(45, ARect.Location);
					GP.Transform(M);
					break;
				}
				case TMarkerType.Bagel: { GP.AddEllipse(ARect); break; }
			}
			return GP;
		}
		/// <summary>
		/// Fills gp according to FillType. The gradient bounds are grown by one pixel on each side
		/// so the gradient ends fall just outside the path, and nothing is drawn when
		/// TCommon.Invalide rejects the size.
		/// </summary>
		public static void DrawFillRegion(Graphics g, IDrawData ADraw, Region ARegion, GraphicsPath gp) {
			LinearGradientBrush LB;
			RectangleF RectF = gp.GetBounds();
			RectF.Offset(-1,-1);
			RectF.Size = new SizeF(RectF.Width + 2, RectF.Height + 2);
			if(TCommon.Invalide(RectF.Size.ToSize())) return;
			switch(ADraw.FillType) {
				case TFillType.gtToBottom: {
					// The two start colors are placeholders; InterpolationColors replaces them
					// with the multi-stop blend built from Gradient.Data and Positions.
					LB = new LinearGradientBrush(RectF, Color.Transparent, Color.Transparent, LinearGradientMode.Vertical);
					LB.InterpolationColors = TGradientColor.ColorBlend(ADraw.Gradient.Data, ADraw.Gradient.Positions);
					g.FillPath(LB, gp);
					LB.Dispose();
					break;
				}
				case TFillType.gtToRight: {
					// Continuous mode is a smooth horizontal gradient; with fewer than two
					// positions the method returns without filling.
					if(ADraw.Gradient.GradientType == TGradientType.Continuous) {
						LB = new LinearGradientBrush(RectF, ADraw.Gradient.From, ADraw.Gradient.Colors[ADraw.Gradient.Colors.Length - 1], LinearGradientMode.Horizontal);
						if(ADraw.Gradient.Positions.Length < 2) {
							return;
						}
						LB.InterpolationColors = TGradientColor.ColorBlend(ADraw.Gradient.Data, ADraw.Gradient.Positions);
						g.FillPath(LB, gp);

						LB.Dispose();
					}
					else {
						// Stepped mode fills solid bands clipped to ARegion. Band i spans
						// Positions[i] to Positions[i+1] of the width in Colors[i]. With Positions
						// {0, 0.5} and width 100, Colors[0] covers 0..50 and the tail block below
						// paints 50..100 in Colors[1].
						g.Clip = ARegion;
						for(int i = 0; i < ADraw.Gradient.Positions.Length - 1; i++) {
							RectangleF R1 = new RectangleF(RectF.X + ADraw.Gradient.Positions[i] * RectF.Width, RectF.Y,
							                               (ADraw.Gradient.Positions[i + 1] - ADraw.Gradient.Positions[i]) * RectF.Width, RectF.Height);
							g.FillRectangle(new SolidBrush(ADraw.Gradient.Colors[i]), R1);
						}
						if(ADraw.Gradient.Positions.Length > 1 && ADraw.Gradient.Positions[ADraw.Gradient.Positions.Length - 1] < 1) {
							int i = ADraw.Gradient.Positions.Length - 1;
							RectangleF R1 = new RectangleF(RectF.X + ADraw.Gradient.Positions[i] * RectF.Width, RectF.Y,
							                               (1f - ADraw.Gradient.Positions[i]) * RectF.Width, RectF.Height);
							g.FillRectangle(new SolidBrush(ADraw.Gradient.Colors[i]), R1);
						}
						// A single position paints the whole width in Colors[0].
						if(ADraw.Gradient.Positions.Length == 1) {
							RectangleF R1 = new RectangleF(RectF.X + 0 * RectF.Width, RectF.Y,
							                               RectF.Width, RectF.Height);
							g.FillRectangle(new SolidBrush(ADraw.Gradient.Colors[0]), R1);
						}
						g.ResetClip();
					}
					break;
				}
				case TFillType.gtCenterToEdge: {

					// Radial fill: From sits at the centre of the bounds and To along the path
					// outline.
					PathGradientBrush P = new PathGradientBrush(gp);
					P.InterpolationColors = TGradientColor.ColorBlend(ADraw.Gradient.Data, ADraw.Gradient.Positions);
					P.CenterColor = ADraw.Gradient.From;
					P.SurroundColors = new[] { ADraw.Gradient.To };
					P.CenterPoint = TCommon.CenterPoint(RectF);
					g.FillPath(P, gp);
					P.Dispose();

					break;
				}
				default: {
					// Any other fill type paints Background solid over the whole region.
					g.FillRegion(DrawCaches.GetBrush(ADraw.Background), ARegion);
					break;
				}
			}
		}
		/// <summary>
		/// Draws a plain rectangle with square corners: outer margin, fill, effects, then the flat
		/// and 3D borders.
		/// </summary>
		private static void DrawRect(Graphics g, IDrawData ADraw) {
			if(TCommon.Invalide(ADraw.Rect.Size)) return;

			Rectangle R1 = ADraw.Rect;
			Rectangle R = ADraw.Rect;
			// FReg covers the full rect before Decreases and serves both as the paint clip and as
			// the base of the outer margin.
			using(Region FReg = new Region(R1)) {
				// R1 and R start equal after Decreases; R1 is used for borders, and R is enlarged
				// below for the shadow and outer light.
				R1 = TCommon.RectDecrease(R1, ADraw.Decreases);
				R = TCommon.RectDecrease(R, ADraw.Decreases);

				GraphicsPath FPath = new GraphicsPath();
				// For R1 (0,0,10,10) the interior becomes (1,1,8,8) and then (1,1,9,9). That fills
				// the pixels from 1 to 9, exactly between the lines DrawRectangle puts at 0 and
				// 10.
				Rectangle interior = R1;
				interior.Inflate(-1,-1);//в 3Д рамку входит в область прямоугольника
				interior.Width += 1;//для заполнения внутренности
				interior.Height += 1;
				// R grows by 1 like interior, so the shadow and outer-light rect lines up with the
				// filled interior.
				R.Width += 1;
				R.Height += 1;
				if(interior.Width != 0 && interior.Height != 0) FPath.AddRectangle(interior);
				// The fill path is stored on ADraw so later code can reuse the painted shape.
				ADraw.GraphicsPath = FPath;
				using(Region reg = new Region(interior)) {
					Region Clip = null;
					// When ClipInPaint is set, all painting is confined to the full rect, and the
					// previous clip is kept so it can be restored.
					if(ADraw.ClipInPaint) {
						Clip = g.Clip;
						g.Clip = FReg;
					}
					// A non-transparent Outer paints the margin between the full rect and the
					// decreased one.
					if(ADraw.Outer.A != 0) {
						FReg.Exclude(R1);
						g.FillRegion(DrawCaches.GetBrush(ADraw.Outer), FReg);
					}

					DrawFillRegion(g, ADraw, reg, FPath);
					// Effects are drawn only for non-empty gradients and always as square shapes
					// with zero radii.
					if(!TGradientColorMarginal.IsNullOrEmpty(ADraw.Shadow)) DrawShadow(g,ADraw.Shadow,R, new TRadiuses(0), TMarkerType.Square);
					if(!TGradientColorMarginal.IsNullOrEmpty(ADraw.OutingLight)) DrawLightOut(g, ADraw.OutingLight,R, new TRadiuses(0), TMarkerType.Square);
					if(!TGradientColorMarginal.IsNullOrEmpty(ADraw.InnerLight)) DrawLightInner(g, ADraw.InnerLight, interior, new TRadiuses(0), TMarkerType.Square);

					if(ADraw.ClipInPaint) {
						if(Clip == null) g.ResetClip();
						else g.Clip = Clip;
					}
					// Borders are drawn last so they sit over the fill and the effects.
					if(!TCommon.IsEmpty(ADraw.BorderColor)) g.DrawRectangle(DrawCaches.GetPen(ADraw.BorderColor), R1);
					DrawBorder3DRect(g,R1,ADraw.Lines3D);

				}
			}
		}

		/// <summary>
		/// Draws rounded, diamond, bubble or None shapes; null Radiuses is treated as all zero.
		/// </summary>
		private static void DrawRadiusRectangle(Graphics g, IDrawData ADraw, TMarkerType markerType) {
			Rectangle R1 = ADraw.Rect;
			TRadiuses radius = new TRadiuses(0);
			using (Region FReg = new Region(R1)) {
				// Decreases are applied before the size check, so margins that consume the whole
				// rect draw nothing.
				if (ADraw.Radiuses != null) radius = ADraw.Radiuses;
				R1 = TCommon.RectDecrease(R1, ADraw.Decreases);
				if (TCommon.Invalide(R1.Size)) return;

				if (ADraw.ClipInPaint) {
					Rectangle R = R1;
					R.Inflate(-1, -1);//в 3Д рамку входит в область прямоугольника
					// A path left on ADraw from an earlier paint is disposed before being
					// replaced.
					if (ADraw.GraphicsPath != null) {
						ADraw.GraphicsPath.Dispose();
						ADraw.GraphicsPath = null;
					}
					if (!TCommon.Invalide(R.Size)) ADraw.GraphicsPath = GetRoundedGraphicsPathNew(R, radius);
				}
				// For TMarkerType.None this path is empty, so the fill and outline paint nothing.
				GraphicsPath GP = GetGraphicsPath(R1, radius, markerType);

				// The stored path is a clone, so it does not share state with GP.
				GraphicsPath grap = (GraphicsPath)GP.Clone();
				ADraw.GraphicsPath = grap;
				using (Region reg = new Region(GP)) {

				if (ADraw.Outer.A != 0) {
					// The margin outside the shape but inside the full rect is painted with Outer.
					FReg.Exclude(reg);
					g.FillRegion(DrawCaches.GetBrush(ADraw.Outer), FReg);
				}
				// The shadow and the lights receive the same radii and marker type, so they follow
				// the shape's outline.
				DrawFillRegion(g, ADraw, new Region(GP), GP);
				if (!TGradientColorMarginal.IsNullOrEmpty(ADraw.Shadow)) DrawShadow(g, ADraw.Shadow, R1, radius, markerType);
				if (!TGradientColorMarginal.IsNullOrEmpty(ADraw.OutingLight)) DrawLightOut(g, ADraw.OutingLight, R1, radius, markerType);
				if (!TGradientColorMarginal.IsNullOrEmpty(ADraw.InnerLight)) DrawLightInner(g, ADraw.InnerLight, R1, radius, markerType);
				// The 3D lines are clipped to the shape region so rounded corners cut them off.
				DrawClipperBorder3DRect(g, R1, reg, ADraw.Lines3D);
				g.DrawPath(DrawCaches.GetPen(ADraw.BorderColor), grap);
				// Leaves the Graphics with no clip at all.
				g.ResetClip();

				}
			}
		}

		/// <summary>
		/// Copies each corner radius from reg into Areg, using Dflt wherever reg has zero. For reg
		/// LT=0 and RT=5 with Dflt 3, Areg gets LT=3 and RT=5; CornersRound is not touched.
		/// </summary>
		private static void UnionTRadiuses(TRadiuses Areg, TRadiuses reg, int Dflt) {
			if(reg.LeftBottom == 0) Areg.LeftBottom = Dflt;
			else Areg.LeftBottom = reg.LeftBottom;
			if(reg.RightBottom == 0) Areg.RightBottom = Dflt;
			else Areg.RightBottom = reg.RightBottom;
			if(reg.LeftTop == 0) Areg.LeftTop = Dflt;
			else Areg.LeftTop = reg.LeftTop;
			if(reg.RightTop == 0) Areg.RightTop = Dflt;
			else Areg.RightTop = reg.RightTop;
		}
		/// <summary>
		/// Draws an offset shadow outside the shape; an empty Rect or a null shadow draws nothing.
		/// </summary>
		public static void DrawShadow(Graphics g, TGradientColorMarginal Shadow, Rectangle Rect, TRadiuses radius,TMarkerType markerType) {
			if(Rect.IsEmpty) return;
			if(Shadow == null) return;
			TGradientColorMarginal Shaddow = Shadow;
			Shaddow.Offset = Shadow.Offset;
			// With a zero offset the shadow is handed to DrawLightOut.
			if(Shaddow.Offset.X == 0 && Shaddow.Offset.Y == 0) {
				DrawLightOut(g, Shadow, Rect, radius, markerType);
				return;
			}

			Rectangle _Rect = Rect;
			int lightWidth = 0;
			// The shadow width is either absolute pixels or a fraction of the shorter side; 0.1 on
			// a 100x40 rect gives 4.
			if(Shaddow.Absolute) {
				lightWidth = Shaddow.WidthPixel;
			}
			else {
				lightWidth = Convert.ToInt32(Shaddow.PerGradientWidth * Math.Min(_Rect.Width, _Rect.Height));
			}
			Rectangle R1 = Rect;
			Rectangle R2 = Rect;
			// R2 is the rect grown by the shadow width on every side.
			R2.Inflate(lightWidth,lightWidth);
			// For a 100x40 rect with width 4: R2 is 108x48, Max is 54, and D = 48*54/8 = 324
			// (integer maths). Offset (3,4) gives Distance 5, so fs = 1-5/324, about 0.985. A zero
			// width leaves D at 0, so any offset returns with no shadow.
			int Max = Convert.ToInt32(0.5 * Math.Max(R2.Width,R2.Height));
			float Distance = (float)Math.Sqrt(Shaddow.Offset.X * Shaddow.Offset.X + Shaddow.Offset.Y * Shaddow.Offset.Y);
			float D = 0f;
			if(R2.Height != R1.Height) {
				D = (R2.Height * Max / (R2.Height - R1.Height));
			}
			if(Distance > D) return;
			float fs = 0;
			if(D != 0) fs = 1 - (Distance / D);
			SizeF SZ = new SizeF(fs * R2.Width, fs * R2.Height);
			Point p4 = TCommon.CenterPoint(R1);
			p4.Offset(Shaddow.Offset);
			Point p2 = new Point(Convert.ToInt32(p4.X - SZ.Width / 2), Convert.ToInt32(p4.Y - SZ.Height / 2));
			RectangleF R3 = new RectangleF(p2, SZ);
			RectangleF newR = R3;
			if(lightWidth > Math.Min(newR.Width, newR.Height)) {
				newR.Inflate(-lightWidth, -lightWidth);
			}
			GraphicsPath Light1 = new GraphicsPath();
			GraphicsPath Light2 = new GraphicsPath();
			GraphicsPath Light3 = new GraphicsPath();
			GraphicsPath Light4 = new GraphicsPath();
			TRadiuses reg = new TRadiuses(0);
			TRadiuses newReg = new TRadiuses(0);
			// Except for bubbles, zero radii become min(3, half the shadow rect's shorter side)
			// for the gradient outline.
			if(markerType != TMarkerType.Bubble) {
				UnionTRadiuses(reg, radius, Convert.ToInt32(Math.Min(3.0d, 0.5 * Math.Min(R3.Width, R3.Height))));
			}
			// Light1 is the object itself; newLight1 and Light2 are the shadow rect with the
			// original radii and with the substituted radii.
			Light1 = GetGraphicsPath(_Rect, radius, markerType);
			GraphicsPath newLight1 = GetGraphicsPath(TCommon.ToRectangle(R3), radius,markerType);
			Light2 = GetGraphicsPath(TCommon.ToRectangle(R3), reg, markerType);
			// This leaves only the corner slivers that the substituted radii cut off, outside the
			// object, painted in the last shadow color.
			Region Reg = new Region(newLight1);
			Reg.Exclude(Light2);
			Reg.Exclude(Light1);
			g.FillRegion(new SolidBrush(Shaddow.Data[Shaddow.Data.Length - 1]), Reg);
			// The gradient runs from the last Data color at the shadow centre outward through the
			// blend from AssignToPathColorBlendInvert.
			if(Light2.GetBounds().IsEmpty==false) {
				using(PathGradientBrush Brush = new PathGradientBrush(Light2)) {
					Brush.CenterPoint = TCommon.CenterPoint(R3);
					Brush.CenterColor = Shaddow.Data[Shaddow.Data.Length - 1];
					ColorBlend CB = new ColorBlend();
					Shaddow.AssignToPathColorBlendInvert(CB);
					Brush.InterpolationColors = CB;
					// The focus scales keep the core solid up to lightWidth from the edge; for R3
					// width 106.3 and lightWidth 4, the X scale is 1-8/106.3, about 0.925.
					Brush.FocusScales = new PointF(Math.Max(0f, 1 - (2 * lightWidth) / R3.Width), Math.Max(0f, 1 - (2 * lightWidth) / R3.Height));
					Region Reg2 = new Region(Light2);
					// Removing the object's own shape leaves the shadow visible only around it.
					Reg2.Exclude(Light1);
					g.FillRegion(Brush, Reg2);
				}
			}
		}
		/// <summary>
		/// Paints a light band along the inside of the shape; a zero-sized rect or a None marker
		/// draws nothing.
		/// </summary>
		public static void DrawLightInner(Graphics g, TGradientColorMarginal InnerLight, Rectangle Rect, TRadiuses radius, TMarkerType markerType) {
			if(Rect.Width == 0 || Rect.Height == 0 || markerType == TMarkerType.None) return;
			TGradientColorMarginal Light = InnerLight;
			Light.Offset = InnerLight.Offset;
			int lightWidth = 0;
			// Absolute widths are capped at half the shorter side; for a 40x20 rect, WidthPixel 15
			// becomes 10. A fraction such as 0.25 gives 0.25*20 = 5.
			if(Light.Absolute) {
				if(Light.WidthPixel < 0.5 * Math.Min(Rect.Width, Rect.Height)) {
					lightWidth = Light.WidthPixel;
				}
				else {
					lightWidth = Convert.ToInt32(0.5* Math.Min(Rect.Width, Rect.Height));
				}
			}
			else {
				if(Light.PerGradientWidth <= 1)
					lightWidth = Convert.ToInt32(Light.PerGradientWidth * Math.Min(Rect.Width, Rect.Height));
				else lightWidth = Convert.ToInt32(0.5 * Math.Min(Rect.Width, Rect.Height));
			}

			// The gradient centre is the rect centre moved by the light's Offset.
			Point p = TCommon.CenterPoint(Rect);
			p.Offset(Light.Offset);

			Rectangle R1 =new Rectangle();
			// The inner area is the rect shrunk by lightWidth on each side. For 40x20 with width 5
			// it is 30x10, so FocusScales = (0.75, 0.5); a zero dimension gives focus (0,0).
			Size sZ = new Size(Math.Max(0, Rect.Width - 2 * lightWidth), Math.Max(0, Rect.Height - 2 * lightWidth));
			if(sZ.Width != 0 && sZ.Height != 0) {
				Point p2 = new Point(Math.Max(0,Convert.ToInt32(p.X - sZ.Width * (p.X - Rect.Left) / Rect.Width)),
				                     Math.Max(0, Convert.ToInt32(p.Y - sZ.Height * (p.Y - Rect.Top) / Rect.Height)));
				R1 = new Rectangle(p2, sZ);
			}
			PointF FocusScales = new PointF((float)R1.Width / Rect.Width, (float)R1.Height / Rect.Height);
			//корректировка углов
			TRadiuses reg = new TRadiuses(0), newReg = new TRadiuses(0);
			// Except for bubbles, zero radii become lightWidth/2 (integer division), so the light
			// band gets rounded inner corners.
			if(markerType != TMarkerType.Bubble) {
				UnionTRadiuses(newReg, radius, Convert.ToInt32(lightWidth / 2));
				UnionTRadiuses(reg, radius, Convert.ToInt32(lightWidth / 2));
			}
			GraphicsPath Light1 = new GraphicsPath(), Light2 = new GraphicsPath(), Light3 = new GraphicsPath();
			R1 = new Rectangle(0, 0, 0, 0);
			Light1 = GetGraphicsPath(R1, reg, markerType);
			if(0.5 * Math.Min(R1.Width, R1.Height) <= reg.RightTop) Light1.Reset();
			// The corner areas where the substituted radii round off the original outline are
			// painted solid in Data[0].
			GraphicsPath newLight1 = GetGraphicsPath(Rect, radius, markerType);
			Light2 = GetGraphicsPath(Rect, newReg, markerType);
			Region Reg = new Region(newLight1);
			Reg.Exclude(Light2);
			g.FillRegion(new SolidBrush(Light.Data[0]), Reg);
			if(lightWidth>=Convert.ToInt32(0.5* Math.Min(Rect.Width,Rect.Height))) Light1.Reset();

			// An empty outline path leaves nothing to shade.
			if(Light2 == null || Light2.PointCount == 0) return;
			// The path gradient is centred at p, with FocusScales so that the blend from
			// AssignToPathColorBlend forms a band about lightWidth wide.
			using(PathGradientBrush Brush = new PathGradientBrush(Light2)) {
				ColorBlend CB = new ColorBlend();

				Light.AssignToPathColorBlend(CB);
				Brush.InterpolationColors = CB;
				Brush.CenterPoint = p;
				Brush.FocusScales = FocusScales;
				Region Reg2 = new Region(Light2);
				Reg2.Exclude(Light1);
				g.FillRegion(Brush, Reg2);
			}
		}
		public static void DrawLightOut(Graphics g, TGradientColorMarginal OutLight, Rectangle Rect, TRadiuses radius, TMarkerType markerType) {

		}
		/// <summary>
		/// Defaults to a square marker.
		/// </summary>
		public static void DrawBackground(Graphics g, IDrawData DrawBack) {
			DrawBackground(g,DrawBack, TMarkerType.Square);
		}
		/// <summary>
		/// Writes rect into DrawBack.Rect, so the caller's object keeps the new bounds after the
		/// call.
		/// </summary>
		public static void DrawBackground(Graphics g, IDrawData DrawBack, Rectangle rect) {
			DrawBack.Rect = rect;
			DrawBackground(g,DrawBack);
		}
		public static void DrawBackground(Graphics g, IDrawData DrawBack, Rectangle rect, TMarkerType marker) {
			DrawBack.Rect = rect;
			DrawBackground(g, DrawBack, marker);
		}
		public static void DrawBackground(Graphics g, IDrawData DrawBack, TMarkerType markerType) {
			// Only square markers with non-null Radiuses set to crNone take the simpler DrawRect
			// path; null Radiuses goes to DrawRadiusRectangle with zero radii.
			if(DrawBack.Radiuses != null && DrawBack.Radiuses.CornersRound == TCornersRound.crNone&&markerType==TMarkerType.Square) {
				DrawRect(g,DrawBack);
				return;
			}

			// Filled shapes go through DrawRadiusRectangle; every other marker kind is drawn as an
			// outline.
			if(markerType == TMarkerType.Diamond || markerType == TMarkerType.Square || markerType == TMarkerType.Bubble ||markerType==TMarkerType.None) {
				DrawRadiusRectangle(g, DrawBack,markerType);
			}
			else {
				DrawMarker(g, DrawBack, markerType);
			}
		}
		/// <summary>
		/// Outline markers use a pen of Background color and BorderWidth. A fresh path on DrawBack
		/// records the marker's area; for Cross and CrossBuck it is the whole rect, and kinds
		/// without a case leave it empty.
		/// </summary>
		private static void DrawMarker(Graphics g, IDrawData DrawBack, TMarkerType markerType) {
			DrawBack.GraphicsPath = new GraphicsPath();
			Pen p=new Pen(DrawBack.Background, DrawBack.BorderWidth);
			TRectUsial RUs = new TRectUsial(DrawBack.Rect);
			SmoothingMode prevSmoothingMode = g.SmoothingMode;
			// HighQuality smoothing anti-aliases the diagonal and curved strokes; the caller's
			// mode is restored at the end.
			g.SmoothingMode = SmoothingMode.HighQuality;
			switch(markerType){
				case TMarkerType.Bagel:{
					g.DrawEllipse(p, DrawBack.Rect);
					DrawBack.GraphicsPath.AddEllipse(DrawBack.Rect);
					break;
				}
				case TMarkerType.Cross:{
					g.DrawLine(p, new Point(RUs.Left, RUs.CenterVert), new Point(RUs.Right, RUs.CenterVert));
					g.DrawLine(p, new Point(RUs.CenterHorz, RUs.Top), new Point(RUs.CenterHorz, RUs.Bottom));
					DrawBack.GraphicsPath.AddRectangle(DrawBack.Rect);
					break;
				}
				case TMarkerType.CrossBuck:{
					g.DrawLine(p, RUs.LTCorner, RUs.RBCorner);
					g.DrawLine(p, RUs.LBCorner, RUs.RTCorner);
					DrawBack.GraphicsPath.AddRectangle(DrawBack.Rect);
					break;
				}
				case TMarkerType.DiamondBorder:{
					Rectangle r=DrawBack.Rect;
					// Same diamond construction as GetGraphicsPath, but the result is assigned to
					// the shared FPath field.
					r.Location = new Point(r.X + RUs.Width/2, r.Y - Convert.ToInt32((Math.Sqrt(2) - 1)/2*r.Height));
					FPath = GetGraphicsPath(r, new TRadiuses(0), TMarkerType.Square);
					Matrix M = new Matrix();
					PointF[] P = new PointF[FPath.PointCount];
					PointF[] P1 = FPath.PathPoints;
					M.RotateAt(45, r.Location);
					FPath.Transform(M);
					g.DrawPath(p,FPath);
					// connect false keeps the diamond as its own figure in the recorded path.
					DrawBack.GraphicsPath.AddPath(FPath, false);
					break;
				}
				case TMarkerType.DownTriangle:{
					//пл д, ниже пр в
					Point[] P = new[] { RUs.LTCorner, RUs.RTCorner, RUs.BCenter };
					g.DrawPolygon(p, P);
					DrawBack.GraphicsPath.AddPolygon(P);
					break;
				}
				case TMarkerType.LeftTriangle:{
					//пр в, ниже л с
					Point[] P = new[] { RUs.LCenter, RUs.RTCorner, RUs.RBCorner };
					g.DrawPolygon(p, P);
					DrawBack.GraphicsPath.AddPolygon(P);
					break;
				}
				case TMarkerType.RightTriangle:{
					//пл в, левее пр ц
					Point[] P = new[] { RUs.LTCorner, RUs.RCenter, RUs.LBCorner };
					g.DrawPolygon(p, P);
					DrawBack.GraphicsPath.AddPolygon(P);
					break;
				}
				case TMarkerType.SquareBorder:{
					g.DrawRectangle(p, DrawBack.Rect);
					DrawBack.GraphicsPath.AddRectangle(DrawBack.Rect);
					break;
				}
				case TMarkerType.UpTriangle:{
					//пр н, выше л в
					Point[] P = new[] { RUs.TCenter, RUs.RBCorner, RUs.LBCorner };
					g.DrawPolygon(p, P);
					DrawBack.GraphicsPath.AddPolygon(P);
					break;
				}
				case TMarkerType.UpTriangle90: {
					Point[] P = new[] { RUs.LBCorner, RUs.RTCorner, RUs.RBCorner };
					//пр с, ниже л в
					g.DrawPolygon(p, new[] { RUs.LBCorner, RUs.RTCorner, RUs.RBCorner });
					DrawBack.GraphicsPath.AddPolygon(P);
					break;
				}
				case TMarkerType.DownTriangle90:{
					//пл с, выше пр в
					Point[] P = new[] { RUs.LTCorner, RUs.RBCorner, RUs.LBCorner };
					g.DrawPolygon(p, P);
					DrawBack.GraphicsPath.AddPolygon(P);
					break;
				}
				case TMarkerType.Arc:{
					// GDI+ angles run clockwise from the positive x-axis, so 0 to 180 is the lower
					// half of the ellipse.
					g.DrawPie(p, DrawBack.Rect, 0, 180);
					DrawBack.GraphicsPath.AddPie(DrawBack.Rect, 0, 180);
					break;
				}
			}
			g.SmoothingMode = prevSmoothingMode;


		}
		private static TRectUsial CheckTRectUsial(ref TRectUsial r, System.Drawing.StringFormat f) {
			return r;
		}
		/// <summary>
		/// Lays out the text and image inside ContentRectangle and returns their separate
		/// rectangles.
		/// </summary>
		private static void CalcEmptySizes(IDrawData ADraw, out Rectangle ARect, out Rectangle AImageRect) {
			Rectangle rc = ADraw.ContentRectangle;
			TRectUsial R = new TRectUsial(rc);
			Size S = ADraw.StringLimit;
			Size Size = S;

			// Without an image the block fills the content rect. With one, the text limit is
			// clamped to the content and combined with the image; for text 80x16 and an image
			// 16x16 stacked on top, the block is 80 wide and 16+16+2 = 34 tall, including a
			// 2-pixel gap.
			if(ADraw.Image == null) Size = R.RectSharp.Size;
			else {
				Size.Width = Math.Min(Size.Width, R.Width);
				Size.Height = Math.Min(Size.Height, R.Height);
				Size SI = ADraw.Image.Size;
				switch(ADraw.ImagePosition) {
					case TImagePosition.ipTopOnText:
					case TImagePosition.ipBottomOnText: {
						Size.Width = Math.Max(Size.Width, SI.Width);
						Size.Height = S.Height + SI.Height + 2;
						break;
					}
					case TImagePosition.ipLeftOnText:
					case TImagePosition.ipRightOnText: {
						Size.Height = Math.Max(Size.Height, SI.Height);
						Size.Width = S.Width + SI.Width + 2;
						break;
					}
					case TImagePosition.ipUnderText: {
						Size.Width = Math.Max(Size.Width, SI.Width);
						Size.Height = Math.Max(Size.Height, SI.Height);
						break;
					}
				}
			}
			//выравнивание по горизонтали
			switch(ADraw.AlignText) {
				// Horizontal alignment; Center moves right by half the slack only when there is
				// slack, so content 200 wide with a block 80 wide shifts by 60.
				case StringAlignment.Near: {
					R.Right = R.Left + Size.Width;
					break;
				}
				case StringAlignment.Center: {
					if(R.Width > Size.Width) R.Left += (R.Width - Size.Width) / 2;
					R.Right = R.Left + Size.Width;
					break;
				}
				case StringAlignment.Far: {
					R.Left = R.Right - Size.Width;
					break;
				}
			}
			//выравнивание по вертикали
			switch(ADraw.AlignLine) {
				// Vertical alignment; Far places the top S.Height, the text limit height, above
				// the bottom.
				case StringAlignment.Near: {
					R.Bottom = R.Top + Size.Height;
					break;
				}
				case StringAlignment.Center: {
					R.Top = R.Top + (R.Height - Size.Height) / 2;
					R.Bottom = R.Top + Size.Height;
					break;
				}
				case StringAlignment.Far: {
					R.Top = R.Bottom - S.Height;
					break;
				}
			}
			// TRectUsial is copied by value here, so RIm and RTx can be cut independently from R.
			TRectUsial RIm = R;
			TRectUsial RTx = R;
			// The image takes a strip on the chosen side and the text keeps the rest; ipUnderText
			// lets both use the whole block.
			if(ADraw.Image != null) {
				//прямоугольники под вывод картинки
				Size SI = ADraw.Image.Size;
				bool Width = false;
				bool Height = false;
				switch(ADraw.ImagePosition) {
					case TImagePosition.ipBottomOnText: {
						RIm.Top = R.Bottom - SI.Height;
						RTx.Bottom -= SI.Height;
						Height = true;
						break;
					}
					case TImagePosition.ipTopOnText: {
						RIm.Bottom = R.Top + SI.Height;
						RTx.Top += SI.Height;
						Height = true;
						break;
					}
					case TImagePosition.ipLeftOnText: {
						RIm.Right = R.Left + SI.Width;
						RTx.Left += SI.Width;
						Width = true;
						break;
					}
					case TImagePosition.ipRightOnText: {
						RIm.Left = R.Right - SI.Width;
						RTx.Right -= SI.Width;
						Width = true;
						break;
					}
					case TImagePosition.ipUnderText: {
						Width = Height = true;
						break;
					}
				}
				// Stacked layout: a narrower image is centred horizontally; otherwise the text is
				// centred at its limit width S.Width.
				if(Height) {	//выравниваем по горизонтали
					if(SI.Width < RTx.Width) {
						RIm.Left = R.Left + (R.Width - SI.Width) / 2;
						RIm.Right = RIm.Left + SI.Width;
					}
					else {
						RTx.Left = R.Left + (R.Width - S.Width) / 2;
						RTx.Right = RTx.Left + S.Width;
					}
				}
				// Side-by-side layout: the image is centred vertically, and if it is not shorter
				// than the text area the text is also centred at height S.Height.
				if(Width) {	//выравниваем по вертикали
					if(SI.Height < RTx.Height) {
						RIm.Top = R.Top + (R.Height - SI.Height) / 2;
						RIm.Bottom = RIm.Top + SI.Height;
					}
					else {
						RTx.Top = R.Top + (R.Height - S.Height) / 2;
						RTx.Bottom = RTx.Top + S.Height;
						RIm.Top = R.Top + (R.Height - SI.Height) / 2;
						RIm.Bottom = RIm.Top + SI.Height;
					}
				}
			}
			// The text's right edge is kept inside the content rect and never left of its own left
			// edge, so the width stays at zero or more.
			RTx.Right = Math.Min(RTx.Right, rc.Right);
			RTx.Right = Math.Max(RTx.Right, RTx.Left);
			ARect = RTx.RectSharp;
			AImageRect = RIm.RectSharp;
		}
		/// <summary>
		/// The string is drawn into the layout rect with the format's Model, which controls
		/// wrapping and trimming.
		/// </summary>
		private static void DrawClippedText(Graphics g, IDrawData ADraw, Rectangle ARect) {
			g.DrawString(ADraw.DrawingText, ADraw.Font, DrawCaches.GetBrush(ADraw.ForeColor), ARect, ADraw.StringFormat.Model);
		}
		private static void DrawClippedImage(Graphics g, IDrawData ADraw, Rectangle ARect) {
			g.DrawImage(ADraw.Image, ARect);
		}
		public static void DrawTextImage(Graphics g, IDrawData ADraw) {
			DrawTextImage(g, ADraw, null);
		}
		public static void DrawTextImage(Graphics g, IDrawData ADraw, ImageAttributes attr) {
			Rectangle r_Text = new Rectangle();
			Rectangle R_image = new Rectangle();
			CalcEmptySizes(ADraw, out r_Text, out R_image);

			if(ADraw.Image != null) {
				// A stretched image is scaled to the whole ADraw.Rect and ignores the computed
				// image rect.
				if(ADraw.ImageStretch) {
					DrawClippedImage(g, ADraw, ADraw.Rect);
				}
				else {
					// Without attributes the image is drawn at its natural size; with them, the
					// full source is mapped onto a rect of the same size so only the attributes
					// change its look.
					if(attr == null) {
						g.DrawImage(ADraw.Image, R_image.Location);
					} else {
						g.DrawImage(ADraw.Image, new Rectangle(R_image.Location,ADraw.Image.Size), 
						            0,0,ADraw.Image.Width,ADraw.Image.Height,
						            GraphicsUnit.Pixel, 
						            attr
						           );
					}

				}
			}
			// Text is drawn after the image, so it lies on top where they overlap.
			if(ADraw.DrawingText != null && ADraw.DrawingText.Length > 0) DrawClippedText(g, ADraw, r_Text);

		}
		/// <summary>
		/// Направление текста слева направо, по направлению движения часовой стрелки, против направления движения часовой стрелки
		/// </summary>
		internal static void DrawTextImageByDirection(Graphics g, IDrawData ADrawData, TTextDirection ADirection) {
			// Only the horizontal direction draws the image as well; the rotated directions draw
			// text only.
			if(ADirection == TTextDirection.Horizontal) { DrawTextImage(g, ADrawData); return; }
			Rectangle Rect = ADrawData.ContentRectangle;
			StringFormat SF = ADrawData.StringFormat.Model;
			SF = TCommon.Rotate(SF, ADirection);
			// Top-to-bottom text is handled entirely by the rotated StringFormat.
			if(ADirection == TTextDirection.ToBottom) {
				g.DrawString(ADrawData.DrawingText, ADrawData.Font, new SolidBrush(ADrawData.ForeColor), Rect, SF);
			}
			else {
				// Width and height are swapped and the origin moved down, then everything is
				// rotated -90 degrees about that point. Content (10,20,30,100) becomes 100x30 at
				// (10,120), which the rotation maps back onto x 10..40, y 20..120, with text
				// reading upward.
				Rect.Size = TCommon.Invert(Rect.Size);
				Rect.Y += Rect.Width;
				// Graphics.Transform returns a copy, so changes to curret take effect only when
				// assigned back; M keeps the original for the restore.
				Matrix M = g.Transform.Clone();//Сохраняем матрицу
				Matrix curret = g.Transform;//Получаем текущую матрицу
				curret.RotateAt(-90, new PointF(Rect.X, Rect.Y));//Устанавливаем новый поворот в точку вывода
				g.MeasureString(ADrawData.DrawingText, ADrawData.Font);
				var brush = new SolidBrush(ADrawData.ForeColor);
				g.Transform = curret;//Устанавливаем новую матрицу
				g.DrawString(ADrawData.DrawingText, ADrawData.Font, brush, Rect, SF);
				// The saved matrix is reinstated after drawing.
				g.ResetTransform();
				g.Transform = M;//устанавливаем обычную матрицу
			}
		}

		/// <summary>
		/// Вывод изображения под углом горизонтально
		/// </summary>
		internal static void DrawTextImageByAngleHorizontal(Graphics g, IDrawData ADrawData, int AAngle, Point ARotateCenter) {
			// Angles 0 and ±90 use the horizontal or direction-based drawing.
			if(AAngle == 0) { DrawTextImage(g, ADrawData); return; }
			if(AAngle == -90) { DrawTextImageByDirection(g, ADrawData, TTextDirection.ToBottom); return; }
			if(AAngle == 90) { DrawTextImageByDirection(g, ADrawData, TTextDirection.ToTop); return; }

			Matrix MPrev = g.Transform.Clone();//Сохраняем матрицу
			Matrix MCurrent = g.Transform;//Получаем текущую матрицу

			// The origin moves to ARotateCenter, and the later rotation by -AAngle turns about
			// that point.
			MCurrent.Translate(ARotateCenter.X, ARotateCenter.Y);
			int size = ADrawData.StringOnce.Height;//В описании Height- высота строки с линией для того, чтобы не затирать навислость букв на линию, добавляем смещение

			// size/2 is integer division. For size 16 and angle 45: scx is about 0.089,
			// lineOffsetx = 2+4 = 6, and the shift is 8*sin45, about 5.66.
			double scx = size / 2 / 90d;
			double lineOffsetx = 2 + Math.Abs(AAngle) * scx;//смещение линии для устранения её затирания
			double TextShiftHorizontalx = (size / 2) * Math.Abs(Math.Sin((90 - AAngle) * Math.PI / 180));

			double CalcEmptyWidth = ARotateCenter.Y - ADrawData.Rect.Top;

			// The available length is divided by |cos| so it is measured along the slanted line.
			// For height 100 with the centre 20 below the top, (100-5.66-6-20)/0.707 is about
			// 96.6.
			double lengthx = (ADrawData.Rect.Height - TextShiftHorizontalx - lineOffsetx - CalcEmptyWidth) / Math.Abs(Math.Cos((90 - AAngle) * Math.PI / 180));
			MCurrent.RotateAt(-AAngle, Point.Empty);//Устанавливаем новый поворот в точку вывода
			Rectangle r;
			// Positive angles place the text left of the centre, right-aligned so it ends at the
			// line offset; negative angles place it right of the centre, left-aligned. At 45
			// degrees the vertical offset is -8+4 = -4.
			if(AAngle > 0) {
				g.Transform = MCurrent;
				r = new Rectangle((int)(-lengthx - lineOffsetx), -size / 2 + Convert.ToInt32((90 - AAngle) * scx), (int)lengthx, size);
				// This Alignment change stays on ADrawData.StringFormat after the call.
				ADrawData.StringFormat.Alignment = StringAlignment.Far;
			} else {
				g.Transform = MCurrent;
				r = new Rectangle(Convert.ToInt32(lineOffsetx), -size / 2 + Convert.ToInt32((90 + AAngle) * scx), (int)lengthx, size);
				ADrawData.StringFormat.Alignment = StringAlignment.Near;
			}
			var brush = new SolidBrush(ADrawData.ForeColor);
			g.DrawString(ADrawData.DrawingText, ADrawData.Font, brush, r, ADrawData.StringFormat.Model);
			g.ResetTransform();
			g.Transform = MPrev;//устанавливаем обычную матрицу
		}

		/// <summary>
		/// Вывод изображения под углом вертикально
		/// </summary>
		internal static void DrawTextImageByAngleVertical(Graphics g, IDrawData ADrawData, int AAngle, Point ARotateCenter) {
			// Mirrors the horizontal variant for a vertical reference line, with a rotation of
			// +AAngle and the text always left of the centre.
			if (AAngle == 0) {
				DrawTextImage(g, ADrawData);
				return;
			}
			if (AAngle == -90) {
				DrawTextImageByDirection(g, ADrawData, TTextDirection.ToBottom);
				return;
			}
			if (AAngle == 90) {
				DrawTextImageByDirection(g, ADrawData, TTextDirection.ToTop);
				return;
			}
			int size = ADrawData.StringOnce.Height; //В описании Height- высота строки с линией для того, чтобы не затирать навислость букв на линию, добавляем смещение
			Matrix MPrev = g.Transform.Clone();     //Сохраняем матрицу
			Matrix MCurrent = g.Transform;          //Получаем текущую матрицу
			MCurrent.Translate(ARotateCenter.X, ARotateCenter.Y);
			// For size 16 and angle 30: lineOffsetx = 2+60*0.089, about 7.33, and the shift is
			// 8*0.5 = 4.
			double scx = size / 2 / 90d;
			double lineOffsetx = 2 + (90 - Math.Abs(AAngle)) * scx;         //смещение линии для устранения её затирания
			double TextShiftHorizontalx = (size / 2d) * Math.Abs(Math.Sin(AAngle * Math.PI / 180));

			// The free space runs from the rotation centre to the rect's right edge.
			double CalcEmptyWidth = Math.Abs(ADrawData.Rect.Right - ARotateCenter.X);

			double lengthx = (ADrawData.Rect.Width - TextShiftHorizontalx - lineOffsetx - CalcEmptyWidth) / Math.Abs(Math.Cos(AAngle * Math.PI / 180));
			// With width 100 and a gap of 10, the length is (100-4-7.33-10)/0.866, about 90.8.
			MCurrent.RotateAt(AAngle, Point.Empty);         //Устанавливаем новый поворот в точку вывода
			g.Transform = MCurrent;
			// Continuing the example, r.X = round(-98.1) = -98 and r.Y = -8+round(2.67) = -5.
			Rectangle r = new Rectangle(0, 0, Convert.ToInt32(lengthx), size);
			r.X = Convert.ToInt32(-lengthx - lineOffsetx);
			r.Y = -size / 2 + Convert.ToInt32(AAngle * scx);
			ADrawData.AlignText = StringAlignment.Far;

			Brush brush = new SolidBrush(ADrawData.ForeColor);

			g.DrawString(ADrawData.DrawingText, ADrawData.Font, brush, r, ADrawData.StringFormat.Model);
			g.ResetTransform();
			g.Transform = MPrev;//устанавливаем обычную матрицу
		}
	}
}
