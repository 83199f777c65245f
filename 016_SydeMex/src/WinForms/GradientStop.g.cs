#pragma warning disable 1591

namespace SydeMex.WinForms
{
    using System;
	using RadarUtils = SydeMex.Common.RadarUtils;
	using TCommonWF = SydeMex.WinForms.TCommonWF;
	using __TExcel__ = SydeMex.WinForms.__TExcel__;
	using TExcelSaveParams = SydeMex.WinForms.TExcelSaveParams;
	using TExcelSaveParamsGrid = SydeMex.WinForms.TExcelSaveParamsGrid;
	using TExcelSaveParamsPrintedGrid = SydeMex.WinForms.TExcelSaveParamsPrintedGrid;
	using TExcelSaveParamsSheet = SydeMex.WinForms.TExcelSaveParamsSheet;
	using TExcelXYItem = SydeMex.WinForms.TExcelXYItem;
	using TOpenXml = SydeMex.WinForms.TOpenXml;
	using OpenXmlCollection = System.Collections.Generic.IEnumerable<DocumentFormat.OpenXml.OpenXmlElement>;
	using ColumnList = System.Collections.Generic.IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Column>;
	using Column = DocumentFormat.OpenXml.Spreadsheet.Column;
	using RowList = System.Collections.Generic.IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row>;
	using Row = DocumentFormat.OpenXml.Spreadsheet.Row;
	using CellList = System.Collections.Generic.IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Cell>;
	using ColumnDefList = System.Collections.Generic.IEnumerable<DocumentFormat.OpenXml.Spreadsheet.ColumnDefinition>;
	using ColumnDefinition = DocumentFormat.OpenXml.Spreadsheet.ColumnDefinition;
	using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
	using MergeCellList = System.Collections.Generic.IEnumerable<DocumentFormat.OpenXml.Spreadsheet.MergeCell>;
	using MergeCell = DocumentFormat.OpenXml.Spreadsheet.MergeCell;
	using System.Collections.Generic;
	using System.Web;
	using System.Drawing;
	using System.Windows.Forms;

    internal class GradientStop
    {
        public Color Color { get;set;}
        public Double Offset { get;set;}

        public GradientStop()
        {
        }

        public GradientStop(Color color, Double AOffset) : this()
        {
            Color = color;
            Offset = AOffset;
        }


    }

}
#pragma warning restore 1591
