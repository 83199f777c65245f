/*
 * Shows a Windows Forms dialog that previews and edits the look of an RiaOLAPGrid by hosting a WPF
 * TuneGridUserControl in an ElementHost. On load and on every skin change, a theme
 * ResourceDictionary replaces slot 0 of the hosted control's merged dictionaries. LoadGridSettings
 * then rebuilds each preview control's style from the grid's saved settings, taking the theme's
 * setter wherever a setting is empty. Ok writes the chosen theme to the grid's RiaStyle property
 * and copies tuned values from ChangedControls into their settings objects; Default replaces the
 * grid's settings objects at once; Cancel only closes. ChangeTheme must run before
 * LoadGridSettings, because LoadGridSettings reads its fallbacks from, and writes its styles into,
 * the dictionary that ChangeTheme installs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.CyriTia.Web.Forms;
using Style = System.Windows.Style;
using Setter = System.Windows.Setter;
using ResourceDictionary = System.Windows.ResourceDictionary;
using UserControl = System.Windows.Controls.UserControl;
using Control = System.Windows.Controls.Control;

namespace SydeMex.CyriTia.Web.Design
{
  /// <summary>
  /// Derives from the Windows Forms Form; the WPF preview lives inside it through elementHost1.
  /// </summary>
  public class rsGridVisualStyle : Form
	{
      /// <summary>
      /// The grid being tuned; set only by the one-argument constructor and read by
      /// LoadGridSettings, Ok and Default.
      /// </summary>
      public RiaOLAPGrid FGrid;
      /// <summary>
      /// This class only reads the list; each control in it has its TunedPropertiesValues written
      /// back to its Settings when Ok is clicked.
      /// </summary>
      public List<UserControl> ChangedControls = new List<UserControl>();
      public List<UserControl> ControlsWithDefaultSettings = new List<UserControl>();
      public ResourceDictionary tunedDictionary = new ResourceDictionary();
      /*
      /// Initialize component for the given grid
      /// 
      */
      public rsGridVisualStyle(RiaOLAPGrid AGrid): base()
		{
			FGrid = AGrid;
			InitializeComponent();
		}

      /// <summary>
      /// This overload leaves FGrid null, and the Load handler passes that null on to
      /// LoadTuneControls.
      /// </summary>
      public rsGridVisualStyle()
      {
        InitializeComponent();
      }

        /*
      /// Load design time form 
      /// and xaml resources
      /// to view default style
      /// 
      */
      private void rsGridVisualStyle_Load(object sender, EventArgs e)
      {
          // Moving the index from -1 to 0 raises SelectedIndexChanged, which installs the first
          // listed theme and layers the settings over it.
          cmbBoxSelectSkin.SelectedIndex = 0;
          LoadGridSettings();
          // With DialogResult None the Ok button does not close the form by itself; btnApply_Click
          // closes it after writing back values.
          btnApply.DialogResult = DialogResult.None;
      }

      /// <summary>
      /// Convert RiaBrush to Media.LinearGradientBrush 
      /// </summary>

      private System.Windows.Media.LinearGradientBrush ConvertToMediaGradientBrush(RiaBrush ARiaBrush)
      {
          System.Windows.Media.LinearGradientBrush lBrush = new System.Windows.Media.LinearGradientBrush();
          // Each stop's ARGB and offset are copied one to one, so a RiaBrush with stops at offsets
          // 0 and 1 yields a two-stop WPF brush with the same offsets.
          for (int i = 0; i < ARiaBrush.Stops.Count; i++)
          {
              System.Drawing.Color lcolor = ARiaBrush.Stops[i].Color;
              System.Windows.Media.Color lMediaColor = System.Windows.Media.Color.FromArgb(lcolor.A, ARiaBrush.Stops[i].Color.R, ARiaBrush.Stops[i].Color.G, ARiaBrush.Stops[i].Color.B);
              System.Windows.Media.GradientStop lMediaGradientStop = new System.Windows.Media.GradientStop(lMediaColor, ARiaBrush.Stops[i].Offset);
              lBrush.GradientStops.Add(lMediaGradientStop);
          }
          // The gradient axis carries over as is, with the float coordinates widened to the double
          // values that WPF points use.
          System.Drawing.PointF lPoint = ARiaBrush.StartGradient;
          System.Windows.Point lstartPoint = new System.Windows.Point(lPoint.X, ARiaBrush.StartGradient.Y);
          System.Drawing.PointF lendPoints = ARiaBrush.EndGradient;
          System.Windows.Point lendPoint = new System.Windows.Point(lendPoints.X, ARiaBrush.EndGradient.Y);
          lBrush.StartPoint = lstartPoint;
          lBrush.EndPoint = lendPoint;
          return lBrush;
      }



      private System.Windows.Media.SolidColorBrush ConvertToMediaSolidBrush(System.Drawing.Color AColor)
      {
          System.Windows.Media.SolidColorBrush lBrush = new System.Windows.Media.SolidColorBrush();
          // Alpha is kept, so a semi-transparent drawing colour stays semi-transparent in WPF.
          System.Windows.Media.Color lColor = System.Windows.Media.Color.FromArgb(AColor.A, AColor.R, AColor.G, AColor.B);
          lBrush.Color = lColor;
          return lBrush;
      }

      private System.Windows.FontStyle ConvertToMediaFontStyle(bool isItalic)
      {
          if (isItalic)
              return System.Windows.FontStyles.Italic;
          else
              return System.Windows.FontStyles.Normal;
      }

      private System.Windows.FontWeight ConvertToMediaFontWeight(bool isBold)
      {
          if (isBold)
              return System.Windows.FontWeights.Bold;
          else
              return System.Windows.FontWeights.Normal;
      }

      private void LoadGridSettings()
      {
          // The hosted child must be a TuneGridUserControl; otherwise this cast throws
          // InvalidCastException.
          TuneGridUserControl lTuneGridUserControl = (TuneGridUserControl)elementHost1.Child;
          lTuneGridUserControl.LoadTuneControls(FGrid);
          foreach (UserControl lUserControl in lTuneGridUserControl.GridControlsCollection)
          {
              Style lStyle = new Style();
              // The theme's style for the control is looked up under the control's ToString() plus
              // "Style" in the first merged dictionary, which ChangeTheme just replaced; it
              // supplies the fallback setters.
              System.Windows.Style defaultStyle = (System.Windows.Style)lTuneGridUserControl.Resources.MergedDictionaries[0][lUserControl.ToString() + "Style"];
              // Index i serves both the tuned property name and defaultStyle.Setters, so the
              // fallbacks depend on the theme style listing its setters in the same order as
              // TunedPropertiesNames.
              for (int i = 0; i < ((IGridControl)lUserControl).TunedPropertiesNames.Count; i++)
              {
                  // Names are matched by substring, and the value is read from Settings through
                  // TunedProperties; a font size goes into the setter unconverted.
                  if (((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("FontSize"))
                      lStyle.Setters.Add(new Setter(Control.FontSizeProperty, ((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings)));

                  if (((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("FontBold"))
                      lStyle.Setters.Add(new Setter(Control.FontWeightProperty, ConvertToMediaFontWeight((bool)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings))));

                  if (((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("FontItalic"))
                      lStyle.Setters.Add(new Setter(Control.FontStyleProperty, ConvertToMediaFontStyle((bool)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings))));

                  // HotButtonBackground also contains Background, so it is excluded here and
                  // handled by the next branch as a solid brush instead of a gradient.
                  if (((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("Background") && !((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("HotButton"))
                  {
                      // A RiaBrush with no stops counts as unset and falls back to the theme
                      // setter at the same index.
                      if (((RiaBrush)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings)).Stops.Count > 0)
                          lStyle.Setters.Add(new Setter(Control.BackgroundProperty, ConvertToMediaGradientBrush((RiaBrush)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings))));
                      else
                          lStyle.Setters.Add(defaultStyle.Setters[i]);
                  }

                  if (((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("HotButtonBackground"))
                  {
                      // Color.Empty marks an unset colour; any other colour becomes a
                      // SolidColorBrush on rsToolBox.HotButtonBackgroundProperty.
                      if ((Color)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings) != Color.Empty)
                          lStyle.Setters.Add(new Setter(SydeMex.CyriTia.Web.Forms.rsToolBox.HotButtonBackgroundProperty, ConvertToMediaSolidBrush((Color)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings))));
                      else
                          lStyle.Setters.Add(defaultStyle.Setters[i]);
                  }


                  if (((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("BorderBrush"))
                  {
                      if ((Color)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings) != Color.Empty)
                          lStyle.Setters.Add(new Setter(Control.BorderBrushProperty, ConvertToMediaSolidBrush((Color)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings))));
                      else
                          lStyle.Setters.Add(defaultStyle.Setters[i]);
                  }

                  if (((IGridControl)lUserControl).TunedPropertiesNames[i].Contains("Foreground"))
                  {
                      if ((Color)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings) != Color.Empty)
                          lStyle.Setters.Add(new Setter(Control.ForegroundProperty, ConvertToMediaSolidBrush((Color)((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].GetValue(((IGridControl)lUserControl).Settings))));
                      else
                          lStyle.Setters.Add(defaultStyle.Setters[i]);
                  }
              }
              // The new style replaces the theme's entry under the same key, so the preview shows
              // the settings over the theme until the next ChangeTheme installs a fresh
              // dictionary.
              lTuneGridUserControl.Resources.MergedDictionaries[0][lUserControl.ToString() + "Style"] = lStyle;
          }
      }
      /*
      /// Change theme
      /// 
      */
      private void ChangeTheme(int AThemeNum)
      {
          ResourceDictionary rd = new ResourceDictionary();
          // The number is compared against RiaControlStyles values; a number that matches no case
          // leaves rd without a Source, and that empty dictionary is still installed.
          switch (AThemeNum)
          {
              case (int)RiaControlStyles.BlueIce:
                  rd.Source = new Uri("SydeMex.CyriTia.Web.Grid;component/Forms/Styles/BlueIceStyle.xaml", UriKind.Relative);
                  break;
              case (int)RiaControlStyles.Olive:
                  rd.Source = new Uri("SydeMex.CyriTia.Web.Grid;component/Forms/Styles/OliveStyle.xaml", UriKind.Relative);
                  break;
              case (int)RiaControlStyles.Office2003:
                  rd.Source = new Uri("SydeMex.CyriTia.Web.Grid;component/Forms/Styles/Office2003Style.xaml", UriKind.Relative);
                  break;
              case (int)RiaControlStyles.Gray:
                  rd.Source = new Uri("SydeMex.CyriTia.Web.Grid;component/Forms/Styles/GrayScaleStyle.xaml", UriKind.Relative);
                  break;
              case (int)RiaControlStyles.Green:
                  rd.Source = new Uri("SydeMex.CyriTia.Web.Grid;component/Forms/Styles/Green_v07Style.xaml", UriKind.Relative);
                  break;

              case (int)RiaControlStyles.Simple:
                  rd.Source = new Uri("SydeMex.CyriTia.Web.Grid;component/Forms/Styles/SimpleStyle.xaml", UriKind.Relative);
                  break;

              case (int)RiaControlStyles.WindowsXP:
                  rd.Source = new Uri("SydeMex.CyriTia.Web.Grid;component/Forms/Styles/XPStyle.xaml", UriKind.Relative);
                  break;
          }
          // Only slot 0 is replaced, so any other merged dictionaries remain; LoadGridSettings
          // reads and writes this same slot.
          GetTuneGrid().Resources.MergedDictionaries[0] = rd;
      }

      /*
      /// Get active control UI
      /// 
      */
      private TuneGridUserControl GetTuneGrid()
      {
          return (TuneGridUserControl)elementHost1.Child;
      }
      /*
      /// Event on changing cmb item
      /// 
      */
      private void cmbBoxSelectSkin_SelectedIndexChanged(object sender, EventArgs e)
      {
          try
          {
              // The theme is installed first and the settings second, since LoadGridSettings takes
              // its fallbacks from the freshly installed theme.
              ChangeTheme(cmbBoxSelectSkin.SelectedIndex);
              LoadGridSettings();
          }
          catch (Exception ex)
          {
              // Any failure while loading the XAML or building the styles is shown to the user,
              // and the dialog stays open.
              MessageBox.Show(ex.Message + " - " + ex.Source.ToString());
          }
      }
      /*
      /// Return the value in design time form the combo box
      /// 
      */
      internal RiaControlStyles ReturnSelectTheme()
      {
          // The combo index is cast straight to the enum, so the item order in InitializeComponent
          // must follow RiaControlStyles numbering; with no selection the result is the cast of
          // -1.
          return (RiaControlStyles)cmbBoxSelectSkin.SelectedIndex;
      }
      /*
      /// Apply changes
      /// 
      */
      private void btnApply_Click(object sender, EventArgs e)
      {
          TuneGridUserControl lTuneGridUserControl = (TuneGridUserControl)elementHost1.Child;
          // The theme is written through the property descriptor that TypeDescriptor finds by the
          // name RiaStyle.
          TypeDescriptor.GetProperties(FGrid)["RiaStyle"].SetValue(FGrid, ReturnSelectTheme());
          // Values are copied by index, so for each control TunedPropertiesValues[i] must line up
          // with TunedPropertiesNames[i].
          foreach (UserControl lUserControl in ChangedControls)
              for (int i = 0; i < ((IGridControl)lUserControl).TunedPropertiesNames.Count; i++)
                  ((IGridControl)lUserControl).TunedProperties[((IGridControl)lUserControl).TunedPropertiesNames[i]].SetValue(((IGridControl)lUserControl).Settings, ((IGridControl)lUserControl).TunedPropertiesValues[i]);
          this.Close();
      }
      /*
      /// Reject changes
      /// 
      */
      private void btnCancel_Click(object sender, EventArgs e)
      {
          this.Close();
      }
      /*
      /// Reset all settings and reload the selected theme
      /// 
      */
      private void btnRemoveSettings_Click(object sender, EventArgs isPressed)
      {
          // The six settings objects are replaced on the grid right away rather than on Ok, so
          // Cancel does not bring the old ones back.
          FGrid.GridSettings = new GridSettings();
          FGrid.PanelSettings = new RiaPanelSettings();
          FGrid.ToolboxSettings = new ToolboxSettings();
          FGrid.CubeStructureTreeSettings = new CubeStructureTreeSettings();
          FGrid.PivotPanelSettings = new PivotPanelSettings();
          FGrid.FilterGridSettings = new FilterGridSettings();

          // Only the theme is reloaded and LoadGridSettings does not run, so the preview shows the
          // theme's own styles.
          ChangeTheme(cmbBoxSelectSkin.SelectedIndex);
      }

      /// Clean up any resources being used.
      /// Освободить все используемые ресурсы.
      ///
      protected override void Dispose(bool disposing)
      {
          // InitializeComponent never assigns components, so with the code shown only the base
          // disposal does work.
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// Обязательный метод для поддержки конструктора - не изменяйте
      /// содержимое данного метода при помощи редактора кода.
      ///
      private void InitializeComponent()
      {
          this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
          this.tuneGridUserControl1 = new SydeMex.CyriTia.Web.Forms.TuneGridUserControl();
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
            "Office2003",
            "WindowsXP",
            "BlueIce",
            "Gray",
            "Green",
            "Olive",
            "Simple"});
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
          this.btnApply.Text = "Ok";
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
          this.btnRemoveSettings.Text = "Default";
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
          this.lblHint.Text = "Left click on a Grid element opens the window for editing its properties.";
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Location = new System.Drawing.Point(12, 20);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(101, 13);
          this.label1.TabIndex = 6;
          this.label1.Text = "Select custom style:";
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
          this.Text = "Tune RiaOLAPGrid";
          this.Load += new System.EventHandler(this.rsGridVisualStyle_Load);
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      private System.ComponentModel.IContainer components = null;
      private SydeMex.CyriTia.Web.PackedGrid packedGrid1;
      /// <summary>
      /// Hosts the WPF tuning control; its Child is the object cast to TuneGridUserControl
      /// throughout the class.
      /// </summary>
      private System.Windows.Forms.Integration.ElementHost elementHost1;
      private SydeMex.CyriTia.Web.Forms.TuneGridUserControl tuneGridUserControl1;
      private System.Windows.Forms.Button btnApply;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnRemoveSettings;
      public System.Windows.Forms.Label lblHint;
      public System.Windows.Forms.Label label1;
      /// <summary>
      /// Its SelectedIndex doubles as the RiaControlStyles value for both ChangeTheme and
      /// ReturnSelectTheme.
      /// </summary>
      public System.Windows.Forms.ComboBox cmbBoxSelectSkin;

	}
}
