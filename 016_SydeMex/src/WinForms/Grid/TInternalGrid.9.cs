using System;
using System.Diagnostics;
#if (WINFX)
using System.Drawing32;
using System.Windows.Forms32;
#else
using System.Drawing;
using System.Windows.Forms;
#endif
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	internal partial class TInternalGrid : TInternalGridGeneral, IAPDrag, IAPContainer, IDisposable, IAPDragContainer, IPTPlacementGetSet, IMinSizeable, IAPDragItem, IDescriptionable, IOLAPGridParent
	{
        delegate void MSRecalc(TMember M1, TMember M2);

        delegate void HzFixedCellHandler(HzFixedCell e);

		internal void UpDateDataRegion(bool ANewCellSet, bool AVertScroll)
		{
		int I;
		int J;
		ICell acell = null;
		int Left;
		int Right;
		int Top;
		int Bottom;
		int i;
		int j;
		TSpanData sdata = null;
		           
		CalcDrawInfo(false);
		
		FDataSpans = new FastObjectUnion(null);
		
		Left = Math.Max(RmAEBacvhfw.Horz.FirstGridCell,RmAEBacvhfw.Horz.FixedCount);
		Top = Math.Max(RmAEBacvhfw.Vert.FirstGridCell,RmAEBacvhfw.Vert.FixedCount);
		Right = Math.Min(RmAEBacvhfw.Horz.LastVisibleCell + 2,RmAEBacvhfw.Horz.Count);
        Bottom = Math.Min(RmAEBacvhfw.Vert.LastVisibleCell + 1, RmAEBacvhfw.Vert.Count);
		
		Bottom = Math.Min(Bottom,CellSet.RowCount);
		Right = Math.Min(Right,CellSet.ColumnCount);
		
		i = Right - Left;
		j = Bottom - Top;
		if (FSpansDataLists != null)
			{FSpansDataLists.Dispose();
			FSpansDataLists = null;
			}
		if ((i > 0) && (j > 0))
			{FSpansDataLists = new TSpansDataLists(i,j);
			}
		
		Point p;
        TSettings cellSett = VisualSettings.CellData;
        TSettings cellSettTotal = VisualSettings.CellDataTotal;
		
		if (FSpansDataLists != null)
			{
			for (I = Left; I < Right; I++)
			{bool isColumnVisible = CellSet.IsColumnVisible(I);
			for (J = Top; J < Bottom; J++)
				{
				sdata = null;
				acell = null;
				              
				Object wr;
				
				p = new Point(I,J);
				bool NCell = false;
				TOICell oip = null;
                if (!CellSet.IsRowVisible(J) || !isColumnVisible)
                    {TDummySpan ds = new TDummySpan(null, new TSettings(), TSpanType.rsData);
				    FSpansDataLists[I - Left].Add(ds);
            		     
				    if ((CellDataPool[p] == null) && (!IsCellDrag(p)))
					        {CellDataPool.Add(p,null);
					        }
					
                    continue;
                    }
	            if (ANewCellSet)
		            {
		            acell = (ICell)CellSet.Cells(I,J);
		            NCell = true;
		            }
	            else
		            {
                    oip = zgyEz4aVHiK.OICellPool[p];
		            if (oip != null)
			            {acell = oip.Cell;
                        sdata = oip.SpanData;
			            }
		            if (acell == null)
			            {
                        wr = CellDataPool[p];
			            if (wr != null)
				            {
                            sdata = (wr as WeakReference).Target as TSpanData;
				            if (sdata != null)
					            {acell = sdata.Cell;
					            }
                                else {
                                    sdata = null;
                                    CellDataPool.Remove(p);
                                }
				            }
			            }
		            if (acell == null)
			            {
                        acell = (ICell)CellSet.Cells(I,J);
			            NCell = true;
			            }
		            }
				if (sdata == null)
				    {
				    if (((IDataCell)acell).IsTotal)
					    {sdata = new TSpanData((IDataCell)acell,cellSettTotal,TSpanType.rsDataTotal, this);
                        }
				    else
					    {sdata = new TSpanData((IDataCell)acell,cellSett,TSpanType.rsData, this);
					    }
				    }

                if (oip != null) {
                    oip.SpanData = sdata;
                    sdata.OICell = oip;
                    TDrawDataChangeAbleCell dd = sdata.DrawDataChangeble();
                    dd = DrawDataPool.DataSimilarCopy(dd);
                    sdata.DrawData.DrawDataChangeble = dd;
                }

				if (NCell && (CellDataPool[p] == null))
					{CellDataPool.Add(p,new WeakReference(sdata));
					}
					
				FSpansDataLists[I - Left].Add(sdata);
				WaspOnAddToFSpansDataList(sdata);
				}
			}
			}
		if (CellDataPool.Count > 32000)
		    {CellDataPool.Clear();}

		RmAEBacvhfw.Horz.FirstGridCell = 0;
		RmAEBacvhfw.Horz.FirstGridCell = 0;
		RmAEBacvhfw.Vert.LastVisibleCell = 0;
		RmAEBacvhfw.Vert.LastVisibleCell = 0;
		if (FSpansDataLists != null)
			{
			sdata = FSpansDataLists.GetCellFirst();
			if (sdata != null)
				{FSpansDataLists.FFirstCell = sdata;
				FSpansDataLists.FFirstCellPoint = new Point(sdata.Col,sdata.Row);
				RmAEBacvhfw.Horz.FirstGridCell = sdata.Col;
				RmAEBacvhfw.Vert.FirstGridCell = sdata.Row;
				}
			sdata = FSpansDataLists.GetCellLast();
			if (sdata != null)
				{FSpansDataLists.FLastCell = sdata;
				FSpansDataLists.FLastCellPoint = new Point(sdata.Col,sdata.Row);
				RmAEBacvhfw.Horz.LastVisibleCell = sdata.Col;
				RmAEBacvhfw.Vert.LastVisibleCell = sdata.Row;
				}
			}
		SaveDrawInfo();
		}

        internal static int __MaxColWidth = 512;

        bool IAPContainer.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        private void InternalGridContextMenu_CopyValue(object Sender, EventArgs e)
        {
            CopyDataToClipBoard();
        }


        private  class HzFixedCell : EventArgs { 
            private TCustomSpan sp;
            public HzFixedCell(TCustomSpan s) { sp = s; }
            public TCustomSpan CS { get { return sp; } }
        }

        private class RecalcDragCell {
            private MSRecalc recalc;
            private TDragCellType dragCellType;
            public RecalcDragCell(MSRecalc r, TDragCellType t) { recalc = r; dragCellType = t; }
            public MSRecalc Recalc { get { return recalc; } }
            public TDragCellType DragCellType { get { return dragCellType; } }
        }

        [DebuggerDisplay("w = {width} m = {mark} r = {ratio} r={MarkGoodRect} ww={MarkNowWraps} gr={MarkSanction}  os={MarkOnceString}")]
        private struct ColWidthMark {
            public int width;
            public double mark;
            public double ratio;
            public double MarkGoodRect;
            public double MarkNowWraps;
            public double MarkSanction;
            public double MarkOnceString;
        }
	}
}
