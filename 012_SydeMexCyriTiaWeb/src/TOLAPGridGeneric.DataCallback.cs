/*
 * Carries out the grid's data callbacks. The argument is split on '|': the first field names the
 * command, and the remaining fields carry cell coordinates, names or values in fixed positions.
 * Each recognised command changes cube, level, hierarchy, measure or cell state and returns true.
 * callbackData tells the page what to send back: Data by default, PivotAndData when the layout or
 * measure list changed too, and Nothing when the request found nothing to act on. An unknown
 * command resets the default to Nothing and returns false.
 */
namespace SydeMex.CyriTia.Web
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.ComponentModel;
using System.Collections.Generic;

using System.Web.UI;
using SydeMex.CyriTia.Common;
using System.Runtime.CompilerServices;
using System.Linq;


public abstract partial class TOLAPGridGeneric: TCustomOLAPGrid { 

      #region callback handler
      
      [MethodImpl( MethodImplOptions.NoInlining )]
      internal bool HandleDataCallback(string eventArgument)
      {
          // Data is the default reply; branches that need more or less overwrite it before
          // returning.
          callbackData = CallbackData.Data;
          // Fields are positional, so a value containing '|' would shift every later field.
          string[] sValue = eventArgument.Split('|');
      
          // showinfos|<mode>|<level>[|<attribute>]: without an attribute, every info attribute of
          // the cube level takes the mode, and a mode not listed sets them all to None.
          if (sValue[0] == "showinfos")
          {
              TCubeLevel cubeLevel = Cube.Dimensions.FindLevel(sValue[2]);
              string attribute = null;
              AttributeDispalyMode displayMode = AttributeDispalyMode.None;
              if (sValue[1] == "showallinreport")
                  displayMode = AttributeDispalyMode.AsColumn;
              if (sValue[1] == "showallintt")
                  displayMode = AttributeDispalyMode.AsTooltip;
              if (sValue[1] == "showattrep")
              {
                  attribute = sValue[3];
                  displayMode = AttributeDispalyMode.AsColumn;
              }
              if (sValue[1] == "showatttt")
              {
                  attribute = sValue[3];
                  displayMode = AttributeDispalyMode.AsTooltip;
              }

              if (attribute == null)
              {
                  foreach (TInfoAttribute inf in cubeLevel.InfoAttributes)
                      inf.DisplayMode = displayMode;
              }
              else
              {
                  // Choosing the mode an attribute already has sets it back to None, so the same
                  // menu item turns it on and off.
                  TInfoAttribute inf = cubeLevel.InfoAttributes.Find(attribute);
                  if (inf.DisplayMode == displayMode)
                      inf.DisplayMode = AttributeDispalyMode.None;
                  else
                      inf.DisplayMode = displayMode;
              }

              FCellSet.Rebuild();
              return true;
          }


		  if ( sValue[ 0 ] == "deletecalculatedmember" )
		  {
			  // deletecalculatedmember|<level>|<member>: only a calculated member on a level that
			  // is found is deleted; anything else replies Nothing.
			  TLevel level = this.Dimensions.FindLevel( sValue[ 1 ] );
			  TCalculatedMember cm = ( level != null )
				  ? level.FindMember( sValue[ 2 ] ) as TCalculatedMember
				  : null;
			  if ( level == null || cm == null )
			  {
				  callbackData = CallbackData.Nothing;
				  return true;
			  }

			  level.Hierarchy.DeleteCalculatedMember( cm );
			  return true;
		  }

		  if ( sValue[ 0 ] == "deletecalculatedmeasure" )
		  {
			  // Any measure found by name is removed; the cache is cleared and the cellset
			  // rebuilt, and PivotAndData is sent because the measure list changed.
			  TMeasure m = Measures.Find( sValue[ 1 ] );
			  if ( m == null )
			  {
				  callbackData = CallbackData.Nothing;
				  return true;
			  }

			  Measures.Remove( m );
			  Measures.ClearCache();
			  CellSet.Rebuild();
			  callbackData = CallbackData.PivotAndData;
			  return true;
		  }
          
      
          if (sValue[0] == "applycalcmember")
          {
                // applycalcmember|<level>|<member>|<name>|...|<expression>: an existing calculated
                // member only gets the new expression. A new one needs both the name and the
                // expression and is created last on the level; field 4 is not read here.
                TLevel level = this.Dimensions.FindLevel(sValue[1]);
                if(level==null)
                {
	                callbackData=CallbackData.Nothing;
                    return true;
                }
                TCalculatedMember newMember=level.FindMember(sValue[2]) as TCalculatedMember;
                if(newMember==null)
                {
                    if(string.IsNullOrEmpty(sValue[3]) || string.IsNullOrEmpty(sValue[5]))
                    {
	                    callbackData=CallbackData.Nothing;
                        return true;
                    }
                        newMember=level.Hierarchy.CreateCalculatedMember(sValue[3],null,level,null,TCustomMemberPosition.cmpLast);
                }
                newMember.Expression=sValue[5];
                return true;
          };

          if (sValue[0] == "applycalcmeasure")
          {
              // The calculated measure dialog's OK: "applycalcmeasure|<measure, Measures for a new one>|<caption>|<format>|<expression>".
              TMeasure m = Measures.Find(sValue[1]);
              // A new measure needs both caption and expression, and its unique name comes from
              // the caption, so Margin gives [Measures].[Margin]. A measure that already exists
              // only gets the new expression and format.
              if (m == null)
              {
                  if (string.IsNullOrEmpty(sValue[2]) || string.IsNullOrEmpty(sValue[4]))
                  {
                      callbackData = CallbackData.Nothing;
                      return true;
                  }
                  m = new TMeasure(this) { FUniqueName = "[Measures].[" + sValue[2] + "]", FDisplayName = sValue[2], FFunction = TFunction.stCalculated, FVisible = true };
                  Measures.Add(m);
                  Measures.ClearCache();
              }
              m.Expression = sValue[4];
              m.DefaultFormat = sValue[3];
              callbackData = CallbackData.PivotAndData;
              return true;
          }

          if (sValue[0] == "groupthis")
          {
              // groupthis|<group>|<col>|<row>: the cell must be a member cell, and its member
              // moves into the named group of its own level.
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
          
              TGroupMember gm = mc.Member.Level.FindMember(sValue[1]) as TGroupMember;
   
              mc.Member.Level.Hierarchy.MoveToGroup(gm, mc.Member);
              return true;
          }
      
          
          if (sValue[0] == "groupall")
          {
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
              TGroupMember gm = mc.Member.Level.FindMember(sValue[1]) as TGroupMember;
              List<TMember> mList=new List<TMember>();
              // Collects every sibling of the clicked cell that is not itself a group, the clicked
              // member included; with none, Nothing is sent.
              for (int i = 0; i < mc.SiblingsCount; i++)
              {
                  IMemberCell m = mc.Siblings(i);
                  if (m.Member.MemberType != TMemberType.mtGroup)
                      mList.Add(m.Member);
              }
              if(mList.Count>0)
				mc.Member.Level.Hierarchy.MoveToGroup(gm,mList.ToArray());
			  else
					callbackData=CallbackData.Nothing;
              return true;
          }

          if (sValue[0] == "groupbelow")
          {
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
              TGroupMember gm = mc.Member.Level.FindMember(sValue[1]) as TGroupMember;
              List<TMember> mList = new List<TMember>();
              // Starts after the clicked cell's sibling position. Example: with five siblings and
              // SiblingsOrder 2, only siblings 3 and 4 can move, and groups are skipped.
              for (int i = mc.SiblingsOrder + 1; i < mc.SiblingsCount; i++)
              {
                  IMemberCell m = mc.Siblings(i);
                  if (mc.Member!=m.Member && m.Member.MemberType != TMemberType.mtGroup)
                      mList.Add(m.Member);
              }
              if(mList.Count>0)
              		mc.Member.Level.Hierarchy.MoveToGroup(gm, mList.ToArray());
              else
					callbackData=CallbackData.Nothing;
              return true;
          }

          if (sValue[0] == "groupexcept")
          {
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
              TGroupMember gm = mc.Member.Level.FindMember(sValue[1]) as TGroupMember;
              List<TMember> mList = new List<TMember>();
              // Every non-group sibling except the clicked member itself.
              for (int i = 0; i < mc.SiblingsCount; i++)
              {
                  IMemberCell m = mc.Siblings(i);
                  if (mc.Member != m.Member && m.Member.MemberType != TMemberType.mtGroup)
                      mList.Add(m.Member);
              }
              if(mList.Count>0)
              		mc.Member.Level.Hierarchy.MoveToGroup(gm, mList.ToArray());
              else
					callbackData=CallbackData.Nothing;
              return true;
          }
      
          if (sValue[0] == "renamegroup")
          {
              // renamegroup|<col>|<row>|<name>: the cell at the coordinates must hold a group
              // member.
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
          
              (mc.Member as TGroupMember).DisplayName = sValue[3];
              return true;
          }

          if (sValue[0] == "modifycomment")
          {
              ICell mc = CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              String comment=sValue[3];
              
              // The comment goes to a data cell or a member cell; any other cell is left as it is,
              // and the reply is still true.
              if(mc is IDataCell)
                  ((IDataCell)mc).Comment=comment;
              if(mc is IMemberCell)
                  ((IMemberCell)mc).Comment=comment;
              
              return true;
          }

          if (sValue[0] == "cleargroup")
          {
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              // cleargroup and deletegroup take the group from the clicked member cell; only
              // deletion rebuilds the cellset here.
              mc.Member.Level.Hierarchy.ClearGroup(mc.Member as TGroupMember);
              return true;
          }
      
          if (sValue[0] == "deletegroup")
          {
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              mc.Member.Level.Hierarchy.DeleteGroup(mc.Member as TGroupMember);
              CellSet.Rebuild();
              return true;
          }

          if (sValue[0] == "ungroupthis")
          {
              IMemberCell mc = (IMemberCell)CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              // Moves the clicked member back out of its group.
              mc.Member.Level.Hierarchy.MoveFromGroup(mc.Member);
              return true;
          }
      
          if (sValue[0] == "writeback")
          {
              // writeback|<col>|<row>|<value>: with no handler, the typed value is written with
              // equal allocation. A handler may change the value and method, or veto the write; a
              // veto still returns true and replies Data.
              IDataCell dc = (IDataCell)CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              if (fOnWriteback == null)
            	  dc.Writeback(sValue[3], TWritebackMethod.wmEqualAllocation);
              else
              {
            	  WritebackArgs WritebackArgs = new WritebackArgs(dc, sValue[3]);
            	  fOnWriteback(this, WritebackArgs);
            	  if (!WritebackArgs.AllowWriteback)
            	  {
            		  callbackData = CallbackData.Data;
            		  return true;
            	  }
            	  dc.Writeback(WritebackArgs.NewValue, WritebackArgs.WritebackMethod);
              }
              return true;
          }
      
          if (sValue[0] == "measureshowmode")
          {
              TMeasure m = Measures[sValue[1]];
              TMeasureShowMode mode = m.ShowModes.Find(sValue[2]);
              // Toggles the show mode, but never hides the last visible one: when only this mode
              // is visible, nothing changes and Nothing is sent.
              if (m.ShowModes.CountVisible > 1 || !mode.Visible)
                  mode.Visible = !mode.Visible;
              else
                  callbackData = CallbackData.Nothing;
              return true;
          }
      
          if (sValue[0] == "hideempty")
          {
              // hideempty and showempty need a level cell, and set empty-line display for its
              // whole hierarchy.
              ICell c = CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              THierarchy hier = (c as ILevelCell).Level.Hierarchy;
              hier.ShowEmptyLines = false;
              return true;
          }

          if (sValue[0] == "showempty")
          {
              ICell c = CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              THierarchy hier = (c as ILevelCell).Level.Hierarchy;
              hier.ShowEmptyLines = true;
              return true;
          }
      
          if (sValue[0] == "drillall")
          {
              ICell c = CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
              ILevelCell lc = c as ILevelCell;
              // drillall|<kind>|<col>|<row>: l, h and p expand every node of the level cell by
              // next level, next hierarchy or parent-child, c collapses them, and the cellset is
              // then rebuilt.
              if (sValue[1] == "l")
                  lc.ExpandAllNodes(TPossibleDrillActions.esNextLevel);
              if (sValue[1] == "c")
                  lc.CollapseAllNodes();
              if (sValue[1] == "h")
                  lc.ExpandAllNodes(TPossibleDrillActions.esNextHierarchy);
              if (sValue[1] == "p")
                  lc.ExpandAllNodes(TPossibleDrillActions.esParentChild);
              CellSet.Rebuild();
              return true;
          }

          if (sValue[0] == "tfic")
          {
              ICell c = CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
              THierarchy hier=null;
              if (c is ILevelCell)
                  hier = (c as ILevelCell).Level.Hierarchy;
              // all makes the hierarchy's calculations ignore its filters and visible makes them
              // follow the filters; the cell must be a level cell.
              if (sValue[1] == "all")
                  hier.TakeFiltersIntoCalculations = false;
              if (sValue[1] == "visible")
                  hier.TakeFiltersIntoCalculations = true;
              CellSet.Rebuild();
              return true;
          }

          if (sValue[0] == "lsort")
          {
              ICell c = CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
              TLevel level=null;
              if (c is ILevelCell)
                  level = (c as ILevelCell).Level;
              // Sets the clicked level's member order to the default kind, name ascending or name
              // descending.
              if (sValue[1] == "default")
                  level.SortType = TMembersSortType.msTypeRelated;
              if (sValue[1] == "asc")
                  level.SortType = TMembersSortType.msNameAsc;
              if (sValue[1] == "desc")
                  level.SortType = TMembersSortType.msNameDesc;
              CellSet.Rebuild();
              return true;
          }
      
          if (sValue[0] == "chta")
          {
              ICell c = CellSet.Cells(System.Convert.ToInt32(sValue[2]), System.Convert.ToInt32(sValue[3]));
              THierarchy hier=null;
              if (c is ILevelCell)
                  hier = (c as ILevelCell).Level.Hierarchy;
              // Places the hierarchy's totals first or last, or hides them.
              if (sValue[1] == "first")
                  hier.TotalAppearance = TTotalAppearance.taFirst;
              if (sValue[1] == "last")
                  hier.TotalAppearance = TTotalAppearance.taLast;
              if (sValue[1] == "none")
                  hier.TotalAppearance = TTotalAppearance.taInvisible;
              CellSet.Rebuild();
              return true;
          }

          if (sValue[0] == "hidethis" || sValue[0] == "hideexcept" || sValue[0] == "hideabove" || sValue[0] == "hidebelow" || sValue[0] == "showtop" || sValue[0] == "showbottom")
          {
              // The member menu's "hidethis|<col>|<row>" (hideexcept, hideabove, hidebelow) and
              // "showtop|<count or percent>|<col>|<row>" (showbottom) hide members among the cell's
              // siblings as the WinForms pivot manager does; top and bottom go by the first measure's values.
              bool show = sValue[0].StartsWith("show");
              IMemberCell mc = (IMemberCell)CellSet.Cells(Convert.ToInt32(sValue[show ? 2 : 1]), Convert.ToInt32(sValue[show ? 3 : 2]));
              List<IMemberCell> cells = new List<IMemberCell>();
              for (int i = 0; i < mc.SiblingsCount; i++)
                  if (mc.Siblings(i).Member != null)
                      cells.Add(mc.Siblings(i));
              List<TMember> sib = cells.ConvertAll(c => c.Member);
              // at is the clicked member's place among the siblings that have members. Example:
              // with siblings A B C D and C clicked, at is 2, so hideabove hides A and B and
              // hidebelow hides D; an absent member gives -1, and both then hide nothing.
              int at = sib.IndexOf(mc.Member);
              List<TMember> hide;
              if (sValue[0] == "hidethis")
                  hide = new List<TMember> { mc.Member };
              else if (sValue[0] == "hideexcept")
                  hide = sib.FindAll(m => m != mc.Member);
              else if (sValue[0] == "hideabove")
                  hide = sib.GetRange(0, Math.Max(at, 0));
              else if (sValue[0] == "hidebelow")
                  hide = at < 0 ? new List<TMember>() : sib.GetRange(at + 1, sib.Count - at - 1);
              else
              {
                  // Each sibling's value is read at its address, with the cellset's default
                  // measure filled in when the address has none. A missing or non-numeric value
                  // counts as double.MinValue, so showtop sorts it last and showbottom first.
                  Dictionary<TMember, double> values = new Dictionary<TMember, double>();
                  foreach (IMemberCell c in cells)
                  {
                      ICubeAddress a = c.Address;
                      if (a.Measure == null) a.Measure = CellSet.DefaultMeasure;
                      object v;
                      values[c.Member] = Engine.GetCellValue(a, out v) && RadarUtils.IsNumeric(v) ? Convert.ToDouble(v) : double.MinValue;
                  }
                  // count is either a plain number or a percentage rounded up; 25% of 10 siblings
                  // gives ceil(2.5) = 3 kept, and everyone after them in the chosen order is
                  // hidden.
                  int count = sValue[1].EndsWith("%") ? (int)Math.Ceiling(sib.Count * Convert.ToDouble(sValue[1].TrimEnd('%')) / 100) : Convert.ToInt32(sValue[1]);
                  hide = (sValue[0] == "showtop" ? sib.OrderByDescending(m => values[m]) : sib.OrderBy(m => values[m])).Skip(count).ToList();
              }
              // The visibility changes are batched in one hierarchy update.
              mc.Member.Level.Hierarchy.BeginUpdate();
              foreach (TMember m in hide)
                  m.Visible = false;
              mc.Member.Level.Hierarchy.EndUpdate();
              callbackData = CallbackData.PivotAndData;
              return true;
          }

          if (sValue[0] == "hidemeasure")
          {
              // The measure header's "hidemeasure|<measure>" takes the measure off the grid.
              Measures.Find(sValue[1]).Visible = false;
              callbackData = CallbackData.PivotAndData;
              return true;
          }

          if (sValue[0] == "changehidemeasures")
          {
              // Flips the axes' HideMeasureIfPossible flag on each call.
              AxesLayout.HideMeasureIfPossible = !AxesLayout.HideMeasureIfPossible;
              return true;
          }
      
          if (sValue[0] == "creategroup")
          {
              ICell lc = CellSet.Cells(System.Convert.ToInt32(sValue[1]), System.Convert.ToInt32(sValue[2]));
              if (lc is ILevelCell)
              {
                  TLevel fLevel = (lc as ILevelCell).Level;
                  // a level caption's group starts empty among the level's members; the user moves members into it
                  fLevel.Hierarchy.CreateGroup(sValue[3], "", fLevel.Members[0], true, new TMember[0]);
              }
              // On a member cell, the new group starts out holding the clicked member; a cell of
              // neither kind creates nothing but still returns true.
              if (lc is IMemberCell)
              {
                  IMemberCell sibl = lc as IMemberCell;
                  TLevel fLevel = sibl.Member.Level;
                  fLevel.Hierarchy.CreateGroup(sValue[3], "", sibl.Member, true, new TMember[] { sibl.Member });
              }
              
              return true;
          }

          if (sValue[0] == "valuesort")
          {
        	  int valueCol = Convert.ToInt32(sValue[1]);
        	  // a column header's click ("valuesort|<column>") flips the column's order; a data
        	  // cell's menu sends the order too ("valuesort|<column>|0" ascending, "|1" descending)
        	  if (sValue.Length < 3)
        	  {
        		  // Clicking the sorted column cycles descending, ascending, then unsorted (column
        		  // -1); any other click starts descending on that column. With a third field, its
        		  // number is cast straight to TValueSortingDirection.
        		  if (valueCol == FCellSet.FValueSortedColumn)
        		  {
        			  if (FCellSet.FValueSortingDirection == TValueSortingDirection.sdDescending)
        			  {
        				  FCellSet.ValueSortingDirection = TValueSortingDirection.sdAscending;
        				  return true;
        			  }
        			  if (FCellSet.FValueSortingDirection == TValueSortingDirection.sdAscending)
        			  {
        				  FCellSet.ValueSortedColumn = -1;
        				  return true;
        			  }
        		  }
        		  FCellSet.FValueSortingDirection = TValueSortingDirection.sdDescending;
        		  FCellSet.ValueSortedColumn = valueCol;
        	  }
        	  else
        	  {
        		  FCellSet.ValueSortedColumn = valueCol;
        		  FCellSet.ValueSortingDirection = (TValueSortingDirection)Convert.ToInt32(sValue[2]);
        	  }
        	  return true;
          }

          if (sValue[0] == "pagelevel")
          {
        	  int firstIndex = Convert.ToInt32(sValue[2]);
        	  int secondIndex = Convert.ToInt32(sValue[3]);
              // pagelevel|<mode>|<col>|<row>: all turns paging off for the level cell's level and
              // allenable turns it on, each rebuilding and calling ApplyChanges. Another mode, or
              // a cell that is not a level cell, falls through to the checks below.
              T_LevelCell t = CellSet.Cells(firstIndex, secondIndex) as T_LevelCell;
              if (t != null)
              {
                  if (sValue[1] == "all")
                  {
			              if (t.Level != null)
			              {
			                  t.Level.PagerSettings.AllowPaging = false;
			                  CellSet.Rebuild();
			                  ApplyChanges();
			              }
              	  	      return true;
                  }
			      if (sValue[1] == "allenable")
			      {
			          if (t.Level != null)
			          {
			              t.Level.PagerSettings.AllowPaging = true;
			              CellSet.Rebuild();
			              ApplyChanges();
			          }
			  		  return true;
			      }

              }
          }

          if (sValue[0] == "page")
          {
        	  int firstIndex;
        	  // The flat index is split by the column count into column (remainder) and row
        	  // (quotient); with 8 columns, index 19 is column 3, row 2.
        	  int x = Math.DivRem(Convert.ToInt32(sValue[2]), FCellSet.ColumnCount, out firstIndex);
        	  T_MemberCell t = CellSet.Cells(firstIndex, x) as T_MemberCell;
        	  int c = -1;
        	  try
        	  {
        		  if (sValue[1] == "all")
        		  {
        			  // Mode all turns paging off for the levels of the node's non-pager,
        			  // non-total siblings, or for the node's own level at the top; a mode of null
        			  // does nothing.
        			  if (t.FNode.FParent != null)
        			  {
        				  foreach (TCellsetMember cm in t.FNode.FParent.FChildren)
        				  {
        					  if (!cm.FIsPager && !cm.FIsTotal)
        					  {
        						  cm.FLevel.FLevel.PagerSettings.AllowPaging = false;
        						  CellSet.Rebuild();
        						  ApplyChanges();
        					  }
        				  }
        			  }
        			  else
        				  if (t.FNode.FLevel != null)
        			  {
        				  t.FNode.FLevel.FLevel.PagerSettings.AllowPaging = false;
        				  CellSet.Rebuild();
        				  ApplyChanges();
        			  }
        			  return true;
        		  }
        		  else
        			  if (sValue[1] != "null")
        		  {
        			  c = Convert.ToInt32(sValue[1]);
        			  int n = t.SiblingsCount;
        			  int mod;
        			  // Whole pages plus one: 25 siblings at 10 lines per page give 2 + 1 = 3, and
        			  // a page number outside 1..3 is ignored.
        			  int pages = Math.DivRem(n, t.FNode.FLevel.FLevel.PagerSettings.LinesInPage, out mod) + 1;
        			  if (c < 1 || c > pages)
        				  return true;
        			  t.PageTo(c);
        		  }
              }
              catch { }
          	  return true;  
          }

      
          if (sValue[0] == "drill")
          {
        	  int j;
        	  int i;
        	  // drill|<kind>|<index or col>|<row or piemode>: with three fields, or in pie mode,
        	  // the third field is a flat index split as for page; otherwise fields 2 and 3 are
        	  // column and row.
        	  if (sValue.Length < 4 || sValue[3] == "piemode")
        	  {
          	  j = Math.DivRem(Convert.ToInt32(sValue[2]), FCellSet.ColumnCount, out i);
        	  }
        	  else
        	  {
        		  i = Convert.ToInt32(sValue[2]);
        		  j = Convert.ToInt32(sValue[3]);
        	  }
        	  var cl = CellSet.Cells(i, j);
              if (cl is IMemberCell)
              {
                  IMemberCell mc = (IMemberCell)cl;
                  if (sValue[1] == "l")
                      mc.DrillAction(TPossibleDrillActions.esNextLevel);
                  if (sValue[1] == "c")
                      mc.DrillAction(TPossibleDrillActions.esCollapsed);
                  if (sValue[1] == "h")
                      mc.DrillAction(TPossibleDrillActions.esNextHierarchy);
                  if (sValue[1] == "p")
                      mc.DrillAction(TPossibleDrillActions.esParentChild);
              }
              // A level cell drills every node, so the layout is sent too.
              if (cl is ILevelCell)
              {
                  callbackData = CallbackData.PivotAndData;
                  ILevelCell lc = (ILevelCell)cl;
                  if (sValue[1] == "l")
                      lc.ExpandAllNodes(TPossibleDrillActions.esNextLevel);
                  if (sValue[1] == "c")
                      lc.CollapseAllNodes();
                  if (sValue[1] == "h")
                      lc.ExpandAllNodes(TPossibleDrillActions.esNextHierarchy);
                  if (sValue[1] == "p")
                      lc.ExpandAllNodes(TPossibleDrillActions.esParentChild);
              }
              if(sValue.Length> 3 && sValue[3]== "piemode" )
              {
            	  // In pie mode, the first non-measure hierarchy of the last column level's
            	  // dimension is moved to the colour area, with the tree as origin, unless it is
            	  // already the colour item.
            	  int i2 = FLayout.fColumnLevels.Count - 1;
            	  THierarchy hier = FLayout.fColumnLevels[i2].Hierarchy.Dimension.Hierarchies.Where(h => !h.IsMeasure).First();
            	  if(FLayout.fColorAxisItem.UniqueName != hier.UniqueName){
            		  this.Pivoting(hier, TLayoutArea.laColor, 999, TLayoutArea.laTree);
            	  }
              }
              return true;
          }
      
          if (sValue[0] == "remintelligence")
          {
              // remintelligence and addintelligence take <index>|<hierarchy>|<measure> and remove
              // or add the measure on the hierarchy's intelligence item at that index, then
              // rebuild.
              THierarchy hier = Dimensions.FindHierarchy(sValue[2]);
              TIntelligence i = hier.Intelligence[System.Convert.ToInt32(sValue[1])];
              TMeasure m = Measures.Find(sValue[3]);
              i.RemoveMeasure(m);
              FCellSet.Rebuild();
              return true;
          }
      
          if (sValue[0] == "addintelligence")
          {
              THierarchy hier = Dimensions.FindHierarchy(sValue[2]);
              TIntelligence i = hier.Intelligence[System.Convert.ToInt32(sValue[1])];
              TMeasure m = Measures.Find(sValue[3]);
              i.AddMeasure(m);
              FCellSet.Rebuild();
              return true;
          }

		  if ( sValue[ 0 ] == "customAction" )
		  {
			  Web.RCommonToolboxButton tb;
			  // Only a known button whose OnToolboxItemAction returns true stores a result for the
			  // reply; an unknown key still returns true.
			  if ( this.Buttons.fToolItems.TryGetValue( sValue[ 1 ], out tb ) )
			  {
				  GridToolboxItemActionArgs ia = new GridToolboxItemActionArgs( tb );
				  if ( this.OnToolboxItemAction( ia ) )
					  Buttons.callbackResult = ia.ResultValue;
			  }
			  return true;
		  }

      
          // Only the untouched default is reset, so an unmatched command sends nothing and returns
          // false.
          if (callbackData == CallbackData.Data)
              callbackData = CallbackData.Nothing;
          return false;
      }

      #endregion
} 

} // namespace SydeMex.CyriTia.Web
