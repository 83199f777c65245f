/*
 * Builds the context menus of an OLAP grid as a tree of TGenericMenuItem entries in the shared mnu
 * collection, based on the kind of cell that was clicked. MakeMenu is the entry point for cells:
 * it sends level captions, data cells and member cells to their own builders, removes a trailing
 * separator, runs the OnFillCustomMenu hook, and then hands the result to ConvertGenericMenu. Most
 * items carry a pipe-separated command string, usually ending in the clicked cell's "column|row"
 * coordinates. Items that run client code instead carry a javascript: URL that calls a method on
 * the control's client-side object, found by ClientID.
 */
using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.CompilerServices;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

using SydeMex.CyriTia;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
  public abstract partial class TOLAPGridGeneric : TCustomOLAPGrid
  {
    #region Встроенные атрибуты HTML-тегов

    #endregion

    #region menu popup generator


    #region RenderCaptionPopup
    /// <summary>Создает контекстное меню для заголовка уровня</summary>
    /// <param name="lc">Заголовок измерения, в котором вызвано меню</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RenderCaptionPopup(ILevelCell lc)
    {
      TGenericMenuItem item;

      // A level that has Measures is the measures level, so it gets only the two measure items,
      // which are the same ones MakeMeaserMenu adds, and returns early.
      if (lc.Level.Measures != null)
      {
        item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rsCreateCalcMeasure", fPreferredLang), ImageUrl("Calculated_add.gif"), "createcalculatedmeasure");
        mnu.Add(item);
        item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspHideMeasuresIfPossible", fPreferredLang), AxesLayout.HideMeasureIfPossible, "changehidemeasures");
        mnu.Add(item);
        return;
      }

      var level = lc.Level;
      var h = level.Hierarchy;

      if (!h.AllowPopupOnLevelCaptions)
        return;

      var cell = lc;
      // The coordinates go into every command string below as "column|row", for example "3|0" for
      // a caption starting at column 3, row 0.
      var coords = cell.StartColumn + "|" + cell.StartRow;
      TGenericMenuItem m2;

      if (h != null)
      {
        // Regrouping is offered only on the first level of the hierarchy (Index 0), and it is
        // handled entirely in the browser by createGroup.
        if (h.AllowRegroup && cell.Level.Index == 0)
        {
          var js = "javascript:$find('" + ClientID + "').createGroup('" + coords + "','" + RadarUtils.GetResStr("repEnterGroupName", fPreferredLang) + "','" + RadarUtils.GetResStr("repNewGroupName", fPreferredLang) + "')";
          item = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("repCreateNewGroup", fPreferredLang), ImageUrl("NewGroup.gif"), js);
          mnu.Add(item);

          mnu.AddSeparator();
        }

        item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rsCreateCalcMember", fPreferredLang), ImageUrl("Member_add.gif"), "createcalculatedmember|" + cell.Level.UniqueName);
        mnu.Add(item);
        
        if (h.AllowChangeTotalAppearance && CellsetMode == TCellsetMode.cmGrid)
        {
          // These three items act as radio choices: the boolean marks the current TotalAppearance
          // as checked, and the command "chta|first|3|0" names the new setting.
          item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspSbtShowFirst", fPreferredLang), h.TotalAppearance == TTotalAppearance.taFirst, "chta|first|" + coords);
          mnu.Add(item);
          item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspSbtShowLast", fPreferredLang), h.TotalAppearance == TTotalAppearance.taLast, "chta|last|" + coords);
          mnu.Add(item);
          item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspSbtDontShow", fPreferredLang), h.TotalAppearance == TTotalAppearance.taInvisible, "chta|none|" + coords);
          mnu.Add(item);
          
          mnu.AddSeparator();
        }

        // Методы классификации значений
        if (h.AllowResort)
        {
          // Each sort item is checked when the level's current SortType matches it; "default"
          // corresponds to msTypeRelated.
          item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspSortByDefault", fPreferredLang), cell.Level.SortType == TMembersSortType.msTypeRelated, "lsort|default|" + coords);
          mnu.Add(item);
          item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspSortAscending", fPreferredLang), cell.Level.SortType == TMembersSortType.msNameAsc, "lsort|asc|" + coords);
          mnu.Add(item);
          item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspSortDescending", fPreferredLang), cell.Level.SortType == TMembersSortType.msNameDesc, "lsort|desc|" + coords);
          mnu.Add(item);

          mnu.AddSeparator();
        }

        // Показ агрегатов
        item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspAggAllMembers", fPreferredLang), !h.TakeFiltersIntoCalculations, "tfic|all|" + coords);
        // The two aggregation items are mutually exclusive, so each one is checked by the opposite
        // value of TakeFiltersIntoCalculations.
        mnu.Add(item);
        item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspAggVisibleMembers", fPreferredLang), h.TakeFiltersIntoCalculations, "tfic|visible|" + coords);
        mnu.Add(item);

        mnu.AddSeparator();

        // Методы дриллдауна
        if (AllowDrilling)
        {
          // In grid mode every drill-all choice is always offered, grouped under one submenu, with
          // collapse as a separate item. Other cellset modes take a different path.
          if (CellsetMode == TCellsetMode.cmGrid)
          {
            item = new TGenericMenuItem(RadarUtils.GetResStr("repDrillAll", fPreferredLang));
            mnu.Add(item);

            m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillAllHierarchy", fPreferredLang), "", "drillall|h|" + coords);
            item.ChildItems.Add(m2);

            m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillAllLevel", fPreferredLang), "", "drillall|l|" + coords);
            item.ChildItems.Add(m2);

            m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillAllChildren", fPreferredLang), "", "drillall|p|" + coords);
            item.ChildItems.Add(m2);

            item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillAllUp", fPreferredLang), "", "drillall|c|" + coords);
            mnu.Add(item);
            
            mnu.AddSeparator();
          }
          else
          {
            // Outside grid mode, a level chooser appears only when the hierarchy has more than one
            // level. Each entry's command toggles visibility, so a visible level sends
            // "hidelevel|name" and a hidden one sends "showlevel|name".
            if (h.Levels.Count > 1)
            {
              item = new TGenericMenuItem(RadarUtils.GetResStr("rsLevelsToShow", fPreferredLang));
              mnu.Add(item);
              foreach (var l in h.Levels)
              {
                m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, l.DisplayName, l.Visible, (l.Visible ? "hidelevel" : "showlevel") + "|" + l.UniqueName);
                item.ChildItems.Add(m2);
              }
              mnu.AddSeparator();
            }

            // Each drill-all item is added only when its flag is set in the cell's
            // PossibleDrillActions. For example, if only esNextLevel and esCollapsed are set, the
            // menu gets only "level" and "up" entries.
            var a = cell.PossibleDrillActions;
            var s = RadarUtils.GetResStr("repDrillAll", fPreferredLang) + " ";

            if ((a & TPossibleDrillActions.esNextHierarchy) == TPossibleDrillActions.esNextHierarchy)
            {
              m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, s + RadarUtils.GetResStr("repDrillAllHierarchy", fPreferredLang), "", "drillall|h|" + coords);
              mnu.Add(m2);
            }

            if ((a & TPossibleDrillActions.esNextLevel) == TPossibleDrillActions.esNextLevel)
            {
              m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, s + RadarUtils.GetResStr("repDrillAllLevel", fPreferredLang), "", "drillall|l|" + coords);
              mnu.Add(m2);
            }

            if ((a & TPossibleDrillActions.esParentChild) == TPossibleDrillActions.esParentChild)
            {
              m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, s + RadarUtils.GetResStr("repDrillAllChildren", fPreferredLang), "", "drillall|p|" + coords);
              mnu.Add(m2);
            }

            if ((a & TPossibleDrillActions.esCollapsed) == TPossibleDrillActions.esCollapsed)
            {
              item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillAllUp", fPreferredLang), "", "drillall|c|" + coords);
              mnu.Add(item);
            }

            mnu.AddSeparator();
          }
        }

        // Member properties can only be listed when the level is backed by a cube level.
        if (level != null && level.CubeLevel != null)
        {
          FillPropertiesMenu(level, mnu);
        }

        FillFilterMenu(mnu, cell.Level, null, null, "");

        mnu.AddSeparator();

        // Показывать пустые
        item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repShowEmpty", fPreferredLang), h.ShowEmptyLines, (h.ShowEmptyLines ? "hideempty|" : "showempty|") + coords);
        mnu.Add(item);

        if (AllowPaging)
        {
          // Paging is offered only when the level has more members than fit on one page. For
          // example, with 50 lines per page and 120 members the item appears, but with 200 lines
          // per page it does not.
          if (cell.Level.PagerSettings.LinesInPage < cell.Level.CompleteMembersCount)
          {
            mnu.AddSeparator();
            // Разрешить разбиение на страницы для данного измерения 
            item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rsEnablePaging", fPreferredLang), cell.Level.PagerSettings.AllowPaging, (cell.Level.PagerSettings.AllowPaging ? "pagelevel|all|" : "pagelevel|allenable|") + coords);
            mnu.Add(item);
          }
        }
      }
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void MakeFilterMenu(string levelName)
    {
      // The menu is cleared first, so the filter menu is built on its own. The level is looked up
      // by name, and the name is also passed through to FillFilterMenu.
      mnu.Clear();
      FillFilterMenu(mnu, Dimensions.FindLevel(levelName), levelName, CellSet.DefaultMeasure, "");
      ConvertGenericMenu(mnu, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void MakeMeaserMenu()
    {
      // Unlike MakeFilterMenu, this appends to mnu without clearing it.
      var item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rsCreateCalcMeasure", fPreferredLang), ImageUrl("Calculated_add.gif"), "createcalculatedmeasure");
      mnu.Add(item);
      item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rspHideMeasuresIfPossible", fPreferredLang), AxesLayout.HideMeasureIfPossible, "changehidemeasures");
      mnu.Add(item);
      ConvertGenericMenu(mnu, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void MakeMenu(ICell c)
    {
      // These checks are separate ifs, not else-ifs, so a cell that implements more than one of
      // these interfaces gets each matching builder's items added one after another.
      if (c is ILevelCell)
      {
        RenderCaptionPopup((ILevelCell)c);
      }
      if (c is IDataCell)
      {
        RenderDataPopup((IDataCell)c);
      }
      if (c is IMemberCell)
      {
        IMemberCell mc = (IMemberCell)c;
        if (mc.Member != null)
        {
          if (mc.Member.MemberType == TMemberType.mtMeasure)
          {
            RenderMeasureMemberPopup(mc);
          }
          else if (mc.Member.MemberType != TMemberType.mtMeasureMode)
          {
            RenderMemberPopup(mc);
          }
        }
        else
        {
          // A grand total has no member: its menu holds the comment of the cell.
          var js = "javascript:$find('" + ClientID + "').modifyComment('" + mc.StartColumn + "|" + mc.StartRow + "','" + RadarUtils.GetResStr("rsCommentCellPrompt", fPreferredLang) + "','" + EncodeJsArgument(mc.Comment) + "')";
          mnu.Add(new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("rsCommentCell", fPreferredLang), ImageUrl("EditComment.gif"), js));
        }
      }

      // Builders end groups with AddSeparator. Removing a separator left at the bottom keeps the
      // menu from ending in a divider before custom items are added.
      if (mnu.Count > 0)
        if (mnu[mnu.Count - 1].ActionType == TGenericMenuActionType.Separator)
          mnu.RemoveAt(mnu.Count - 1);

      // Custom items are added after the cleanup, so a trailing separator added by an override
      // stays in the menu.
      OnFillCustomMenu(mnu, c);
      ConvertGenericMenu(mnu, null);
    }

    /// <summary>
    /// Hook for derived classes to add or change items for the given cell. The base implementation
    /// does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual void OnFillCustomMenu(TGenericMenu mnu, ICell cell)
    { }

    /// <summary>
    /// Derived classes turn the generic menu into their concrete menu form. Within this file it is
    /// always called with a null realMenu.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual void ConvertGenericMenu(TGenericMenu genericMenu, object realMenu)
    { }

    #region RenderMeasureMemberPopup
    /// <summary>Создает контекстное меню для заголовка меры</summary>
    /// <param name="mc">Ячейка с заголовком меры</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RenderMeasureMemberPopup(IMemberCell mc)
    {
      TGenericMenuItem item, m2;

      string resetFilterImg = ImageUrl("FiltrClear.png");
      string measureFilterImg = ImageUrl("FilterGrid.png");

      string coords = mc.StartColumn.ToString() + '|' + mc.StartRow.ToString();

      var measure = Measures[mc.Member.UniqueName];

      // Edit and delete are offered only for calculated measures that actually have an expression.
      if (measure.AggregateFunction == TFunction.stCalculated && !string.IsNullOrEmpty(measure.Expression))
      {
        item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rsEditCalcMeasure", fPreferredLang), ImageUrl("Calculated_edit.gif"), "editcalculatedmeasure|" + measure.UniqueName);
        mnu.Add(item);

        // Deleting a calculated measure refreshes only the data in RIA mode and refreshes
        // everything otherwise.
        item = new TGenericMenuItem(IsRia ? TGenericMenuActionType.RefreshData : TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("rsDeleteCalcMeasure", fPreferredLang), ImageUrl("Calculated_delete.gif"), "deletecalculatedmeasure|" + measure.UniqueName);
        mnu.Add(item);
      }

      // Hiding a measure is keyed by the member's unique name and always triggers a full refresh.
      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("repHideMeasure", fPreferredLang), "", "hidemeasure|" + mc.Member.UniqueName);
      mnu.Add(item);

      mnu.AddSeparator();

      // The reset item appears only when the measure currently has a filter. The value-filter
      // settings dialog is offered in every case.
      if (measure.Filter != null)
      {
        item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("repResetFilter", fPreferredLang), resetFilterImg, "resetcmfilter|" + measure.UniqueName);
        mnu.Add(item);
      }

      item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rsfcFiltersOnValue", fPreferredLang), measureFilterImg, "showmfiltersettings|" + measure.UniqueName);
      mnu.Add(item);

      mnu.AddSeparator();

      // Комментарии
      var js = "javascript:$find('" + ClientID + "').modifyComment('" + coords + "','" + RadarUtils.GetResStr("rsCommentCellPrompt", fPreferredLang) + "','" + EncodeJsArgument(mc.Comment) + "')";
      item = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("rsCommentCell", fPreferredLang), ImageUrl("EditComment.gif"), js);
      mnu.Add(item);

      // Показать как
      item = new TGenericMenuItem(RadarUtils.GetResStr("repShowAs", fPreferredLang));
      mnu.Add(item);

      // Each show mode becomes a checkable subitem, checked when it is visible. The mode is
      // identified in the command by its caption, for example
      // "measureshowmode|[Measures].[Sales]|Percent".
      foreach (var m in measure.ShowModes)
      {
        m2 = new TGenericMenuItem(TGenericMenuActionType.RefreshData, m.Caption, m.Visible, "measureshowmode|" + measure.UniqueName + "|" + m.Caption);
        item.ChildItems.Add(m2);
      }
    }

    private static string EncodeJsArgument(string value)
    {
      return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
    }
    #endregion
    #endregion

  }
}
