/*
 * Edits a TSettingLine's show flag, color and dash style through a checkbox, a color button and a
 * combo box, using the generic setup base. Loading refills the combo box with localized DashStyle
 * names and copies the object's values into the controls. Every control event goes to
 * EditingValueChange, which writes all three fields back and raises EditingValueChanged unless a
 * load is running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SydeMex.CommonChart;

namespace SydeMex.CommonChart
{    
    /// <summary>
    /// Closes the generic base over TSettingLine so the partial control class derives from a
    /// non-generic type.
    /// </summary>
    internal class CCSettingsCrossApparanceSetupControlBase : CCSettingsCommonSetupControl<TSettingLine> { protected CCSettingsCrossApparanceSetupControlBase() { } }
    
    // Компонент для работы с настройками TSettingLine
    internal partial class CCSettingsCrossApparanceSetupControl: CCSettingsCrossApparanceSetupControlBase
    {
        #region Methods

        public CCSettingsCrossApparanceSetupControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the labels must exist; the designer's
            // captions are replaced with DisplayName attributes or the property names.
            InitCaptions();
        }

        private void InitCaptions()
        {
            labelShow.Text = PropertyDisplayName("Show", null);
            labelColor.Text = PropertyDisplayName("Color", null);
            labelDashStyle.Text = PropertyDisplayName("DashStyle", null);
        }

        // Загружает значения в элементы управления
        protected override void InnerLoadEditingValue()
        {
            // The items are rebuilt on every load in GetStructFields order, replacing the
            // designer's list, so combo box indices match DashStyleToComboBoxIndex.
            comboBoxDashStyle.Items.Clear();
            comboBoxDashStyle.Items.AddRange(CCSettingsCommonSetupControl<TSettingLine>.EnumValueNames<DashStyle>());
            if (EditingValue != null)
            {
                checkBoxShow.Checked = EditingValue.Show;
                buttonColor.BackColor = EditingValue.Color;
                comboBoxDashStyle.SelectedIndex = CCSettingsCommonSetupControl<TSettingLine>.DashStyleToComboBoxIndex(EditingValue.DashStyle);
            }
            // Runs even when there is no value, so the button's text still contrasts with its
            // current background.
            FixButtonColor(buttonColor);
        }

        // Записывает значения в объект
        protected override void InnerSaveEditingValue()
        {
            // All three fields are written back together, whichever control raised the change.
            EditingValue.Show = checkBoxShow.Checked;
            EditingValue.Color = buttonColor.BackColor;
            EditingValue.DashStyle = DashStyleFromComboBoxIndex(comboBoxDashStyle.SelectedIndex);
        }

        protected override TSettingLine MakeNewEditingValue()
        {
            // Lets the EditingValue setter turn a null assignment into a default TSettingLine.
            return new TSettingLine();
        }

        private void checkBoxShow_CheckedChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        #endregion

        #region Interface events

        // Кнопка выбора цвета
        private void buttonColor_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonColor);
        }

        // Выбор типа линии
        private void comboBoxDashStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        #endregion
    }
}
