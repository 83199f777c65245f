using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// TrendEditor form
    /// </summary>
    internal partial class TTrendEditor : Common.TDialogOKCancel
    {   /// <summary>
        /// Shows TTrendEditor dialog box
        /// </summary>
        /// <param name="ATrend">Trend</param>
        /// <returns>DialogResult</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowEditor(TTrend ATrend)
        {
            TTrendEditor Editor = new TTrendEditor(ATrend);
            DialogResult Res = Editor.ShowDialog();
            Editor.Dispose();
            return Res;
        }

        #region Constructors
        /// <summary>
        /// Constructor of the TrendEditor
        /// </summary>
        /// <param name="ATrend">Trend</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TTrendEditor(TTrend ATrend)
            : base()
        {
            _Trend = ATrend;
            InitializeComponent();
            cbTrendType.Items.Clear();
            IList<TrendType> Values = Common.TCommon.GetStructFields<TrendType>();
            Object Selected = null;
            foreach (TrendType Item in Values)
            {
                Common.TCheckBoxItem<TrendType> v = new Common.TCheckBoxItem<TrendType>(Item.ToString(), Item);
                cbTrendType.Items.Add(Item);
                if (_Trend.TrendType.HasValue)
                {
                    if (_Trend.TrendType.Value == Item)
                        Selected = Item;
                }
            }
            cbTrendType.SelectedIndexChanged += new System.EventHandler(cbTrendType_SelectedIndexChanged);
            if (!_Trend.TrendType.HasValue)
            {
                cbTrendType.SelectedIndex = 0;
                Selected = null;
            }
            if (Selected != null)
                cbTrendType.SelectedIndex = cbTrendType.Items.IndexOf(Selected);


        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbTrendType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbTrendType.SelectedIndex == -1) return;
            _Trend.TrendType = (TrendType?)cbTrendType.SelectedItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TChartSeries GetSource(TChartSeries ASeries, TrendType ATrendType)
        {
            switch (ATrendType)
            {
                case TrendType.Line:
                    return GetSourceFromLine(ASeries);
                default:
                    throw new System.ArgumentException("Unexpected ATrendType value!");
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TChartSeries GetSourceFromLine(TChartSeries ASeries)
        {
            return null;

        }
        #region Save & Close methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void btnOK_Click(object sender, EventArgs e)
        {
            base.btnOK_Click(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void btnCancel_Click(object sender, EventArgs e)
        {
            base.btnCancel_Click(sender, e);
        }
        #endregion


        #region Removing Trend
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRemove_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion


        #region Dispose
        /// <summary>
        /// Dispose dialog
        /// </summary>
        /// <param name="disposing"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
