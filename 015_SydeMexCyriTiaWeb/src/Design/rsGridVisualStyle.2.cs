/*
 * Previews and edits the visual style of a RiaOLAPGrid. A WPF TuneGridUserControl, hosted in a
 * WinForms ElementHost, shows the grid's parts, and a combo box picks one of seven skins. Picking
 * a skin puts that theme's XAML into the hosted control's first merged dictionary.
 * LoadGridSettings then rebuilds each part's style from the grid's stored settings on top of that
 * theme. OK writes the skin and the tuned values of the controls in ChangedControls back to the
 * grid, while Reset replaces the grid's settings objects with new ones and shows the bare theme.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using UserControl = System.Windows.Controls.UserControl;

using SydeMex.CyriTia.Web.Forms;

namespace SydeMex.CyriTia.Web.Design
{
  public class rsGridVisualStyle : Form
  {
    /// <summary>
    /// Creates the collections before InitializeComponent and keeps the grid whose settings are
    /// previewed, passed to LoadTuneControls and written on OK.
    /// </summary>
    public rsGridVisualStyle(RiaOLAPGrid AGrid)
    {
      ChangedControls = new List<UserControl>();
      ControlsWithDefaultSettings = new List<UserControl>();
      tunedDictionary = new ResourceDictionary();
      FGrid = AGrid;
      InitializeComponent();
    }

    /// <summary>
    /// Same setup without a grid, so FGrid stays null.
    /// </summary>
    public rsGridVisualStyle()
    {
      ChangedControls = new List<UserControl>();
      ControlsWithDefaultSettings = new List<UserControl>();
      tunedDictionary = new ResourceDictionary();
      InitializeComponent();
    }

    /// <summary>
    /// Controls whose TunedPropertiesValues are copied into their Settings objects when OK is
    /// pressed.
    /// </summary>
    public List<UserControl> ChangedControls;

    public List<UserControl> ControlsWithDefaultSettings;

    public ResourceDictionary tunedDictionary;

    /// <summary>
    /// Copies each gradient stop's ARGB color and offset in order, then the start and end points,
    /// into a new WPF brush. A RiaBrush with no stops would give a brush with no stops, which is
    /// why LoadGridSettings does not call this for that case.
    /// </summary>
    private System.Windows.Media.LinearGradientBrush ConvertToMediaGradientBrush(RiaBrush ARiaBrush)
    {
      LinearGradientBrush ABrush = new LinearGradientBrush();
      for (int i = 0; i < ARiaBrush.Stops.Count; i++)
      {
        var temp = ARiaBrush.Stops[i].Color;
        System.Windows.Media.Color AColor =
          System.Windows.Media.Color.FromArgb(temp.A, ARiaBrush.Stops[i].Color.R, ARiaBrush.Stops[i].Color.G,
            ARiaBrush.Stops[i].Color.B);
        GradientStop AStop = new GradientStop(AColor, ARiaBrush.Stops[i].Offset);
        ABrush.GradientStops.Add(AStop);
      }
      System.Windows.Point APoint = new System.Windows.Point(ARiaBrush.StartGradient.X, ARiaBrush.StartGradient.Y);
      System.Windows.Point APoint2 = new System.Windows.Point(ARiaBrush.EndGradient.X, ARiaBrush.EndGradient.Y);
      ABrush.StartPoint = APoint;
      ABrush.EndPoint = APoint2;
      return ABrush;
    }

    /// <summary>
    /// Copies alpha, red, green and blue one to one, so System.Drawing.Color.FromArgb(128, 255, 0,
    /// 0) becomes a half-transparent red WPF brush.
    /// </summary>
    private SolidColorBrush ConvertToMediaSolidBrush(System.Drawing.Color AColor)
    {
      SolidColorBrush ABrush = new SolidColorBrush();
      System.Windows.Media.Color ColorConvention = System.Windows.Media.Color.FromArgb(AColor.A, AColor.R, AColor.G, AColor.B);
      ABrush.Color = ColorConvention;
      return ABrush;
    }

    private System.Windows.FontStyle ConvertToMediaFontStyle(Boolean isItalic)
    {
      if (isItalic)
      {
        return System.Windows.FontStyles.Italic;
      }

      return System.Windows.FontStyles.Normal;
    }

    private System.Windows.FontWeight ConvertToMediaFontWeight(Boolean isBold)
    {
      if (isBold)
      {
        return System.Windows.FontWeights.Bold;
      }

      return System.Windows.FontWeights.Normal;
    }


    /// <summary>
    /// The grid being styled; LoadGridSettings reads its settings, and Reset replaces its settings
    /// objects.
    /// </summary>
    public RiaOLAPGrid FGrid;

    //Размещение и заполнение контролов настройками из грида
    private void LoadGridSettings()
    {
      TuneGridUserControl elemHost = (TuneGridUserControl)elementHost1.Child;

      // Fills GridControlsCollection from FGrid, which must happen before the loop below reads
      // that collection.
      elemHost.LoadTuneControls(FGrid);
      foreach (UserControl control in elemHost.GridControlsCollection)
      {
        // A fresh style for each control, so setters from an earlier load do not pile up.
        var TemplateStyle = new System.Windows.Style();
        // The current theme's style for this control, found under the control's ToString() plus
        // "Style" in the first merged dictionary, where ChangeTheme puts the theme.
        System.Windows.Style DefaultStyle =
          (System.Windows.Style)elemHost.Resources.MergedDictionaries[0][control.ToString() + "Style"];


        // Names are matched by substring, not equality, and a name that matches no branch adds no
        // setter.
        for (int i = 0; i < ((IGridControl)control).TunedPropertiesNames.Count; i++)
        {
          if (((IGridControl)control).TunedPropertiesNames[i].Contains("FontSize"))
          {
            TemplateStyle.Setters.Add(new Setter(System.Windows.Controls.UserControl.FontSizeProperty,
              ((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings)));
          }

          // A "FontStyle" setting holds a bold flag and drives FontWeight; italics come only from
          // "ItalicStyle".
          if (((IGridControl)control).TunedPropertiesNames[i].Contains("FontStyle"))
          {
            TemplateStyle.Setters.Add(new Setter(System.Windows.Controls.UserControl.FontWeightProperty,
              ConvertToMediaFontWeight((Boolean)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings))));
          }

          if (((IGridControl)control).TunedPropertiesNames[i].Contains("ItalicStyle"))
          {
            TemplateStyle.Setters.Add(new Setter(System.Windows.Controls.UserControl.FontStyleProperty,
              ConvertToMediaFontStyle((Boolean)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings))));
          }

          // Any name containing "Brush", except a border brush, sets Background as a gradient.
          if (((IGridControl)control).TunedPropertiesNames[i].Contains("Brush") && 
              !((IGridControl)control).TunedPropertiesNames[i].Contains("BorderBrush"))
          {
            // With zero stops, the setter at index i of the theme's default style is reused
            // instead. The default style's setters must therefore follow the order of
            // TunedPropertiesNames.
            if (((RiaBrush)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings)).Stops.Count > 0)
            {
              TemplateStyle.Setters.Add(new Setter(System.Windows.Controls.UserControl.BackgroundProperty,
              ConvertToMediaGradientBrush((RiaBrush)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings))));
            }
            else
              TemplateStyle.Setters.Add(DefaultStyle.Setters[i]);
          }

          if (((IGridControl)control).TunedPropertiesNames[i].Contains("HotButtonColor"))
          {
            // System.Drawing.Color.Empty marks an unset color, and in that case the theme's setter
            // at the same index i is used. The same rule holds for the border and text colors
            // below.
            if ((System.Drawing.Color)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings) != System.Drawing.Color.Empty)
            {
              // The hot-button color goes to rsToolBox.HotButtonBackgroundProperty as a solid
              // brush.
              TemplateStyle.Setters.Add(new Setter(rsToolBox.HotButtonBackgroundProperty,
                ConvertToMediaSolidBrush((System.Drawing.Color)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings))));
            }
            else
              TemplateStyle.Setters.Add(DefaultStyle.Setters[i]);
          }

          if (((IGridControl)control).TunedPropertiesNames[i].Contains("BorderColor"))
          {
            if ((System.Drawing.Color)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings) != System.Drawing.Color.Empty)
            {
              TemplateStyle.Setters.Add(new Setter(System.Windows.Controls.Control.BorderBrushProperty,
                ConvertToMediaSolidBrush((System.Drawing.Color)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings))));
            }
            else
              TemplateStyle.Setters.Add(DefaultStyle.Setters[i]);
          }

          if (((IGridControl)control).TunedPropertiesNames[i].Contains("TextColor"))
          {
            if ((System.Drawing.Color)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings) != System.Drawing.Color.Empty)
            {
              TemplateStyle.Setters.Add(new Setter(System.Windows.Controls.Control.ForegroundProperty,
                ConvertToMediaSolidBrush((System.Drawing.Color)((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].GetValue(((IGridControl)control).Settings))));
            }
            else
              TemplateStyle.Setters.Add(DefaultStyle.Setters[i]);
          }
        }

        // Overwrites the theme's entry under the same key so the preview shows the merged style. A
        // later ChangeTheme replaces the whole dictionary and drops these styles, which is why
        // each theme change is followed by another load.
        elemHost.Resources.MergedDictionaries[0][control.ToString() + "Style"] = TemplateStyle;
      }
    }

    private void rsGridVisualStyle_Load(object sender, EventArgs e)
    {
      // Setting index 0 raises SelectedIndexChanged when the index was -1, which applies the Blue
      // theme and loads the settings. The call after it then loads the settings again.
      cmbBoxSelectSkin.SelectedIndex = 0;
      LoadGridSettings();
      // With DialogResult None, pressing OK does not close the dialog by itself; btnApply_Click
      // closes it after writing the values back.
      btnApply.DialogResult = System.Windows.Forms.DialogResult.None;
    }

    /// <summary>
    /// Order matches the combo box items, so SelectedIndex maps straight to a member. For example,
    /// index 0 is Blue, which loads Default.xaml.
    /// </summary>
    enum ThemeNums
    {
      Blue,
      Cooler,
      Dark,
      EnergyBlue,
      Light,
      Map,
      Mars
    }

    /// <summary>
    /// An index outside 0 to 6 matches no case and leaves Source unset, so an empty dictionary
    /// replaces slot 0 and the default styles are lost.
    /// </summary>
    private void ChangeTheme(int AThemeNum)
    {
      ResourceDictionary theme = new ResourceDictionary();
      switch (AThemeNum)
      {
        case (int)ThemeNums.Blue:
          theme.Source = new Uri("pack://application:,,,/Web.WFDesign;component/Common/Themes/Default.xaml", UriKind.Absolute);
          break;
        case (int)ThemeNums.Mars:
          theme.Source = new Uri("pack://application:,,,/Web.WFDesign;component/Common/Themes/Mars.xaml", UriKind.Absolute);
          break;
        case (int)ThemeNums.Cooler:
          theme.Source = new Uri("pack://application:,,,/Web.WFDesign;component/Common/Themes/Cooler.xaml", UriKind.Absolute);
          break;
        case (int)ThemeNums.Dark:
          theme.Source = new Uri("pack://application:,,,/Web.WFDesign;component/Common/Themes/Dark.xaml", UriKind.Absolute);
          break;
        case (int)ThemeNums.EnergyBlue:
          theme.Source = new Uri("pack://application:,,,/Web.WFDesign;component/Common/Themes/EnergyBlue.xaml", UriKind.Absolute);
          break;
        case (int)ThemeNums.Light:
          theme.Source = new Uri("pack://application:,,,/Web.WFDesign;component/Common/Themes/Light.xaml", UriKind.Absolute);
          break;
        case (int)ThemeNums.Map:
          theme.Source = new Uri("pack://application:,,,/Web.WFDesign;component/Common/Themes/Map.xaml", UriKind.Absolute);
          break;
      }
      // Slot 0 is replaced rather than added to, so one theme sits there and LoadGridSettings
      // reads its default styles.
      GetTuneGrid().Resources.MergedDictionaries[0] = theme;
    }

    private TuneGridUserControl GetTuneGrid()
    {
      return (TuneGridUserControl)elementHost1.Child;
    }

    //Выбор стиля
    private void cmbBoxSelectSkin_SelectedIndexChanged(object sender, EventArgs e)
    {
      // A failure while loading the theme XAML or building the styles is shown in a message box,
      // and the dialog stays open.
      try
      {
        // The theme must come first, because LoadGridSettings reads the new theme's default styles
        // from slot 0.
        ChangeTheme(cmbBoxSelectSkin.SelectedIndex);
        LoadGridSettings();
      }
      catch (Exception exception)
      {
        System.Windows.Forms.MessageBox.Show(exception.Message + "\n" + exception.Source.ToString());
      }
    }

    /// <summary>
    /// Casts the combo index to RiaControlStyles, so that enum is read in the same item order as
    /// ThemeNums.
    /// </summary>
    internal RiaControlStyles ReturnSelectTheme()
    {
      return (RiaControlStyles)cmbBoxSelectSkin.SelectedIndex;
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
      // SkinName is set through its TypeDescriptor property descriptor, not by direct assignment,
      // and only then are the custom values written.
      TuneGridUserControl elemHost = (TuneGridUserControl)elementHost1.Child;

      //Устанавливаем тему для грида
      System.ComponentModel.TypeDescriptor.GetProperties(FGrid)["SkinName"].SetValue(FGrid, ReturnSelectTheme());

      //Устанавливаем для грида кастомные параметры
      foreach (UserControl control in ChangedControls)
      {
        // Writes the value at index i into the property named at index i, so TunedPropertiesValues
        // and TunedPropertiesNames are parallel lists.
        for (int i = 0; i < ((IGridControl)control).TunedPropertiesNames.Count; i++)
        {
          ((IGridControl)control).TunedProperties[((IGridControl)control).TunedPropertiesNames[i]].SetValue(((IGridControl)control).Settings, ((IGridControl)control).TunedPropertiesValues[i]);
        }
      }
      Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Replaces all six settings objects on the grid at once, without waiting for OK. It then
    /// reapplies the theme but does not call LoadGridSettings, so the preview shows the theme
    /// alone.
    /// </summary>
    private void btnRemoveSettings_Click(object sender, EventArgs e)
    {
      FGrid.GridSettings = new GridSettings();
      FGrid.PanelSettings = new RiaPanelSettings();
      FGrid.ToolboxSettings = new ToolboxSettings();
      FGrid.CubeStructureTreeSettings = new CubeStructureTreeSettings();
      FGrid.PivotPanelSettings = new PivotPanelSettings();
      FGrid.FilterGridSettings = new FilterGridSettings();
      ChangeTheme(cmbBoxSelectSkin.SelectedIndex);
    }

    private System.ComponentModel.IContainer components = null;

    private PackedGrid packedGrid1;
    private System.Windows.Forms.Integration.ElementHost elementHost1;
    private TuneGridUserControl tuneGridUserControl1;
    private System.Windows.Forms.Button btnApply;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnRemoveSettings;
    public System.Windows.Forms.Label lblHint;
    public System.Windows.Forms.Label label1;
    public System.Windows.Forms.ComboBox cmbBoxSelectSkin;

    /// <summary>
    /// Disposes the designer container when disposing is true, then lets the base form release the
    /// rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the ElementHost with TuneGridUserControl, the skin combo whose seven
    /// items follow ThemeNums order, the OK, Cancel and Reset buttons, and two labels. Equal
    /// minimum and maximum sizes fix the form at 612 by 510.
    /// </summary>
    private void InitializeComponent()
    {
      this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
      this.tuneGridUserControl1 = new TuneGridUserControl();
      this.cmbBoxSelectSkin = new System.Windows.Forms.ComboBox();
      this.btnApply = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnRemoveSettings = new System.Windows.Forms.Button();
      this.lblHint = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // elementHost1
      // 
      this.elementHost1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.elementHost1.Location = new System.Drawing.Point(12, 50);
      this.elementHost1.Name = "elementHost1";
      this.elementHost1.Size = new System.Drawing.Size(578, 387);
      this.elementHost1.TabIndex = 0;
      this.elementHost1.Text = "elementHost1";
      this.elementHost1.Child = this.tuneGridUserControl1;
      // 
      // cmbBoxSelectSkin
      // 
      this.cmbBoxSelectSkin.FormattingEnabled = true;
      this.cmbBoxSelectSkin.Items.AddRange(new object[] {
        "Blue",
        "Cooler",
        "Dark",
        "EnergyBlue",
        "Light",
        "Map",
        "Mars"});
      this.cmbBoxSelectSkin.Location = new System.Drawing.Point(114, 17);
      this.cmbBoxSelectSkin.Name = "cmbBoxSelectSkin";
      this.cmbBoxSelectSkin.Size = new System.Drawing.Size(121, 21);
      this.cmbBoxSelectSkin.TabIndex = 1;
      this.cmbBoxSelectSkin.SelectedIndexChanged += new System.EventHandler(this.cmbBoxSelectSkin_SelectedIndexChanged);
      // 
      // btnApply
      // 
      this.btnApply.Location = new System.Drawing.Point(434, 445);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new System.Drawing.Size(75, 23);
      this.btnApply.TabIndex = 2;
      this.btnApply.Text = "OK";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(517, 445);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnRemoveSettings
      // 
      this.btnRemoveSettings.Location = new System.Drawing.Point(12, 445);
      this.btnRemoveSettings.Name = "btnRemoveSettings";
      this.btnRemoveSettings.Size = new System.Drawing.Size(75, 23);
      this.btnRemoveSettings.TabIndex = 4;
      this.btnRemoveSettings.Text = "Reset";
      this.btnRemoveSettings.UseVisualStyleBackColor = true;
      this.btnRemoveSettings.Click += new System.EventHandler(this.btnRemoveSettings_Click);
      // 
      // lblHint
      // 
      this.lblHint.AutoSize = true;
      this.lblHint.Location = new System.Drawing.Point(241, 20);
      this.lblHint.Name = "lblHint";
      this.lblHint.Size = new System.Drawing.Size(339, 13);
      this.lblHint.TabIndex = 5;
      this.lblHint.Text = "Click an element of the grid below to change its settings.";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 20);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(101, 13);
      this.label1.TabIndex = 6;
      this.label1.Text = "Select skin:";
      // 
      // rsGridVisualStyle
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(604, 476);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lblHint);
      this.Controls.Add(this.btnRemoveSettings);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnApply);
      this.Controls.Add(this.cmbBoxSelectSkin);
      this.Controls.Add(this.elementHost1);
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(612, 510);
      this.MinimumSize = new System.Drawing.Size(612, 510);
      this.Name = "rsGridVisualStyle";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Grid visual style";
      this.Load += new System.EventHandler(this.rsGridVisualStyle_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
