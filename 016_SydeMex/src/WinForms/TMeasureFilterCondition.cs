/*
 * A modal WinForms dialog that edits a value filter on one measure. The static ModifyFilterDialog
 * builds the form, fills the condition combo with localized texts, loads the current values and
 * shows it. Picking a condition switches between a one-value and a two-value layout through
 * SetMode, which resizes the table columns and renumbers the tab order. Each text or selection
 * change re-runs SetFilterConditionList to enable or disable OK and Reset. OK writes a new filter
 * onto the measure and Reset clears it, and in both cases the caller rebuilds the grid's cell set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
//сравнения
	internal class TMeasureFilterCondition : IcForm
	{
		/// <summary>
		/// Number of value boxes in use: one, or two for a range condition.
		/// </summary>
		enum TFilterGridMode
		{
			fgmSingle = 1,
			fgmDouble = 2
		}

		/// <summary>
		/// Maps each localized condition text back to its enum value, and is filled in
		/// ModifyFilterDialog. Add throws if two conditions share the same text.
		/// </summary>
		SortedList<string, SydeMex.Common.TOLAPFilterCondition> fConditions = new SortedList<string, SydeMex.Common.TOLAPFilterCondition>();

		/// <summary>
		/// A new filter for the measure, filled in btOk_Click and only then assigned to
		/// Measure.Filter.
		/// </summary>
		private TMeasureFilter FParam;

    /// <summary>
    /// Current layout, set by SetMode. SetFilterConditionList and btOk_Click read it to decide
    /// whether a second value is required.
    /// </summary>
    TFilterGridMode FMode;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btOk;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.ComboBox cbCondition;
		private System.Windows.Forms.TableLayoutPanel layout;
		private System.Windows.Forms.TextBox tbSecond;
		private System.Windows.Forms.TextBox tbFirst;
		private System.Windows.Forms.Label lbAnd;
		private System.Windows.Forms.Button btResetFilter;
		private System.Windows.Forms.Panel pnRestrictTo;
		private System.Windows.Forms.RadioButton rbFactTableValues;
		private System.Windows.Forms.RadioButton rbAggregates;
		private System.Windows.Forms.Label lbRestrict;

		public TMeasureFilterCondition()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Only fcBetween and fcNotBetween need two inputs.
    /// </summary>
    TFilterGridMode GetFilterGridModeFromFilterCondition(SydeMex.Common.TOLAPFilterCondition fc)
    {
      switch (fc)
      {
        case SydeMex.Common.TOLAPFilterCondition.fcBetween:
        case SydeMex.Common.TOLAPFilterCondition.fcNotBetween:
          return TFilterGridMode.fgmDouble;
        default:
          return TFilterGridMode.fgmSingle;
      }
    }

    void SetMode(TFilterGridMode mode)
    {
      FMode = mode;
      // Each array is renumbered separately, starting from zero.
      Control[][] controlRanges = new Control[][]
      {
        new Control[] { cbCondition, tbFirst, lbAnd, tbSecond, rbAggregates, rbFactTableValues, btOk, btResetFilter, btCancel }
        , new Control[] { rbAggregates, rbFactTableValues }
        , new Control[] { btOk, btResetFilter, btCancel }
        , new Control[] { gbTitle, pnRestrictTo, panel1 }
      };

      Control[] moveControls = new Control[]
      {
        lbAnd, tbSecond
      };

      // Cancel is taken out of the tab stops, so the renumbering below puts it after every control
      // that is a tab stop.
      btCancel.TabStop = false;

      switch (mode)
      {
        case TFilterGridMode.fgmSingle:
          // Columns 0 and 1 get 50% each, and the zero width on columns 2 and 3 hides the "and"
          // label and the second box.
          layout.ColumnStyles[0].Width = 
          layout.ColumnStyles[1].Width = 
            50;
          layout.ColumnStyles[2].Width =
          layout.ColumnStyles[3].Width = 0;
          foreach (Control c in moveControls)
            c.TabStop = false;
          break;
        case TFilterGridMode.fgmDouble:
          // The widths are 30, 30, 10 and 30 percent, so both value boxes and the label fit.
          layout.ColumnStyles[0].Width = 
          layout.ColumnStyles[1].Width = 30;
          layout.ColumnStyles[2].Width = 10;
          layout.ColumnStyles[3].Width = 30;
          foreach (Control c in moveControls)
            c.TabStop = true;
          break;
      }
      // The first pass numbers the tab-stop controls in array order and the second pass continues
      // with the others. For example, btOk, btResetFilter and btCancel get 0, 1 and 2.
      foreach (Control[] controlArray in controlRanges)
      {
        int TabIndex = 0;
        for (int i = 0; i < controlArray.Length; i++)
        {
          if (controlArray[i].TabStop)
          {
            controlArray[i].TabIndex = TabIndex;
            TabIndex++;
          }
        }

        for (int i = 0; i < controlArray.Length; i++)
        {
          if (controlArray[i].TabStop == false)
          {
            controlArray[i].TabIndex = TabIndex;
            TabIndex++;
          }
        }
      }
    }

    /// <summary>
    /// A Comparison that puts the lower control first and, on the same row, the one further right
    /// first. With a.Top=10 and b.Top=40 it returns 30, so a sorts after b.
    /// </summary>
    int CompareControlTabOrder(Control a, Control b)
    {
      if (a.Top != b.Top)
        return b.Top - a.Top;
      else
        return -(a.Left - b.Left);
    }

		/// <summary>
		/// Returns true when the dialog closes with OK, whether by OK or by Reset, after the cell
		/// set is rebuilt. Otherwise it returns false.
		/// </summary>
		static public bool ModifyFilterDialog(TMeasureFilter filter)
		{
			TMeasureFilterCondition dialog = new TMeasureFilterCondition();
			if (filter != null)
				dialog.FParam = new TMeasureFilter(filter.Measure);

			//Инициализируем форму
			dialog.btCancel.Text = RadarUtils.GetResStr("rsCancel");
			dialog.btOk.Text = RadarUtils.GetResStr("rsOk");
			dialog.Text = string.Format(RadarUtils.GetResStr("rsfcTitleValue"), filter.Measure.DisplayName);

      dialog.gbTitle.Text = RadarUtils.GetResStr("rsfcPrompt");
      dialog.lbAnd.Text = RadarUtils.GetResStr("rsAnd");
      dialog.btResetFilter.Text = RadarUtils.GetResStr("repResetFilter");

			// Runs while the combo is still empty (SelectedIndex is -1), so OK and Reset start
			// disabled.
			dialog.SetFilterConditionList();

      // Each resource key is "rs" plus the enum name. The text found becomes both a key in
      // fConditions and a combo item, and the measure's current condition is preselected.
      foreach (SydeMex.Common.TOLAPFilterCondition fc
      in new SydeMex.Common.TOLAPFilterCondition[]{
          SydeMex.Common.TOLAPFilterCondition.fcEqual,
          SydeMex.Common.TOLAPFilterCondition.fcNotEqual,
          SydeMex.Common.TOLAPFilterCondition.fcLess,
          SydeMex.Common.TOLAPFilterCondition.fcNotLess,
          SydeMex.Common.TOLAPFilterCondition.fcGreater,
          SydeMex.Common.TOLAPFilterCondition.fcNotGreater,
          SydeMex.Common.TOLAPFilterCondition.fcBetween,
          SydeMex.Common.TOLAPFilterCondition.fcNotBetween})
      {
        string value = RadarUtils.GetResStr("rs" + fc.ToString());
        dialog.fConditions.Add(value, fc);
        dialog.cbCondition.Items.Add(value);
        if (fc == filter.FilterCondition)
          dialog.cbCondition.SelectedItem = value;
      }

      // The boxes are filled only when the measure already has a filter; otherwise they stay
      // empty.
      if (filter.Measure.Filter != null)
      {
        dialog.tbFirst.Text = filter.FirstValue;
        dialog.tbSecond.Text = filter.SecondValue;
      }

      dialog.SetMode(dialog.GetFilterGridModeFromFilterCondition(filter.FilterCondition));

      // The restriction choice is shown only for the two desktop product IDs. Otherwise the panel
      // is hidden and the form shrinks by its height so no gap is left.
      if (filter.Measure.Grid.Cube.GetProductID() == SydeMex.Common.RadarUtils.rsWinFormsDesktop ||
          filter.Measure.Grid.Cube.GetProductID() == SydeMex.Common.RadarUtils.rsWpfDesktop)
      {

        dialog.lbRestrict.Text = RadarUtils.GetResStr("rsRestricts");
        dialog.rbAggregates.Text = RadarUtils.GetResStr("rsAggregatedValues");
        dialog.rbFactTableValues.Text = RadarUtils.GetResStr("rsFactTableValues");
        // Any other value leaves the designer default, rbAggregates, checked.
        if (filter.RestrictsTo == TMeasureFilterRestriction.mfrFactTable)
          dialog.rbFactTableValues.Checked = true;

      }
      else
      {
        dialog.pnRestrictTo.Visible = false;
        dialog.Height -= dialog.pnRestrictTo.Height;
      }

      if (dialog.ShowDialog() == DialogResult.OK)
      {
        (filter.Measure.Grid as SydeMex.WinForms.TOLAPControlGeneral).CellSet.Rebuild();
        return true;
      }
      else
        return false;
		}

		/// <summary>
		/// OK and Reset are enabled only when a condition is selected and the first value is
		/// filled. In two-value mode the second value must also be non-empty.
		/// </summary>
		private void SetFilterConditionList()
		{
			bool isDone = false;
      if (cbCondition.Visible && cbCondition.SelectedIndex != -1 && tbFirst.Text.IsFill() )
			  isDone = true;

      if (FMode == TFilterGridMode.fgmDouble && tbSecond.Text.IsNullOrEmpty())
        isDone = false;

      btOk.Enabled = isDone;
      btResetFilter.Enabled = isDone;
		}

		/// <summary>
		/// btOk has DialogResult OK, so setting the form's DialogResult to None keeps the dialog
		/// open when input is missing.
		/// </summary>
		void btOk_Click(object sender, EventArgs e)
		{
			if (tbFirst.Text == "")
				this.DialogResult = System.Windows.Forms.DialogResult.None;

			if (tbSecond.Text == "" && FMode == TFilterGridMode.fgmDouble)
				this.DialogResult = System.Windows.Forms.DialogResult.None;

			if (cbCondition.Text == "")
				this.DialogResult = System.Windows.Forms.DialogResult.None;

			// The combo text can be typed in, so it must exactly match one of the items.
			if (cbCondition.Text != "" && cbCondition.Items.Count > 0)
			{
				bool isFind = false;
				for (int i = 0; i < cbCondition.Items.Count; i++)
				{
					if (cbCondition.Text == cbCondition.Items[i].ToString())
					{
						isFind = true;
						break;
					}
				}
				if (isFind == false)
					this.DialogResult = System.Windows.Forms.DialogResult.None;
			}

			if (this.DialogResult == System.Windows.Forms.DialogResult.None)
				return;

			FParam.FirstValue = tbFirst.Text;
			FParam.SecondValue = tbSecond.Text;
			// The validated text is a key in fConditions, so the lookup writes the matching
			// condition straight into the field.
			fConditions.TryGetValue(cbCondition.Text, out FParam.fCondition);
      FParam.RestrictsTo = rbAggregates.Checked
          ? TMeasureFilterRestriction.mfrAggregatedValues
          : TMeasureFilterRestriction.mfrFactTable;

      // The measure is changed only here; Cancel leaves its filter as it was.
      FParam.Measure.Filter = FParam;
    }

		/// <summary>
		/// The layout is rebuilt only when the mode actually changes. The buttons are always
		/// re-evaluated, because the second value may have become required.
		/// </summary>
		void cbCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			{
				SydeMex.Common.TOLAPFilterCondition fc;
				fConditions.TryGetValue(cbCondition.Text, out fc);
				TFilterGridMode newMode = GetFilterGridModeFromFilterCondition(fc);
        if (newMode != FMode)
          SetMode(newMode);

				SetFilterConditionList();
			}
		}

		/// <summary>
		/// Runs after all values are loaded, so the button state reflects them, and then puts the
		/// cursor in the first value box.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e)
		{
			SetFilterConditionList();
			tbFirst.Focus();
		}

		/// <summary>
		/// Clears the measure's filter and closes with OK, so ModifyFilterDialog rebuilds the cell
		/// set without any filter.
		/// </summary>
		private void btResetFilter_Click(object sender, EventArgs e)
		{
			FParam.Measure.Filter = null;
			DialogResult = System.Windows.Forms.DialogResult.OK;

			SetFilterConditionList();
		}

		private void panel1_CausesValidationChanged(object sender, EventArgs e)
		{

		}

    /// <summary>
    /// Handles tbFirst; any edit re-evaluates the buttons.
    /// </summary>
    void tbText_TextChanged(object sender, EventArgs e)
    {
      SetFilterConditionList();
    }

    /// <summary>
    /// The second value matters only in two-value mode, which SetFilterConditionList checks.
    /// </summary>
    void tbSecond_TextChanged(object sender, EventArgs e)
    {
      SetFilterConditionList();
    }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the form layout. At runtime the texts, column widths and tab indices set here are
		/// replaced by ModifyFilterDialog and SetMode.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbTitle = new System.Windows.Forms.GroupBox();
			this.layout = new System.Windows.Forms.TableLayoutPanel();
			this.cbCondition = new System.Windows.Forms.ComboBox();
			this.tbFirst = new System.Windows.Forms.TextBox();
			this.lbAnd = new System.Windows.Forms.Label();
			this.tbSecond = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btResetFilter = new System.Windows.Forms.Button();
			this.btOk = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.pnRestrictTo = new System.Windows.Forms.Panel();
			this.rbFactTableValues = new System.Windows.Forms.RadioButton();
			this.rbAggregates = new System.Windows.Forms.RadioButton();
			this.lbRestrict = new System.Windows.Forms.Label();
			this.gbTitle.SuspendLayout();
			this.layout.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnRestrictTo.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbTitle
			// 
			this.gbTitle.Controls.Add(this.layout);
			this.gbTitle.Location = new System.Drawing.Point(0, 6);
			this.gbTitle.Name = "gbTitle";
			this.gbTitle.Size = new System.Drawing.Size(630, 48);
			this.gbTitle.TabIndex = 1;
			this.gbTitle.TabStop = false;
			this.gbTitle.Text = "Show items only meeting the following condition:";
			// 
			// layout
			// 
			this.layout.ColumnCount = 4;
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout.Controls.Add(this.cbCondition, 0, 0);
			this.layout.Controls.Add(this.tbFirst, 1, 0);
			this.layout.Controls.Add(this.lbAnd, 2, 0);
			this.layout.Controls.Add(this.tbSecond, 3, 0);
			this.layout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layout.Location = new System.Drawing.Point(3, 16);
			this.layout.Name = "layout";
			this.layout.RowCount = 1;
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.layout.Size = new System.Drawing.Size(624, 29);
			this.layout.TabIndex = 4;
			// 
			// cbCondition
			// 
			this.cbCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbCondition.DropDownHeight = 150;
			this.cbCondition.FormattingEnabled = true;
			this.cbCondition.IntegralHeight = false;
			this.cbCondition.Location = new System.Drawing.Point(3, 3);
			this.cbCondition.Name = "cbCondition";
			this.cbCondition.Size = new System.Drawing.Size(150, 21);
			this.cbCondition.TabIndex = 0;
			this.cbCondition.SelectedIndexChanged += new System.EventHandler(this.cbCondition_SelectedIndexChanged);
			// 
			// tbFirst
			// 
			this.tbFirst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbFirst.Location = new System.Drawing.Point(159, 3);
			this.tbFirst.Name = "tbFirst";
			this.tbFirst.Size = new System.Drawing.Size(150, 20);
			this.tbFirst.TabIndex = 6;
			this.tbFirst.TextChanged += new System.EventHandler(this.tbText_TextChanged);
			// 
			// lbAnd
			// 
			this.lbAnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbAnd.Location = new System.Drawing.Point(315, 0);
			this.lbAnd.Name = "lbAnd";
			this.lbAnd.Size = new System.Drawing.Size(150, 24);
			this.lbAnd.TabIndex = 8;
			this.lbAnd.Text = "lbAnd";
			this.lbAnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tbSecond
			// 
			this.tbSecond.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSecond.Location = new System.Drawing.Point(471, 3);
			this.tbSecond.Name = "tbSecond";
			this.tbSecond.Size = new System.Drawing.Size(150, 20);
			this.tbSecond.TabIndex = 3;
			this.tbSecond.TextChanged += new System.EventHandler(this.tbSecond_TextChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btResetFilter);
			this.panel1.Controls.Add(this.btOk);
			this.panel1.Controls.Add(this.btCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 120);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(630, 45);
			this.panel1.TabIndex = 4;
			// 
			// btResetFilter
			// 
			this.btResetFilter.Location = new System.Drawing.Point(442, 10);
			this.btResetFilter.Name = "btResetFilter";
			this.btResetFilter.Size = new System.Drawing.Size(95, 23);
			this.btResetFilter.TabIndex = 6;
			this.btResetFilter.Text = "Reset filter";
			this.btResetFilter.UseVisualStyleBackColor = true;
			this.btResetFilter.Click += new System.EventHandler(this.btResetFilter_Click);
			// 
			// btOk
			// 
			this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Location = new System.Drawing.Point(361, 10);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(75, 23);
			this.btOk.TabIndex = 5;
			this.btOk.Text = "Ok";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new System.EventHandler(this.btOk_Click);
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(543, 10);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 4;
			this.btCancel.Text = "Cancel";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// pnRestrictTo
			// 
			this.pnRestrictTo.Controls.Add(this.rbFactTableValues);
			this.pnRestrictTo.Controls.Add(this.rbAggregates);
			this.pnRestrictTo.Controls.Add(this.lbRestrict);
			this.pnRestrictTo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnRestrictTo.Location = new System.Drawing.Point(0, 51);
			this.pnRestrictTo.Name = "pnRestrictTo";
			this.pnRestrictTo.Size = new System.Drawing.Size(630, 69);
			this.pnRestrictTo.TabIndex = 5;
			// 
			// rbFactTableValues
			// 
			this.rbFactTableValues.AutoSize = true;
			this.rbFactTableValues.Location = new System.Drawing.Point(15, 44);
			this.rbFactTableValues.Name = "rbFactTableValues";
			this.rbFactTableValues.Size = new System.Drawing.Size(85, 17);
			this.rbFactTableValues.TabIndex = 2;
			this.rbFactTableValues.TabStop = true;
			this.rbFactTableValues.Text = "radioButton2";
			this.rbFactTableValues.UseVisualStyleBackColor = true;
			// 
			// rbAggregates
			// 
			this.rbAggregates.AutoSize = true;
			this.rbAggregates.Checked = true;
			this.rbAggregates.Location = new System.Drawing.Point(15, 21);
			this.rbAggregates.Name = "rbAggregates";
			this.rbAggregates.Size = new System.Drawing.Size(85, 17);
			this.rbAggregates.TabIndex = 1;
			this.rbAggregates.TabStop = true;
			this.rbAggregates.Text = "radioButton1";
			this.rbAggregates.UseVisualStyleBackColor = true;
			// 
			// lbRestrict
			// 
			this.lbRestrict.AutoSize = true;
			this.lbRestrict.Location = new System.Drawing.Point(12, 5);
			this.lbRestrict.Name = "lbRestrict";
			this.lbRestrict.Size = new System.Drawing.Size(35, 13);
			this.lbRestrict.TabIndex = 0;
			this.lbRestrict.Text = "label1";
			// 
			// TMeasureFilterCondition
			// 
			this.AcceptButton = this.btOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(630, 165);
			this.Controls.Add(this.pnRestrictTo);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.gbTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TMeasureFilterCondition";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filter on measure";
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.gbTitle.ResumeLayout(false);
			this.layout.ResumeLayout(false);
			this.layout.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.pnRestrictTo.ResumeLayout(false);
			this.pnRestrictTo.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
