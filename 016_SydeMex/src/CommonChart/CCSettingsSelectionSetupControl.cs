/*
 * A WinForms editor for a TSettingSelection value. InnerLoadEditingValue copies the value into the
 * designer-built controls, and InnerSaveEditingValue copies the controls back into the same
 * object. Every control change calls EditingValueChange. The outer-glow part is edited by a nested
 * CCSettingsGCMSetupControl, which has its own EditingValue and save step. PropertyDisplayName,
 * ColorButtonClick, FixButtonColor and EditingValueChange are inherited through the generic base.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Binds the generic base to TSettingSelection under a non-generic name that the partial class
    /// derives from; it adds no members.
    /// </summary>
    internal class CCSettingsSelectionSetupControlBase : CCSettingsCommonSetupControl<TSettingSelection>
    {
        protected CCSettingsSelectionSetupControlBase()
        {
        }
    }

    internal partial class CCSettingsSelectionSetupControl : CCSettingsSelectionSetupControlBase
    {
        public CCSettingsSelectionSetupControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the labels and gives them the
            // literal texts this call replaces.
            InitializeDisplayNames();
        }

        /// <summary>
        /// A null type asks for a name of a top-level TSettingSelection property; typeof(TRadiuses)
        /// is passed for the four corner labels, whose properties live on the nested Radiuses
        /// object.
        /// </summary>
        private void InitializeDisplayNames()
        {
            labelBackground.Text = PropertyDisplayName("Background", null);
            labelBorderColor.Text = PropertyDisplayName("BorderColor", null);
            labelGradient.Text = PropertyDisplayName("Gradient", null);
            labelBorderWidth.Text = PropertyDisplayName("BorderWidth", null);
            labelFillType.Text = PropertyDisplayName("FillType", null);
            groupBoxOuterLight.Text = PropertyDisplayName("OuterGlow", null);
            groupBoxRadiuses.Text = PropertyDisplayName("Radiuses", null);

            labelRLeftTop.Text = PropertyDisplayName("LeftTop", typeof(TRadiuses));
            labelRRightTop.Text = PropertyDisplayName("RightTop", typeof(TRadiuses));
            labelRLeftBottom.Text = PropertyDisplayName("LeftBottom", typeof(TRadiuses));
            labelRRightBottom.Text = PropertyDisplayName("RightBottom", typeof(TRadiuses));
        }

        protected override void InnerLoadEditingValue()
        {
            // The designer's placeholder items are replaced on every load, so the combo index maps
            // to TFillType only through FillTypeToComboBoxIndex and FillTypeFromComboBoxIndex.
            comboBoxFillType.Items.Clear();
            comboBoxFillType.Items.AddRange(EnumValueNames<TFillType>());

            // With no value, the controls keep whatever they showed before; only the combo items
            // and button colours are refreshed.
            if (EditingValue != null)
            {
                buttonBackground.BackColor = EditingValue.Background;
                buttonBorderColor.BackColor = EditingValue.BorderColor;
                gradientControl.Gradient = EditingValue.Gradient;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // which the designer leaves at the defaults 0..100, so a width or radius of 101
                // fails here.
                numericUpDownBorderWidth.Value = EditingValue.BorderWidth;
                comboBoxFillType.SelectedIndex = FillTypeToComboBoxIndex(EditingValue.FillType);

                controlOuterLight.EditingValue = EditingValue.OuterGlow;

                numericUpDownRLeftTop.Value = EditingValue.Radiuses.LeftTop;
                numericUpDownRLeftBottom.Value = EditingValue.Radiuses.LeftBottom;
                numericUpDownRRightTop.Value = EditingValue.Radiuses.RightTop;
                numericUpDownRRightBottom.Value = EditingValue.Radiuses.RightBottom;
            }

            FixButtonColor(buttonBackground);
            FixButtonColor(buttonBorderColor);
        }

        /// <summary>
        /// No null check: EditingValue and its Radiuses must both be set before saving.
        /// </summary>
        protected override void InnerSaveEditingValue()
        {
            EditingValue.Background = buttonBackground.BackColor;
            EditingValue.BorderColor = buttonBorderColor.BackColor;
            EditingValue.Gradient = gradientControl.Gradient;
            // The decimal is cast to int, which drops any fraction; with the default zero decimal
            // places the value is already whole.
            EditingValue.BorderWidth = (int)numericUpDownBorderWidth.Value;
            EditingValue.FillType = FillTypeFromComboBoxIndex(comboBoxFillType.SelectedIndex);

            // The nested editor saves its controls into its own EditingValue first, so the object
            // read on the next line carries the user's outer-glow edits.
            controlOuterLight.SaveEditingValue();
            EditingValue.OuterGlow = controlOuterLight.EditingValue;

            // Radiuses is changed in place rather than replaced.
            EditingValue.Radiuses.LeftTop = (int)numericUpDownRLeftTop.Value;
            EditingValue.Radiuses.LeftBottom = (int)numericUpDownRLeftBottom.Value;
            EditingValue.Radiuses.RightTop = (int)numericUpDownRRightTop.Value;
            EditingValue.Radiuses.RightBottom = (int)numericUpDownRRightBottom.Value;

        }

        protected override TSettingSelection MakeNewEditingValue()
        {
            return new TSettingSelection();
        }

        private void buttonBackground_Click(object sender, System.EventArgs e)
        {
            // The chosen colour is kept only in the button's BackColor, which
            // InnerSaveEditingValue reads back.
            ColorButtonClick(buttonBackground);
        }

        private void buttonBorderColor_Click(object sender, System.EventArgs e)
        {
            ColorButtonClick(buttonBorderColor);
        }

        /// <summary>
        /// These handlers also fire when InnerLoadEditingValue sets control values from code and
        /// the value actually changes.
        /// </summary>
        private void comboBoxFillType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EditingValueChange();
        }

        private void numericUpDownBorderWidth_ValueChanged(object sender, System.EventArgs e)
        {
            EditingValueChange();
        }

        private void numericUpDownRLeftTop_ValueChanged(object sender, System.EventArgs e)
        {
            EditingValueChange();
        }

        private void numericUpDownRLeftBottom_ValueChanged(object sender, System.EventArgs e)
        {
            EditingValueChange();
        }

        private void numericUpDownRRightTop_ValueChanged(object sender, System.EventArgs e)
        {
            EditingValueChange();
        }

        private void numericUpDownRRightBottom_ValueChanged(object sender, System.EventArgs e)
        {
            EditingValueChange();
        }

        private void gradientControl_GradientChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void controlOuterLight_EditingValueChanged(object sender, System.EventArgs e)
        {
            EditingValueChange();
        }

        /// <summary>
        /// InitializeComponent subscribes this empty handler, so deleting it also needs that
        /// subscription removed.
        /// </summary>
        private void CCSettingsSelectionSetupControl_Load(object sender, System.EventArgs e)
        {
        }
    }
}
