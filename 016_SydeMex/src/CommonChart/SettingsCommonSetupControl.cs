/*
 * Binds a settings object of type T to WinForms controls. Assigning EditingValue substitutes a
 * fresh object for null through CheckEditingValue and MakeNewEditingValue, stores it, and calls
 * InnerLoadEditingValue, which subclasses override to fill their controls. User edits call
 * EditingValueChange, which writes the controls back through InnerSaveEditingValue and raises
 * EditingValueChanged. A shared counter turns that save-and-notify path off while a load or save
 * is running, so control events fired by code do not write half-loaded state back. Static helpers
 * toggle collapsible sections, pick contrasting text colors, read DisplayName attributes for
 * captions, and map enum values to combo box indices.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Reflection;
using SydeMex.CommonChart;
using System.ComponentModel;
using System.Collections;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Closes the generic base over TOLAPChartSettingAppearance so subclasses can derive from a
    /// non-generic type; the protected constructor allows creation only through a subclass.
    /// </summary>
    internal class CCSettingsChartLSetupControlBase : CCSettingsCommonSetupControl<TOLAPChartSettingAppearance> { protected CCSettingsChartLSetupControlBase() { } }
    /// <summary>
    /// The class constraint on T is what lets the code compare the edited value with null and
    /// return null as the default new value.
    /// </summary>
    internal class CCSettingsCommonSetupControl<T> : UserControl where T : class
    {
        #region Properties

        // данные на которые настроен контрол
        private T FEditingValue = default(T);

        // случится при любом изменении цвета, шрифта, кроме программного изменения
        private int FClearApplyCounter = 0;
        /// <summary>
        /// Backing delegate for the EditingValueChanged event, whose explicit add and remove
        /// accessors combine handlers into this field.
        /// </summary>
        private event EventHandler editingValueChanged = null;

        // счётчик запретов автоматического выбора страницы при изменении элементов управления
        private int FDisableAutoSelectPage = 0;
        #endregion

        #region Methods

        protected CCSettingsCommonSetupControl() { }

        #region EditingSoecial

        public T EditingValue
        {
            get { return FEditingValue; }
            set
            {
                // Raising the counter makes EditingValueChange a no-op while the controls are
                // filled, since setting a checkbox or combo box fires its change handler; the
                // finally block restores the counter even if loading throws.
                FClearApplyCounter++;
                try
                {
                    // Passed by ref so an override can replace the incoming value before it is
                    // stored and loaded.
                    CheckEditingValue(ref value);
                    FEditingValue = value;
                    InnerLoadEditingValue();
                }
                finally { FClearApplyCounter--; }
            }
        }

        /// <summary>
        /// By default only null is replaced, and only with whatever MakeNewEditingValue returns;
        /// any non-null value passes through unchanged.
        /// </summary>
        protected virtual void CheckEditingValue(ref T editingValue)
        {
            if (editingValue == null)
                editingValue = MakeNewEditingValue();
        }

        protected virtual T MakeNewEditingValue()
        {
            // The base returns null, so without an override a null assignment stays null.
            return null;
        }

        protected virtual void InnerLoadEditingValue()
        {}

        protected virtual void InnerSaveEditingValue()
        {}

        #endregion

        #region LoadSave

        /// <summary>
        /// загружает данные
        /// </summary>
        public void LoadEditingValue()
        {
            // Reloads the controls from the current object under the same suppression as the
            // EditingValue setter, without replacing the object.
            FClearApplyCounter++;
            try
            {
                InnerLoadEditingValue();
            }
            finally { FClearApplyCounter--; }
        }

        /// <summary>
        /// сохраняет данные
        /// </summary>
        public void SaveEditingValue()
        {
            // The counter is raised here too, so change events fired while saving do not trigger a
            // second save or a notification.
            FClearApplyCounter++;
            try
            {
                InnerSaveEditingValue();
            }
            finally { FClearApplyCounter--; }
        }

        #endregion

        #region Interface events

        public static void SectionButtonClick(Button button, Panel panel, FlowLayoutPanel layout)
        {
            // Flips the panel's visibility first, so SectionButtonFix sees the new state when it
            // updates the caption.
            panel.Visible = !panel.Visible;
            SectionButtonFix(button, panel, layout);
        }

        public static void SectionButtonFix(Button button, Panel panel, FlowLayoutPanel layout)
        {
            if ((button != null) && (panel != null))
            {
                if (panel.Visible)
                {
                    // The button caption marks the state: "<<" when the panel is shown and ">>"
                    // when it is hidden. For example, "Axis" becomes "Axis <<" when the panel
                    // opens, then "Axis >>" when it closes.
                    if (button.Text.Contains(">>"))
                        button.Text = button.Text.Replace(">>", "<<");
                    else
                        if (!button.Text.Contains("<<"))
                            button.Text = button.Text + " <<";
                    // An open panel is moved to sit directly under its button.
                    panel.Top = button.Bottom;
                }
                else
                {
                    if (button.Text.Contains("<<"))
                        button.Text = button.Text.Replace("<<", ">>");
                    else
                        if (!button.Text.Contains(">>"))
                            button.Text = button.Text + " >>";
                }
            }
            // The layout is shrunk to 1×1 whether or not the button and panel were given.
            if (layout != null)
            {
                layout.Width = 1;
                layout.Height = 1;
            }
        }

        public static Color SolidInvertColor(Color color)
        {
            // The RGB channels are summed against a threshold of 382, and alpha is ignored. For
            // example, (200,200,0) sums to 400 and gives black; (128,128,128) sums to 384 and
            // gives black; (127,127,127) sums to 381 and gives white.
            if (color.R + color.G + color.B > 255 + 127)
                return Color.Black;
            else
                return Color.White;
        }

        public static void FixButtonColor(Button button)
        {
            // The button's text color is derived from its background, so this must run again after
            // every background change.
            button.ForeColor = SolidInvertColor(button.BackColor);
        }

        public void ColorButtonClick(Button button)
        {
            // The dialog's result becomes the new background, then the text color is reset to
            // contrast with it.
            button.BackColor = DialogAll.ShowDialog(button.BackColor);
            FixButtonColor(button);
            // Raised whether or not the color actually changed.
            EditingValueChange();
        }

        public void FontButtonClick(Button button)
        {
            using (FontDialog FontDialog1 = new FontDialog())
            {
                FontDialog1.Font = button.Font;
                // On cancel the button keeps its font, but EditingValueChange below still runs.
                if (FontDialog1.ShowDialog() == DialogResult.OK)
                    button.Font = FontDialog1.Font;
            }
            EditingValueChange();
        }

        /// <summary>
        /// Действия по изменению значения редактирования (настроек)
        /// </summary>
        public virtual void EditingValueChange() // действия при редактировании настроек
        {
            // A nonzero counter means a load or save is in progress, so the save and the event are
            // both skipped.
            if (FClearApplyCounter == 0)
            {
                InnerSaveEditingValue();
                if (editingValueChanged != null)
                    editingValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Соббытие, которое возникнет при изменении значения
        /// </summary>
        public event EventHandler EditingValueChanged
        {
            add { editingValueChanged += value; }
            remove { editingValueChanged -= value; }
        }

        public void ShowGradientDialog(TGradientColor gradient, Control ownerControl)
        { }

        #endregion

        #region SpecialForms

        public static string PropertyDisplayName(string propName, Type type = null)
        {
            // With no type given, the attribute is looked up on the edited settings type T.
            if (type == null)
                type = typeof(T);
            try
            {
                // Returns the first non-empty DisplayName on the public property, with inherited
                // attributes included. It falls back to propName when the property is missing,
                // when it has no usable attribute, or when reflection throws.
                PropertyInfo pi = type.GetProperty(propName);
                if (pi != null)
                {
                    object[] attrs = pi.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                    if (attrs != null)
                        foreach (object attr in attrs)
                            if (attr is DisplayNameAttribute)
                            {
                                string name = (attr as DisplayNameAttribute).DisplayName;
                                if ((name != null) && (name != string.Empty))
                                    return name;
                            }
                }
                else
                    return propName;
            }
            catch { }
            return propName;
        }

        protected void DrowFontButton(Button fontButton, PaintEventArgs e)
        {
            using (StringFormat SF = new StringFormat())
            {
                SF.Alignment = StringAlignment.Center;
                // Draws the sample word "Text" in the button's font and text color, centered
                // horizontally across the button's full area.
                e.Graphics.DrawString("Text", fontButton.Font, new SolidBrush(fontButton.ForeColor), new Rectangle(0, 0, fontButton.Width, fontButton.Height), SF);
            }
        }

        public static string PropertyDisplayHint(string propName, Type type)
        {
            // Hints reuse the display name, so a property without a DisplayName attribute shows
            // its raw property name here too.
            return PropertyDisplayName(propName, type);
        }

        /// <summary>
        /// Переопределяется в наследниках для перехода на нужную страницу настроек
        /// </summary>
        /// <param name="preffix">префикс к имени страницы</param>
        /// <param name="name">имя страницы</param>
        /// <returns>Найдена ли такая страница</returns>
        public virtual bool SelectSettingsPage(string preffix, string name)
        {
            // The base has no pages, so it reports that the page was not found; subclasses
            // override this to navigate.
            return false;
        }

        /// <summary>
        /// Возвращает путь к открытой страниц
        /// </summary>
        public virtual string SelectedSettingsPagePath { get { return string.Empty; } }

        #endregion

        #region AutoSelectPage

        /// <summary>
        /// Запрещает автоматически выбирать страницу при выборе страницы
        /// </summary>
        protected void DisableAutoSelectPage() { FDisableAutoSelectPage++; }

        /// <summary>
        /// Разрешает автоматически выбирать страницу при выборе страницы
        /// </summary>
        protected void EnableAutoSelectPage() { FDisableAutoSelectPage--; }

        /// <summary>
        /// Указывает, нужно ли при изменении в элеентах управления автоматически выбирать страницу
        /// </summary>
        public bool IsAutoSelectPage { get { return FDisableAutoSelectPage <= 0; } }
        #endregion

        #endregion

        #region Static

        #region EnumType

        /// <summary>
        /// Each To/From pair maps an enum value to its combo box position in
        /// TCommon.GetStructFields order. To returns -1 for a value not in that list, and From
        /// returns the pair's own fallback for a negative or out-of-range index.
        /// </summary>
        public static int StringAlignmentToComboBoxIndex(StringAlignment value)
        {            
            return EnumValueToIndex(value);
        }

        public static StringAlignment StringAlignmentFromComboBoxIndex(int value)
        {            
            return EnumValueFromIndex(value, StringAlignment.Center);
        }

        public static int FillTypeToComboBoxIndex(TFillType value)
        {
            return EnumValueToIndex(value);
        }

        public static TFillType FillTypeFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TFillType.gtUsual);
        }

        public static int PaletteTypeToComboBoxIndex(TPaletteKind value)
        {
            return EnumValueToIndex(value);
        }

        public static TPaletteKind PaletteTypeFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TPaletteKind.excel);
        }

        public static int DashStyleToComboBoxIndex(DashStyle value)
        {
            return EnumValueToIndex(value);
        }

        public static DashStyle DashStyleFromComboBoxIndex(int value)
        {
            // An unselected combo box (SelectedIndex -1) therefore yields Dash; an index past the
            // end yields Dash as well.
            return EnumValueFromIndex(value, DashStyle.Dash);
        }

        public static int AxisDirectionToComboBoxIndex(TAxisDirection value)
        {
            return EnumValueToIndex(value);
        }

        public static TAxisDirection AxisDirectionFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TAxisDirection.adHorizontal);
        }

        public static int GradientTypeToComboBoxIndex(SydeMex.Common.TGradientType value)
        {
            return EnumValueToIndex(value);
        }

        public static SydeMex.Common.TGradientType GradientTypeFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, SydeMex.Common.TGradientType.Continuous);
        }

        public static int WidthUnitToComboBoxIndex(TWidthUnit value)
        {
            return EnumValueToIndex(value);
        }
       
        public static TWidthUnit WidthUnitFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TWidthUnit.Pixel);
        }

        public static int CharBarStylesToComboBoxIndex(TChartBarsStyles value)
        {
            return EnumValueToIndex(value);
        }

        public static TChartBarsStyles CharBarStylesFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TChartBarsStyles.cpOnce);
        }

        public static int ColumnViewToComboBoxIndex(TColumnView value)
        {
            return EnumValueToIndex(value);
        }

        public static TColumnView ColumnViewFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TColumnView.cvRect);
        }

        public static int ChartPseudo3dLinesToComboBoxIndex(TChartPseudo3dLines value)
        {
            return EnumValueToIndex(value);
        }

        public static TChartPseudo3dLines ChartPseudo3dLinesFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TChartPseudo3dLines.None);
        }

        public static int LinesViewToComboBoxIndex(TLinesView value)
        {
            return EnumValueToIndex(value);
        }

        public static TLinesView LinesViewFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TLinesView.Line);
        }

        public static int ChartPseudo3dBubblesToComboBoxIndex(TChartPseudo3dBubbles value)
        {
            return EnumValueToIndex(value);
        }

        public static TChartPseudo3dBubbles ChartPseudo3dBubblesFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TChartPseudo3dBubbles.cspGlare);
        }

        public static int MarkerTypeToComboBoxIndex(TMarkerType value)
        {
            return EnumValueToIndex(value);
        }

        public static TMarkerType MarkerTypeFromComboBoxIndex(int value)
        {
            return EnumValueFromIndex(value, TMarkerType.Bubble);
        }

        /// <summary>
        /// Возвращает Индекс в ComboBox для указанного перечислимого типа структуры (только данной структуры, без групп)
        /// </summary>
        /// <typeparam name="TT">Тип, структура</typeparam>
        /// <param name="value">Значение для которого ищется индекс</param>
        public static int EnumValueToIndex<TT>(TT value) where TT: struct
        {
            // The index is the value's position in the GetStructFields list. The combo box items
            // must be added in that same order, which EnumValueNames provides; a missing value
            // gives -1.
            return TCommon.GetStructFields<TT>().IndexOf(value);
        }

        /// <summary>
        /// Возвращает значение перечислимого типа для указанного индекса в ComboBox
        /// </summary>
        public static TT EnumValueFromIndex<TT>(int index, TT defaultValue) where TT: struct
        {
            // Both bounds are checked, so -1 from an empty selection and a stale index from an
            // older item list fall back to defaultValue instead of throwing.
            if (index < 0)
                return defaultValue;
            IList<TT> EnumValues = TCommon.GetStructFields<TT>();
            if (index >= EnumValues.Count)
                return defaultValue;
            return EnumValues[index];
        }

        /// <summary>
        /// Возвращает список имен перечислимого типа структуры (только данной структуры, без групп) 
        /// </summary>
        /// <typeparam name="TT">Тип, структура</typeparam>
        /// <returns>Имена</returns>
        public static string[] EnumValueNames<TT>() where TT : struct
        {
            // The result array has one entry per value in GetStructFields order, so entry i
            // matches combo box index i; an empty list gives an empty array.
            IList<TT> EnumValues = TCommon.GetStructFields<TT>();
            string[] result = new string[EnumValues.Count];
            if (EnumValues.Count > 0)
            {
                for (int i = 0; i < EnumValues.Count; i++)
                    try
                    {
                        string value;
                        // StringAlignment and DashStyle names come from resources keyed by a
                        // prefix plus the value name, such as "const_SDDashStyle_Dot"; other enums
                        // use ToString.
                        if (typeof(TT) == typeof(StringAlignment))
                            value = RadarUtils.GetResStr("const_SDStringAlignment_" + EnumValues[i]);
                        else
                            if (typeof(TT) == typeof(DashStyle))
                                value = RadarUtils.GetResStr("const_SDDashStyle_" + EnumValues[i]);
                            else
                                value = EnumValues[i].ToString();
                        // If a resource lookup throws, only that entry falls back to the raw enum
                        // name, and the rest of the list is still built.
                        result[i] = value;
                    }
                    catch
                    { result[i] = EnumValues[i].ToString(); }
            }
            return result;
        }
    

        #endregion

        #endregion
    }
}
