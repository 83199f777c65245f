/*
 * Declares shared contracts for the web control layer: callback kinds, small internal interfaces
 * for cloning, responses, drillthrough and entry elements, public event delegates, and enums for
 * alignment, images, actions, paging, styles and chart series. Only declarations appear here, with
 * no member bodies.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using SydeMex.CyriTia.Common;
using System.Windows;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Values are implicit and count from 0 in declaration order, from HierarchyEditor 0 to
    /// MembersList 9, so inserting a name shifts every later value wherever the numbers are stored
    /// or compared.
    /// </summary>
    internal enum CallbackData
    {
        HierarchyEditor,
        HierarchyEditorTree,
        Nothing,
        Data,
        PivotAndData,
        Popup,
        FilterSettings,
        ClientError,
        TableData,
        MembersList,
    }

    internal interface ICloneExported
    {
        System.Windows.FrameworkElement Clone();
    }

    internal interface IRiaControl
    {
        string GetResponse(bool isInit);
    }

    public delegate void ContextMenuClickHandler(object sender, ContextMenuClickArgs e);
    public delegate void DrawCellEventHandler(object sender, DrawCellEventArgs e);
    public delegate void DrillthroughActionEvent(object sender, DrillthroughActionArgs e);
    public delegate void GridToolboxItemActionHandler(object sender, GridToolboxItemActionArgs e);
    public delegate void ShowRIAContextMenuEventHandler(object sender, ShowRIAContextMenuEventArgs e);

    /// <summary>
    /// NotSet comes first, so it is 0 and is the default value of any field of this type.
    /// </summary>
    public enum HAlignment
    {
        NotSet,
        Left,
        Center,
        Right
    }

    internal interface IxmlGetBack
    {
        object GetBack();
    }

    internal enum TBreakedMode
    {
        None,
        Prefix,
        Postfix,
        Both
    }

    internal enum TCellsetMode
    {
        cmGrid,
        cmChart
    }

    /// <summary>
    /// Each Description attribute gives readable text for its member, which System.ComponentModel
    /// consumers such as property grids can show in place of the member name.
    /// </summary>
    public enum ImagePosition
    {
        [Description("Left on text")]
        ipLeftOnText,
        [Description("Right on text")]
        ipRightOnText,
        [Description("Top on text")]
        ipTopOnText,
        [Description("Bottom on text")]
        ipBottomOnText,
        [Description("Behind on text")]
        ipBehindOnText,
    }


    /// <summary>
    /// Only getters are required, so an implementer may keep all three names read-only.
    /// </summary>
    public interface IDescriptionable
    {
        string DisplayName
        {
            get;
        }

        string Description
        {
            get;
        }

        string UniqueName
        {
            get;
        }
    }

    /// <summary>
    /// Nothing is 0, so it is the default value of an unassigned OLAPAction.
    /// </summary>
    public enum OLAPAction
    {
        Nothing,
        RequestMenu,
        RequestFilterMenu,
        RequestMembers,
        StringAction,
        ApplyMemberFilter,
        ApplyChartMembersFilter,
        RequestConnectionInfo,
        UploadStateFile,
        RequestStateFile,
        ExportData
    }

    internal interface IArrayDrilltrough
    {
        /// <summary>
        /// The method returns nothing, so any result must reach the caller through the DataTable it
        /// passes in or through the implementer's own state.
        /// </summary>
        void Drillthrough(IList<ICubeAddress> addresses, IList<TMeasure> measures, DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod);
    }

    public enum PageBreakMode
    {
        [Description("Page in lines")]
        Columns,

        [Description("Pages in rows")]
        Rows
    }

    /// <summary>
    /// Entry has a setter as well as a getter, so an implementer must accept a FrameworkElement
    /// assigned from outside.
    /// </summary>
    internal interface IEntryAble
    {
        System.Windows.FrameworkElement Entry
        {
            get;
            set;
        }
    }

    public enum RiaControlStyles
    {
        Office2003,
        WindowsXP,
        BlueIce,
        Gray,
        Green,
        Olive,
        Simple
    }

    /// <summary>
    /// Values follow declaration order from Scatter 0 to StackedLine100 15, and each stacked kind
    /// has a plain form and a 100 form.
    /// </summary>
    public enum SeriesType
    {
        Scatter,
        Line,
        Column,
        Bar,
        Spline,
        Pie,
        Step,
        Area,
        StackedArea,
        StackedBar,
        StackedColumn,
        StackedLine,
        StackedArea100,
        StackedBar100,
        StackedColumn100,
        StackedLine100
    }
}
